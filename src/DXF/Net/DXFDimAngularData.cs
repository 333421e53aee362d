namespace DXF.Net
{
    public class DXFDimAngularData : DXFDimensionData
    {
        /// <summary>
        /// Reads twelve consecutive doubles, four x, y, z points, which is 96 bytes in this order.
        /// </summary>
        unsafe internal DXFDimAngularData(DL_DimensionData * data, DL_DimAngularData * edata)
            : base(data)
        {
            // Point n starts at offset 3 × (n − 1), so point 4 begins at offset 9.
            dpx1 = *((double*)edata);
            dpy1 = *((double*)edata + 1);
            dpz1 = *((double*)edata + 2);
            dpx2 = *((double*)edata + 3);
            dpy2 = *((double*)edata + 4);
            dpz2 = *((double*)edata + 5);
            dpx3 = *((double*)edata + 6);
            dpy3 = *((double*)edata + 7);
            dpz3 = *((double*)edata + 8);
            dpx4 = *((double*)edata + 9);
            dpy4 = *((double*)edata + 10);
            dpz4 = *((double*)edata + 11);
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
        public double dpx4;
        public double dpy4;
        public double dpz4;
	}
}
