/*
 * Empty common base that lets every item class share DXFStorage's List<DXFEntity>.
 */
namespace DXF.Net
{
    public class DXFEntity
    {
        public DXFEntity()
        {
        }
    }
}
