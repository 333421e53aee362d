namespace DXF.Net
{
    /// <summary>
    /// One polyline vertex. A bulge of 0 means a straight segment to the next vertex.
    /// </summary>
    public class DXFVertexData : DXFEntity
    {
        public double x;
        public double y;
        public double z;
        public double bulge;
    }
}
