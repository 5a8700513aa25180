/*
 * Wraps an up/down pair of child transforms as a button. A tap runs the callback given at
 * construction, and a press plays the button-press sound through the main menu tab's audio
 * manager. Enabling the up image's effect swaps the up button's shader to a colour-effect variant
 * with a dim gray emission, and disabling it restores the plain shader.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class EllipseButton : SimpleRectButtonBase
    {
        // Fields
        private const int BUTTON_HEIGHT = 280;
        private const int BUTTON_WIDTH = 90;
        private Action m_ClickCallback;

        // Methods
        public EllipseButton(Transform t, Action callback)
            : base(t.Find("ButtonUp"), t.Find("ButtonDown"), 280, 90)
        {
            this.m_ClickCallback = callback;
        }

        public override void OnTap()
        {
            this.m_ClickCallback();
        }

        public override void OnPress()
        {
            // Without a MainMenuTab-tagged object the press is silent and nothing fails.
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayAudioBy(UIAudioManager.SpecialAudio.ButtonPress);
            }
        }

        public override void UpButtonEnableImageEffect()
        {
            base.UpButtonEnableImageEffect();
            // The base effect runs first, then the material change.
            this.SetSelectedMaterial();
        }

        public override void UpButtonDisableImageEffect()
        {
            base.UpButtonDisableImageEffect();
            this.SetInitialMaterial();
        }

        public void SetInitialMaterial()
        {
            base._upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
        }

        public void SetSelectedMaterial()
        {
            base._upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
            base._upButton.GetComponent<MeshRenderer>().material.SetColor("_Emission", new Color(0.19607843f, 0.19607843f, 0.19607843f, 0f));
        }
    }
}
