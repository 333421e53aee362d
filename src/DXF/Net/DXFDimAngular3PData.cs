/*
 * Three-point angular dimension item that takes its shared values from DXFDimensionData's
 * constructor and nine doubles from DL_DimAngular3PData.
 */
namespace DXF.Net
{
    public class DXFDimAngular3PData : DXFDimensionData
    {
        unsafe internal DXFDimAngular3PData(DL_DimensionData * data, DL_DimAngular3PData * edata)
            : base(data)
        {

            // Both pointers must be valid while the constructor runs. Neither is stored, so the
            // native memory may be released afterwards.
            dpx1 = edata->dpx1;
            dpy1 = edata->dpy1;
            dpz1 = edata->dpz1;
            dpx2 = edata->dpx2;
            dpy2 = edata->dpy2;
            dpz2 = edata->dpz2;
            dpx3 = edata->dpx3;
            dpy3 = edata->dpy3;
            dpz3 = edata->dpz3;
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
