using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The revive item among the level's drops; the player takes it like any item.
    /// </summary>
    public class RevivePushItem : BaseItem
    {
        public RevivePushItem(Transform src, int x, int y, int objId, bool isDrop)
            : base(src, EntityClassifier.revive_01, x, y, objId, isDrop)
        {
        }
    }
}
