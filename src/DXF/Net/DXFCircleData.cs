/*
 * Copies four doubles from a native DL_CircleData struct into a managed DXFEntity that keeps no
 * pointer to native memory.
 */
namespace DXF.Net
{
    public class DXFCircleData : DXFEntity
    {
        unsafe internal DXFCircleData(DL_CircleData * data)
        {
            cx = data->cx;
            cy = data->cy;
            cz = data->cz;
            radius = data->radius;
        }

        public double cx;
        public double cy;
        public double cz;

        public double radius;
    }
}
