using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The speed-up item of the haunted house; the player takes it like any item.
    /// </summary>
    public class MoveSpeedItem : BaseItem
    {
        public MoveSpeedItem(Transform src, int x, int y, int objId, bool isDrop)
            : base(src, EntityClassifier.snz_speedup, x, y, objId, isDrop)
        {
        }
    }
}
