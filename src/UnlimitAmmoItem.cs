using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Refills every clip of the player who takes it.
    /// </summary>
    public class UnlimitAmmoItem : BaseItem, IIncAmmoer
    {
        public UnlimitAmmoItem(Transform src, int x, int y, int objId, bool isDrop)
            : base(src, EntityClassifier.snz_unlimitammo, x, y, objId, isDrop)
        {
        }

        private static readonly int[] AMMO_KIND = new int[] { 10 };

        protected override void OnTaken(BasicPlayer player)
        {
            InteractiveManager.apis(this, player, AMMO_KIND);
        }

        /// <summary>
        /// The whole of every clip.
        /// </summary>
        public float GetAmmoIncreaseRatio()
        {
            return 1f;
        }
    }
}
