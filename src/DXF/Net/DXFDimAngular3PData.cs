namespace DXF.Net
{
    public class DXFDimAngular3PData : DXFDimensionData
    {
        /// <summary>
        /// Reads nine consecutive doubles, three x, y, z points (72 bytes), from the native data.
        /// Its layout must match this order.
        /// </summary>
        unsafe internal DXFDimAngular3PData(DL_DimensionData * data, DL_DimAngular3PData * edata)
            : base(data)
        {

            dpx1 = *((double*)edata);
            dpy1 = *((double*)edata + 1);
            dpz1 = *((double*)edata + 2);
            dpx2 = *((double*)edata + 3);
            dpy2 = *((double*)edata + 4);
            dpz2 = *((double*)edata + 5);
            dpx3 = *((double*)edata + 6);
            dpy3 = *((double*)edata + 7);
            dpz3 = *((double*)edata + 8);
        }

        public double dpx1;
        public double dpy1;
        public double dpz1;
        public double dpx2;
        public double dpy2;
        public double dpz2;
        public double dpx3;
        public double dpy3;
        public double dpz3;
	}
}
