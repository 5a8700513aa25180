/*
 * Taking this item scatters five money goods around its spot, each at its own random x and z
 * offset.
 */
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Bursts into coins around itself when taken.
    /// </summary>
    public class CoinsDropItem : BaseItem
    {
        public CoinsDropItem(Transform src, int x, int y, int objId, bool isDrop)
            : base(src, EntityClassifier.coin_01, x, y, objId, isDrop)
        {
        }

        private const int COIN_COUNT = 5;
        private const int COIN_SPREAD = 60;

        protected override void OnTaken(BasicPlayer player)
        {
            Vector3 position = GetPosition();
            for (int i = 0; i < COIN_COUNT; i++)
            {
                // The int form of Random.Range excludes its top, hence the +1: offsets run -60 to
                // 60, so from x 100 a coin lands between 40 and 160.
                int x = (int)position.x + Random.Range(-COIN_SPREAD, COIN_SPREAD + 1);
                int z = (int)position.z + Random.Range(-COIN_SPREAD, COIN_SPREAD + 1);
                MonoBasicLevel.levelManager.arnq().CreateGood(EntityClassifier.money_01, x, z);
            }
        }
    }
}
