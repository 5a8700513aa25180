using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// A haunted house health pack: the player who picks it up gets a fifth of full sanity back.
    /// </summary>
    public class SanHealthPack : BaseGood, ISanHealther
    {
        private static readonly int[] SAN_HEAL_KIND = new int[] { 72 };

        public SanHealthPack(Transform transform, int cid, int x, int y, int objId)
            : base(transform, cid, x, y, objId, "Effect/PureParticle/MedicItemParticle")
        {
        }

        public override void OnPickedUp(BasicPlayer player)
        {
            base.OnPickedUp(player);
            InteractiveManager.apis(this, player, SAN_HEAL_KIND);
        }

        public float GetSanHealAmount()
        {
            return SanManager.MaxSan / 5f;
        }
    }
}
