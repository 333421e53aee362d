/*
 * Copies six doubles from a native DL_LineData struct into public fields of the same names on a
 * managed DXFEntity.
 */
namespace DXF.Net
{
    public class DXFLineData : DXFEntity
    {
        unsafe internal DXFLineData(DL_LineData * data)
        {
            x1 = data->x1;
            y1 = data->y1;
            z1 = data->z1;
            x2 = data->x2;
            y2 = data->y2;
            z2 = data->z2;
        }

        public double x1;
        public double y1;
        public double z1;
        public double x2;
        public double y2;
        public double z2;
    }
}
