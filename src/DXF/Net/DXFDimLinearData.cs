/*
 * Linear dimension item that takes its shared dimension values through the base constructor and
 * eight doubles from DL_DimLinearData.
 */
namespace DXF.Net
{
    public class DXFDimLinearData : DXFDimensionData
    {
        unsafe internal DXFDimLinearData(DL_DimensionData * data, DL_DimLinearData * edata) : base(data)
        {
            dpx1 = edata->dpx1;
            dpy1 = edata->dpy1;
            dpz1 = edata->dpz1;
            dpx2 = edata->dpx2;
            dpy2 = edata->dpy2;
            dpz2 = edata->dpz2;
            angle = edata->angle;
            oblique = edata->oblique;
        }

        public double dpx1;
        public double dpy1;
        public double dpz1;
        public double dpx2;
        public double dpy2;
        public double dpz2;
        /// <summary>
        /// This field hides the base angle. Code that holds the object as a DXFDimensionData reads
        /// the value copied from DL_DimensionData, not this one.
        /// </summary>
        public double angle;
        public double oblique;
    }
}
