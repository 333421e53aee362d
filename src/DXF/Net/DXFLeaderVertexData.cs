namespace DXF.Net
{
    /// <summary>
    /// One leader vertex position. DXFStorage.addLeaderVertex stores nothing.
    /// </summary>
    public class DXFLeaderVertexData : DXFEntity
    {
        public double x;
        public double y;
        public double z;
    }
}
