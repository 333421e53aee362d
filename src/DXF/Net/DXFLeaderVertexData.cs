namespace DXF.Net
{
    /// <summary>
    /// One leader vertex position, appended to Items by DXFStorage.addLeaderVertex.
    /// </summary>
    public class DXFLeaderVertexData : DXFEntity
    {
        unsafe internal DXFLeaderVertexData(DL_LeaderVertexData * data)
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
