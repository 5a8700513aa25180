/*
 * Provides the in-level pause control: a tap or a released Escape key pauses the level, and a
 * press reports a touch to the HUD.
 */
namespace QuavaVan
{
    public class LevelPauseButton : SimpleRectButtonBase
    {
        #region Field
        private bool _isEnabled;
        #endregion

        #region Ctor & Init
        public LevelPauseButton(UnityEngine.Transform pause, UnityEngine.Transform newPause)
            : base(pause, newPause, (int)InLevelUIData.PAUSE_POS.x, (int)InLevelUIData.PAUSE_POS.y)
        {
        }
        #endregion

        public override void Update()
        {
            // Escape is checked before base.Update, so the key pauses without any touch on the
            // button.
            if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape))
            {
                OnTap();
            }
            base.Update();
        }

        public override void OnTap()
        {
            MonoBasicLevel.levelManager.pause();
        }

        public override void OnPress()
        {
            MonoBasicLevel.levelManager.levelHud.AddNotAttackableTouchTimes(0);
        }
    }
}
