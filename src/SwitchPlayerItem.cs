using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The switch item of the haunted house; the player takes it like any item.
    /// </summary>
    public class SwitchPlayerItem : BaseItem
    {
        public SwitchPlayerItem(Transform src, int x, int y, int objId, bool isDrop)
            : base(src, EntityClassifier.snz_switch, x, y, objId, isDrop)
        {
        }
    }
}
