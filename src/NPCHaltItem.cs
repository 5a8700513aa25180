using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The halt item of the haunted house; the player takes it like any item.
    /// </summary>
    public class NPCHaltItem : BaseItem
    {
        public NPCHaltItem(Transform src, int x, int y, int objId, bool isDrop)
            : base(src, EntityClassifier.snz_halt, x, y, objId, isDrop)
        {
        }
    }
}
