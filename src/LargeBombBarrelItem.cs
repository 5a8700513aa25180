using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The large bomb barrel of the haunted house; the player takes it like any item.
    /// </summary>
    public class LargeBombBarrelItem : BaseItem
    {
        public LargeBombBarrelItem(Transform src, int x, int y, int objId, bool isDrop)
            : base(src, EntityClassifier.snz_largebombbarrel, x, y, objId, isDrop)
        {
        }
    }
}
