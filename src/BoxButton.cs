/*
 * A fixed 120 by 120 rectangular button that starts flashing white after a staggered delay. The
 * delay is (num - 1) × 0.25 seconds. When it ends, Update swaps the up renderer to a color-effect
 * shader and builds a flasher, and from then on only advances that flasher. OnGo reverts the flash
 * and restores the plain shader. A press plays the menu click sound.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class BoxButton : SimpleRectButtonBase
    {
        private const int WIDTH = 120;
        private const int HEIGHT = 120;

        public static readonly Color Color_White = Color.white;

        public const float MIN_INTENSITY = 0.7f;
        public const float MIN_INTENSITY_OFFSET = 0.1f;
        public const float MAX_INTENSITY = 0.7f;
        public const int MAX_FLASH_TIMES = 9999;

        private const float TIME_OFFSET = 0.25f;
        private int _betweenBoxButtonsTime;
        private Flasher _highLighter;
        private float _time;

        public BoxButton(Transform frame, int num)
        {
            Init(frame.Find("DialogButtonUp"), frame.Find("DialogButtonDown"), WIDTH, HEIGHT);
            _betweenBoxButtonsTime = num;
            // Buttons stagger by number: num 1 starts flashing on its first Update, and num 3
            // waits 0.5 s.
            _time = (num - 1) * TIME_OFFSET;
        }

        public override void Update()
        {
            base.Update();
            // Once the flasher exists and time has run out, each frame advances the flash and
            // returns, so the countdown and the flasher setup below never run again.
            if (_highLighter != null)
            {
                if (_time <= 0)
                {
                    _highLighter.Update();
                    return;
                }
            }
            _time -= Time.deltaTime;
            if (_time <= 0)
            {
                // The shader is swapped before the flasher is built on the same renderer; OnGo
                // swaps it back.
                _upButton.renderer.material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
                _highLighter = new Flasher(_upButton.renderer, Color_White, MIN_INTENSITY,
                    MIN_INTENSITY_OFFSET, MAX_INTENSITY, 1, null, 0f, true);
                _highLighter.StartFlash(MAX_FLASH_TIMES);
            }
        }

        public override void OnGo()
        {
            if (_highLighter != null)
            {
                // The flash is reverted before the shader is restored and the flasher is dropped.
                _highLighter.Revert();
                _upButton.renderer.material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
                _highLighter = null;
            }
        }

        public override void OnPress()
        {
            // Without an object tagged MainMenuTab, the press makes no sound.
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager()
                    .PlayButtonClickSound(0);
            }
        }

        /// <summary>
        /// Instantiates the plugin prefab only if no object of that name exists, then looks the
        /// object up again. If that second lookup finds nothing, no ad-wall request is made.
        /// </summary>
        private void OnClickImmobPlayer()
        {
            if (GameObject.Find("ImmobPlugin") == null)
            {
                UnityEngine.Object obj = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("AdPlugins/ImmobPlugin"));
            }
            if (GameObject.Find("ImmobPlugin") != null)
            {
                GameObject.Find("ImmobPlugin").GetComponent<MonoImmobPlugin>().RequestAdWall();
            }
        }
        /// <summary>
        /// Same pattern as the method above, for another plugin prefab and its own request method.
        /// </summary>
        private void OnClickDianruPlayer()
        {
            if (GameObject.Find("DianruPlugin") == null)
            {
                UnityEngine.Object obj = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("AdPlugins/DianruPlugin"));
            }

            if (GameObject.Find("DianruPlugin") != null)
            {
                GameObject.Find("DianruPlugin").GetComponent<MonoDianruPlugin>().RequestAdWall();
            }
        }

        private void OnClickDomobPlayer()
        {
            if (GameObject.Find("DomobPlugin") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("AdPlugins/DomobPlugin"));
            }
            if (GameObject.Find("DomobPlugin") != null)
            {
                GameObject.Find("DomobPlugin").GetComponent<MonoDomobPlugin>().RequestAdWallDomob();
            }
        }
      
    }
}
