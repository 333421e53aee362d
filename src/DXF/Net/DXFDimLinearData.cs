namespace DXF.Net
{
    public class DXFDimLinearData : DXFDimensionData
    {
        /// <summary>
        /// Reads eight consecutive doubles (64 bytes) from the native linear data, so its layout
        /// must match this order.
        /// </summary>
        unsafe internal DXFDimLinearData(DL_DimensionData * data, DL_DimLinearData * edata) : base(data)
        {
            dpx1 = *((double*)edata);
            dpy1 = *((double*)edata + 1);
            dpz1 = *((double*)edata + 2);
            dpx2 = *((double*)edata + 3);
            dpy2 = *((double*)edata + 4);
            dpz2 = *((double*)edata + 5);
            angle = *((double*)edata + 6);
            oblique = *((double*)edata + 7);
        }

        public double dpx1;
        public double dpy1;
        public double dpz1;
        public double dpx2;
        public double dpy2;
        public double dpz2;
        /// <summary>
        /// This field hides the base-class angle, so code holding a DXFDimensionData reference
        /// reads the other field.
        /// </summary>
        public double angle;
        public double oblique;
    }
}
