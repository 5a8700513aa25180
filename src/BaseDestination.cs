/*
 * The level goal: an area that marks the level finished when it is triggered. The constructor
 * switches the two ground parts to a platform shader where they exist and re-places the object on
 * the ground mapping. Its view step spins the first ground part and plays the birth animation
 * during the create wait.
 */
using UnityEngine;
namespace QuavaVan
{
    /**
	* 终点
	*/
    public class BaseDestination : BaseArea
    {
        private const string ANIM_DESTINATION_BORN = "DestinationBorn";
        private const float ROTATION_DECAL = 90f;
        private Transform child;
        private Transform ground2;
        public BaseDestination(Transform src, int id, int x, int y, int z) : base(src, id, x, y, z)
        {
            child = m_transform.Find("Destination_Ani/Ground_1");
            ground2 = m_transform.Find("Destination_Ani/Ground_2");
            if (child != null)
            {
                child.renderer.material.shader = Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
            }
            if (ground2 != null)
            {
                ground2.renderer.material.shader = Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
            }
            m_transform.position = new Vector3(x, y * LevelConstants.WORLD_SCALE_Y, y);
        }
        protected override void UpdateView()
        {
            if (child != null)
            {
                // It turns at 90 degrees per second of frame time, the same value as
                // ROTATION_DECAL.
                child.RotateByZ(Time.deltaTime * 90f);
            }
            switch (m_status)
            {
                case 0:
                    break;
                case 2:
                    {
                        // Play is called again on every view step while the area is still in the
                        // create wait.
                        m_animation.Play(ANIM_DESTINATION_BORN);
                        break;
                    }
                case 1:
                    break;
                // Any status outside the three area states throws.
                default:
                    {
                        throw new MoleExceptions.InvalidStateException();
                    }
            }
        }
        /// <summary>
        /// The area's own Trigger runs first, so the status is already destroy-wait before the
        /// level manager is told about the finish.
        /// </summary>
        public override void Trigger()
        {
            base.Trigger();
            // In a PvP level, the level counts as passed only if both the kill goal and the
            // coin goal are done; everywhere else reaching the goal is enough.
            if (MonoBasicLevel.levelManager.arpf())
            {
                KillGoal tmpKillGoal = MonoBasicLevel.levelManager.arnj().GetKillGoal();
                CoinGoal tmpCoinGoal = MonoBasicLevel.levelManager.arnj().GetCoinGoal();
                MonoBasicLevel.levelManager.SetLevelFinish((tmpKillGoal.isKillCountFinish() && tmpCoinGoal.IsSatisfied()));
            }
            else
            {
                MonoBasicLevel.levelManager.SetLevelFinish(true);
            }
        }
    }
}
