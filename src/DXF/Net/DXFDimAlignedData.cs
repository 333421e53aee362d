/*
 * The base constructor first copies the shared DL_DimensionData values, and then this class copies
 * six doubles from the DL_DimAlignedData struct.
 */
namespace DXF.Net
{
    public class DXFDimAlignedData : DXFDimensionData
    {
        unsafe internal DXFDimAlignedData(DL_DimensionData * data, DL_DimAlignedData * edata) : base(data)
        {
            epx1 = edata->epx1;
            epy1 = edata->epy1;
            epz1 = edata->epz1;
            epx2 = edata->epx2;
            epy2 = edata->epy2;
            epz2 = edata->epz2;
        }

        public double epx1;
        public double epy1;
        public double epz1;

        public double epx2;
        public double epy2;
        public double epz2;
	}
}
