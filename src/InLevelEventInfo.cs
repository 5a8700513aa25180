/*
 * Wraps a SimpleJSON node given at construction and hands the same node back from GetData.
 */
using SimpleJSON;

namespace QuavaVan
{
    public class InLevelEventInfo
    {
        protected JSONNode _data;

        public InLevelEventInfo(JSONNode data)
        {
            this._data = data;
        }

        public JSONNode GetData()
        {
            return this._data;
        }
    }
}
