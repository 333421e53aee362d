namespace DXF.Net
{
    /// <summary>
    /// Arc in managed form: centre, radius, and start and end angles.
    /// </summary>
    public class DXFArcData : DXFEntity
    {
        public double cx;
        public double cy;
        public double cz;

        public double radius;

        public double angle1;
        public double angle2;
    }
}
