namespace DXF.Net {
    /// <summary>
    /// Class for ordinate dimension entity data.
    /// </summary>
    public class DXFDimOrdinateData : DXFDimensionData {
        internal unsafe DXFDimOrdinateData(DL_DimensionData* data, DL_DimOrdinateData* edata) : base(data) {
            dpx1 = edata->dpx1;
            dpy1 = edata->dpy1;
            dpz1 = edata->dpz1;
            dpx2 = edata->dpx2;
            dpy2 = edata->dpy2;
            dpz2 = edata->dpz2;
            // Any nonzero native value becomes true (X type), and only zero becomes false (Y
            // type). This means the flag holds whatever nonzero value the parser stores, not just
            // one exact bit pattern.
            xtype = edata->xtype != 0;
        }

        /// <summary>
        /// Definition points for linear and ordinate dimensions
        /// (2nd line definition point for linear dimensions)
        /// </summary>
        public double dpx1;
        public double dpy1;
        public double dpz1;
        public double dpx2;
        public double dpy2;
        public double dpz2;
        /// <summary>
        /// Ordinate type. This is a bit value (bit 7) used only with integer value 6. If set, ordinate is X type, otherwise it is Y type
        /// </summary>
        public bool xtype;
    }
}
