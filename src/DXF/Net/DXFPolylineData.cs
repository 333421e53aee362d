namespace DXF.Net
{
    /// <summary>
    /// Polyline header. Its vertices arrive as separate DXFVertexData items in Items.
    /// </summary>
    public class DXFPolylineData : DXFEntity
    {
        public uint number;
        public uint m;
        public uint n;
        public int flags;
    }
}
