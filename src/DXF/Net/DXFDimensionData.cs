/*
 * Shared base for the dimension items. It copies the DL_DimensionData values that each derived
 * dimension class passes through base(data), and each subclass then adds the values from its own
 * struct.
 */
namespace DXF.Net
{
    public class DXFDimensionData : DXFEntity
    {
        unsafe internal DXFDimensionData(DL_DimensionData * data)
        {
            dpx = data->dpx;
            dpy = data->dpy;
            dpz = data->dpz;
            mpx = data->mpx;
            mpy = data->mpy;
            mpz = data->mpz;
            type = data->type;
            attachmentPoint = data->attachmentPoint;
            lineSpacingStyle = data->lineSpacingStyle;
            lineSpacingFactor = data->lineSpacingFactor;
            // new string(sbyte*) reads a null-terminated byte string into a new managed string, so
            // text and style stay valid after the native struct is gone.
            text = new string(data->text);
            style = new string(data->style);
            angle = data->angle;
        }

        public double dpx;
        public double dpy;
        public double dpz;

        public double mpx;
        public double mpy;
        public double mpz;

        public int type;

        public int attachmentPoint;

        public int lineSpacingStyle;
        public double lineSpacingFactor;

        public string text;

        public string style;

        public double angle;
    }
}
