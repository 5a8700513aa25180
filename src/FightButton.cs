/*
 * Wraps SimpleRectButtonBase as a fight button built from the ButtonUp and ButtonDown children of
 * a given transform, with a 280 by 70 hit size. It places that transform near the bottom of the
 * screen, runs the supplied callback on tap and plays a UI click on press. It also swaps the up
 * image's shader between an enabled look and a dimmed look.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class FightButton : SimpleRectButtonBase
    {
        private const int BUTTON_PIX_WIDTH = 280;

        private const int BUTTON_PIX_HEIGHT = 70;

        private Action mCallback;

        private Transform mOwnerTrans;

        public FightButton(Transform trans, Action callback)
            : base(trans.Find("ButtonUp"), trans.Find("ButtonDown"), 280, 70)
        {
            mCallback = callback;
            mOwnerTrans = trans;
            // Y is minus half the screen height plus 50, so a screen height of 640 gives -270.
            TransformExtension.SetLocalPositionY(trans, -GlobalVars.GetScreenHeight() / 2 + 50);
        }

        public override void OnTap()
        {
            mCallback();
        }

        public override void OnPress()
        {
            // The click plays only while a MainMenuTab-tagged object exists; anywhere else a press
            // makes no sound.
            if ((bool)GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject gameObject = GameObject.FindWithTag("MainMenuTab");
                gameObject.GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayButtonAudio(0);
            }
        }

        public override void UpButtonEnableImageEffect()
        {
            base.UpButtonEnableImageEffect();
            ((Renderer)((Component)_upButton).GetComponent<MeshRenderer>()).material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
        }

        public override void UpButtonDisableImageEffect()
        {
            // On top of the base effect, the dimmed look pairs the color-effect shader with a dark
            // grey emission whose alpha is zero.
            base.UpButtonDisableImageEffect();
            ((Renderer)((Component)_upButton).GetComponent<MeshRenderer>()).material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
            ((Renderer)((Component)_upButton).GetComponent<MeshRenderer>()).material.SetColor("_Emission", new Color(0.19607843f, 0.19607843f, 0.19607843f, 0f));
        }

        /// <summary>
        /// The world boss page readies the button once its level is open or can be fought.
        /// </summary>
        public void SetupButton()
        {
            SwitchButtonToEnableState();
        }

        public void Destroy()
        {
            // Destroying the owner removes both button images with it.
            if ((bool)mOwnerTrans)
            {
                UnityEngine.Object.Destroy(((Component)mOwnerTrans).gameObject);
            }
        }
    }
}
