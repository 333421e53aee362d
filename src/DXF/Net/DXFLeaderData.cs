/*
 * Copies a native DL_LeaderData struct into a managed item, taking six integers and two doubles by
 * value.
 */
namespace DXF.Net
{
    /// <summary>
    /// Leader settings, appended to Items by DXFStorage.addLeader. Its vertices follow it as
    /// DXFLeaderVertexData items.
    /// </summary>
    public class DXFLeaderData : DXFEntity
    {
        /// <summary>
        /// data must point to a valid struct while the constructor runs. No pointer is kept, so the
        /// object stays usable after the native leader is released.
        /// </summary>
        unsafe internal DXFLeaderData(DL_LeaderData * data)
        {
            arrowHeadFlag = data->arrowHeadFlag;
            leaderPathType = data->leaderPathType;
            leaderCreationFlag = data->leaderCreationFlag;
            hooklineDirectionFlag = data->hooklineDirectionFlag;
            hooklineFlag = data->hooklineFlag;
            textAnnotationHeight = data->textAnnotationHeight;
            textAnnotationWidth = data->textAnnotationWidth;
            // number is copied as given. Nothing here checks it against the DXFLeaderVertexData
            // items that come after it.
            number = data->number;
        }

        public int arrowHeadFlag;
        public int leaderPathType;
        public int leaderCreationFlag;
        public int hooklineDirectionFlag;
        public int hooklineFlag;
        public double textAnnotationHeight;
        public double textAnnotationWidth;
        public int number;
    }
}
