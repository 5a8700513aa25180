/*
 * A 185 by 70 dialog button whose faces are the DialogButtonUp and DialogButtonDown children. They
 * are handed to the base constructor instead of CommonInit. A tap runs the optional callback, a
 * press plays the closed-button sound, and enable or disable swaps the up face's shader.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class GeneralDialogFunctionButton : SimpleRectButtonBase
    {
        private const int UP_WIDE = 185;
        private const int UP_HEIGHT = 70;
        private Action _cb;

        public GeneralDialogFunctionButton(Transform tf, Action cb) : base(tf.Find("DialogButtonUp"), tf.Find("DialogButtonDown"), UP_WIDE, UP_HEIGHT)
        {
            this._cb = cb;
        }

        public override void OnTap()
        {
            if (this._cb != null)
            {
                this._cb();
            }
        }

        public override void OnPress()
        {
            // Both the tagged tab and its audio manager are null-checked here. The lookup repeats
            // for each step, so the sound plays only when both exist at the moment of the press.
            if (GameObject.FindWithTag("MainMenuTab") != null)
            {
                if (GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager() != null)
                {
                    GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayClosedButton(0);
                }
            }
        }

        public override void UpButtonDisableImageEffect()
        {
            base.UpButtonDisableImageEffect();
            // The base effect runs first; then this sets the color-effect shader and a fixed grey
            // emission with zero alpha on the up face's material.
            this._upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
            this._upButton.GetComponent<MeshRenderer>().material.SetColor("_Emission", new Color(0.19607843f, 0.19607843f, 0.19607843f, 0f));
        }

        public override void UpButtonEnableImageEffect()
        {
            base.UpButtonEnableImageEffect();
            this._upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
        }
    }
}
