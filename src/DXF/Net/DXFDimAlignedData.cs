namespace DXF.Net
{
    public class DXFDimAlignedData : DXFDimensionData
    {
        /// <summary>
        /// Copies the first six doubles of the native aligned data in order, so that struct must
        /// begin with them contiguously.
        /// </summary>
        unsafe internal DXFDimAlignedData(DL_DimensionData * data, DL_DimAlignedData * edata) : base(data)
        {
            epx1 = *((double*)edata);
            epy1 = *((double*)edata + 1);
            epz1 = *((double*)edata + 2);
            epx2 = *((double*)edata + 3);
            epy2 = *((double*)edata + 4);
            epz2 = *((double*)edata + 5);
        }

        public double epx1;
        public double epy1;
        public double epz1;

        public double epx2;
        public double epy2;
        public double epz2;
	}
}
