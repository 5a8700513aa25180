/*
 * A 70 by 70 menu button whose up and down faces are the ButtonUp and ButtonDown children of the
 * given root. A tap runs the stored callback, and a press plays the closed-button sound through
 * the main menu tab. Enabling or disabling the button swaps the shader on the up face's material.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class GeneralArrowFunctionButton : SimpleRectButtonBase
    {
        private const int UP_WIDE = 70;
        private const int UP_HEIGHT = 70;
        private Action _cb;

        public GeneralArrowFunctionButton(Transform tf, Action cb)
        {
            base.CommonInit(tf.Find("ButtonUp"), tf.Find("ButtonDown"), UP_WIDE, UP_HEIGHT);
            this._cb = cb;
        }

        public override void OnTap()
        {
            this._cb();
        }

        public override void OnPress()
        {
            // The tagged object is looked up again on each press. When no MainMenuTab object
            // exists, the press makes no sound.
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayClosedButton(0);
            }
        }

        public override void UpButtonEnableImageEffect()
        {
            base.UpButtonEnableImageEffect();
            // This runs after the base effect, so this shader is the last one this method assigns.
            // Renderer.material gives this renderer its own material instance.
            this._upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
        }

        public override void UpButtonDisableImageEffect()
        {
            base.UpButtonDisableImageEffect();
            this._upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
            this._upButton.GetComponent<MeshRenderer>().material.SetColor("_Emission", new Color(0.19607843f, 0.19607843f, 0.19607843f, 0f));
        }
    }
}
