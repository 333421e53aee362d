/*
 * Point item holding three doubles copied by value from a native DL_PointData struct.
 */
namespace DXF.Net
{
    public class DXFPointData : DXFEntity
    {
        unsafe internal DXFPointData(DL_PointData * data)
        {
            x = data->x;
            y = data->y;
            z = data->z;
        }

        public double x;
        public double y;
        public double z;
    }
}
