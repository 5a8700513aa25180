/*
 * An ice block barrier with a countdown life. Each logic step subtracts frame time, and when
 * little life is left a flasher is driven before the barrier breaks itself. It can also be broken
 * on demand through IRemovee.Remove. The ice model is one of three prefabs picked in turn by a
 * shared static key, parented at the barrier's origin and drawn at render queue 3100.
 */
using UnityEngine;
namespace QuavaVan
{
    public class Barrier_Iceberg : BaseBarrier, IRemovee
    {
        private const int BARRIER_ICEBERG_ID = 271581952;
        private Flasher iceFlasher;
        private Transform icebergTransform;
        private float life;
        /// <summary>
        /// Shared by all icebergs. Each constructor advances it 2 → 1 → 3 → 2, because (2+1)%3+1 is
        /// 1, (1+1)%3+1 is 3 and (3+1)%3+1 is 2, so the value stays in 1..3.
        /// </summary>
        private static int s_randomKey = 2;
        public Barrier_Iceberg(Transform src, int x, int y,float life, int z) : base(src, Barrier_Iceberg.BARRIER_ICEBERG_ID, x, y, z)
        {
            GameObject icebergObj = Object.Instantiate(AssetBundleManager.GetInstance().Load("StaticObject/IcebergFreeze" + s_randomKey)) as GameObject;
            s_randomKey = (s_randomKey + 1) % 3 + 1;
            icebergTransform = icebergObj.transform;
            icebergTransform.parent = m_transform;
            icebergTransform.localPosition = Vector3.zero;
            MonoBasicLevel.levelManager.GetLevelLogic().SetRenderQueue(icebergTransform.gameObject, 3100);
            this.life = life;
            iceFlasher = new Flasher(icebergTransform.Find("Iceberg").renderer, NPCData.FREEZE_FLASH_COLOR, 0.04f, 0.04f, 0.04f, 2);
        }

        protected override void UpdateLogic()
        {
            life -= Time.deltaTime;
            // Below 0.6 seconds left, while the flasher has not finished rising, the frame only
            // sets phase 6, changes the render queue and returns. Break at zero life therefore
            // waits until the flasher reports its increase finished.
            if (life < 0.6)
            {
                if (!iceFlasher.IsFinishIncrease())
                {
                    iceFlasher.SetTargetPhase(6);
                    MonoBasicLevel.levelManager.GetLevelLogic().SetRenderQueue(icebergTransform.gameObject, false);
                    return;
                }
            }
            if (life <= 0)
            {
                Break();
            }
        }

        protected override void UpdateView()
        {
            iceFlasher.OnTick();
        }

        public void Remove() { Break(); }

        /// <summary>
        /// This is a fixed 50, used instead of the StaticObjectData value that the base returns.
        /// </summary>
        public override int GetCollisionRange()
        {
            return 50;
        }
    }
}
