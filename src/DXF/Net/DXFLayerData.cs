/*
 * Layer item that copies the name into a managed string and keeps the flags integer unchanged.
 */
namespace DXF.Net
{
    public class DXFLayerData : DXFEntity
    {
        unsafe internal DXFLayerData(DL_LayerData * data)
        {
            name = new string(data->name);
            flags = data->flags;
        }

        public string name;
        public int flags;
    }
}
