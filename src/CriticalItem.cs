using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The critical item among the level's drops; the player takes it like any item.
    /// </summary>
    public class CriticalItem : BaseItem
    {
        public CriticalItem(Transform src, int x, int y, int objId, bool isDrop)
            : base(src, EntityClassifier.critical_01, x, y, objId, isDrop)
        {
        }
    }
}
