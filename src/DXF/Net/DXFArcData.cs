/*
 * Copies one arc's values from a native DL_ArcData struct into a managed DXFEntity by value, so
 * the item outlives the native struct.
 */
namespace DXF.Net
{
    public class DXFArcData : DXFEntity
    {
        unsafe internal DXFArcData(DL_ArcData * data)
        {
            cx = data->cx;
            cy = data->cy;
            cz = data->cz;
            radius = data->radius;
            angle1 = data->angle1;
            angle2 = data->angle2;
        }

        public double cx;
        public double cy;
        public double cz;

        public double radius;

        public double angle1;
        public double angle2;
    }
}
