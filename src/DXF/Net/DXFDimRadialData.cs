/*
 * Radial dimension item that takes its base dimension values and four doubles from
 * DL_DimRadialData.
 */
namespace DXF.Net
{
    public class DXFDimRadialData : DXFDimensionData
    {
        unsafe internal DXFDimRadialData(DL_DimensionData * data, DL_DimRadialData * edata)
            : base(data)
        {
            dpx = edata->dpx;
            dpy = edata->dpy;
            dpz = edata->dpz;
            leader = edata->leader;
        }

        /// <summary>
        /// These three fields hide the base fields of the same names, which still hold
        /// DL_DimensionData's values.
        /// </summary>
        public double dpx;
        public double dpy;
        public double dpz;
        public double leader;
    }
}
