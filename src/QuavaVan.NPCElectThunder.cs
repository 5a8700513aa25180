/*
 * Sets the inherited timing fields of the thunder to intervals of 1, 2, 1.5 and 2 seconds once the
 * base constructor has run.
 */
namespace QuavaVan
{
    public class NPCElectThunder : BossElectThunder
    {
        public NPCElectThunder(UnityEngine.GameObject obj, int x, int z, int id, float damage, float duration, float range) : base(obj, x, z,
            id, damage, duration, range)
        {
            lfe = 1f;
            lff = 2f;
            lfg = 1.5f;
            lfj = 2f;
        }

        private const float FirstInterval = 1f;
        private const float SecondInterval = 2f;
        private const float ThirdInterval = 1.5f;
    }
}
