// Stand-in for the engine's TextAsset: a data file's contents (see Resources for where data files ship).
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] content;

        internal TextAsset(byte[] content, string name)
        {
            this.content = content;
            this.name = name;
        }

        public string text
        {
            get
            {
                int skip = content.Length >= 3 && content[0] == 0xEF && content[1] == 0xBB && content[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(content, skip, content.Length - skip);
            }
        }

        public override string ToString() { return text; }
    }
}
