namespace DXF.Net
{
    /// <summary>
    /// Fields shared by all dimensions. Some subclasses hide dpx, dpy, dpz or angle with their own
    /// fields.
    /// </summary>
    public class DXFDimensionData : DXFEntity
    {
        public double dpx;
        public double dpy;
        public double dpz;

        public double mpx;
        public double mpy;
        public double mpz;

        public int type;

        public int attachmentPoint;

        public int lineSpacingStyle;
        public double lineSpacingFactor;

        public string text;

        public string style;

        public double angle;
    }
}
