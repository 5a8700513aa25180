using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The black hole item of the haunted house; the player takes it like any item.
    /// </summary>
    public class BlackHoleItem : BaseItem
    {
        public BlackHoleItem(Transform src, int x, int y, int objId, bool isDrop)
            : base(src, EntityClassifier.snz_blackhole, x, y, objId, isDrop)
        {
        }
    }
}
