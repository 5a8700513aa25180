using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The lighting item of the haunted house; the player takes it like any item.
    /// </summary>
    public class LightingItem : BaseItem
    {
        public LightingItem(Transform src, int x, int y, int objId, bool isDrop)
            : base(src, EntityClassifier.snz_lighting, x, y, objId, isDrop)
        {
        }
    }
}
