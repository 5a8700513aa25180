/*
 * Lets non-generic sorts order ToCreatePatternMeta objects by occur time; any other object type
 * fails the cast.
 */
namespace QuavaVan
{
    using System.Collections;

    public class ToCreatePatternMetaCamparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return ToCreatePatternMeta.CompareMetaByOccurTime((ToCreatePatternMeta) x, (ToCreatePatternMeta) y);
        }
    }
}
