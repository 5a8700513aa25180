using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The haunted house's third painting, a story object on the jump pad's spot.
    /// </summary>
    public class HauntedHousPaint03 : BaseSceneItem
    {
        public HauntedHousPaint03(Transform src, int cid, string rootName, float startDistance, float endDistance, int objId)
            : base(src, cid, rootName, startDistance, endDistance, objId)
        {
        }
    }
}
