/*
 * Vertex item holding four doubles copied from DL_VertexData. It keeps no reference to any
 * polyline item.
 */
namespace DXF.Net
{
    public class DXFVertexData : DXFEntity
    {
        unsafe internal DXFVertexData(DL_VertexData * data)
        {
            x = data->x;
            y = data->y;
            z = data->z;
            bulge = data->bulge;
        }

        public double x;
        public double y;
        public double z;
        public double bulge;
    }
}
