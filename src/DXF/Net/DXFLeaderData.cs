namespace DXF.Net
{
    /// <summary>
    /// Leader settings. DXFStorage creates none, because addLeader is empty.
    /// </summary>
    public class DXFLeaderData : DXFEntity
    {
        public int arrowHeadFlag;
        public int leaderPathType;
        public int leaderCreationFlag;
        public int hooklineDirectionFlag;
        public int hooklineFlag;
        public double textAnnotationHeight;
        public double textAnnotationWidth;
        public int number;
    }
}
