namespace DXF.Net
{
    /// <summary>
    /// Single point position, appended to Items by DXFStorage.addPoint.
    /// </summary>
    public class DXFPointData : DXFEntity
    {
        public double x;
        public double y;
        public double z;
    }
}
