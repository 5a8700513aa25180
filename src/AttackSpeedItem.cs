using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The skill item of the haunted house; the player takes it like any item.
    /// </summary>
    public class AttackSpeedItem : BaseItem
    {
        public AttackSpeedItem(Transform src, int x, int y, int objId, bool isDrop)
            : base(src, EntityClassifier.snz_skillitem, x, y, objId, isDrop)
        {
        }
    }
}
