namespace DXF.Net
{
    /// <summary>
    /// Layer name and flags, appended to Items by DXFStorage.addLayer.
    /// </summary>
    public class DXFLayerData : DXFEntity
    {
        public string name;
        public int flags;
    }
}
