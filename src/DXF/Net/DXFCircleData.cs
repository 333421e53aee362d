namespace DXF.Net
{
    /// <summary>
    /// Circle in managed form: centre point and radius.
    /// </summary>
    public class DXFCircleData : DXFEntity
    {
        public double cx;
        public double cy;
        public double cz;

        public double radius;
    }
}
