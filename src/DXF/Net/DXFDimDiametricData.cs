namespace DXF.Net {
    /// <summary>
    /// Class for diametric dimension (extended) entity data.
    /// </summary>
    public class DXFDimDiametricData : DXFDimensionData {
        /// <summary>
        /// Each value is copied out of the native records, so those records need only stay valid
        /// during this call, and the object keeps no pointer to them.
        /// </summary>
        internal unsafe DXFDimDiametricData(DL_DimensionData* data, DL_DimDiametricData* edata) : base(data) {
            dpx = edata->dpx;
            dpy = edata->dpy;
            dpz = edata->dpz;
            leader = edata->leader;
        }

        /// <summary>
        /// Definition point for diameter, radius and angular dimensions.
        /// </summary>
        public double dpx;
        public double dpy;
        public double dpz;
        /// <summary>
        /// Leader length for diameter or radius dimensions.
        /// </summary>
        public double leader;
    }
}
