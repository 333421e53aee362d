/*
 * Copies three uint fields and the int flags from DL_PolylineData. The vertices are stored as
 * separate DXFVertexData items.
 */
namespace DXF.Net
{
    public class DXFPolylineData : DXFEntity
    {
        unsafe internal DXFPolylineData(DL_PolylineData * data)
        {
            number = data->number;
            m = data->m;
            n = data->n;
            flags = data->flags;
        }

        public uint number;
        public uint m;
        public uint n;
        public int flags;
    }
}
