/*
 * A running-mode finish line that triggers the destination once the active player's X passes its
 * own, with no distance check, and never reports itself finished.
 */
using UnityEngine;
namespace QuavaVan
{
    public class Run_Destination_01 : BaseDestination
    {
        private const int RUN_DESTINATION_01_ID = 272761088;
        public Run_Destination_01(UnityEngine.Transform src, int x, int y, int z) : base(src, Run_Destination_01.RUN_DESTINATION_01_ID, x, y, z)
        {
            m_transform.renderer.material.shader = Shader.Find("lanraRa/Both Side Vertex Lit With Color Effect For Platform Object");
            // Emission is set to grey, 150/255 on each colour channel, with full alpha.
            m_transform.renderer.material.SetColor("_Emission", new Color(150.0f / 255, 150.0f / 255, 150.0f / 255, 1));
        }
        protected override void CheckTrigger(BasicPlayer character)
        {
            if (character == null || !character.IsActive())
            {
                return;
            }
            Vector3 characterPos = character.GetPosition();
            if (characterPos.x > m_transform.position.x)
            {
                // base here is BaseDestination, so the level finish is reported as well. The area
                // then enters destroy-wait and stops checking.
                base.Trigger();
            }
        }

        /// <summary>
        /// This always returns false, so the triggered destination is never reported finished.
        /// </summary>
        public override bool IsFinished()
        {
            return false;
        }
    }
}
