using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The shower item of the haunted house; the player takes it like any item.
    /// </summary>
    public class ShowerItem : BaseItem
    {
        public ShowerItem(Transform src, int x, int y, int objId, bool isDrop)
            : base(src, EntityClassifier.snz_shower, x, y, objId, isDrop)
        {
        }
    }
}
