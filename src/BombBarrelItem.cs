using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The bomb barrel of the haunted house; the player takes it like any item.
    /// </summary>
    public class BombBarrelItem : BaseItem
    {
        public BombBarrelItem(Transform src, int x, int y, int objId, bool isDrop)
            : base(src, EntityClassifier.snz_bombbarrel, x, y, objId, isDrop)
        {
        }
    }
}
