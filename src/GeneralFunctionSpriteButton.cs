/*
 * A button made of one sprite that serves as both its up and its down face. Taps run an optional
 * callback, and presses play the closed-button sound. Disabled and enabled states are shown only
 * by tinting the sprite.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class GeneralFunctionSpriteButton : SimpleRectButtonBase
    {
        private Action _cb;

        public GeneralFunctionSpriteButton(Transform tf, Action cb, int UP_WIDE, int UP_HEIGHT) 
        {
            // The same transform is passed as both the up and the down face.
            base.CommonInit(tf, tf, UP_WIDE, UP_HEIGHT);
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
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayClosedButton(0);
            }
        }

        public override void UpButtonEnableImageEffect()
        {
            base.UpButtonEnableImageEffect();
            // An all-ones color leaves the sprite untinted.
            this._upButton.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }

        public override void UpButtonDisableImageEffect()
        {
            base.UpButtonDisableImageEffect();
            // A grey multiplier with full alpha darkens the sprite without making it see-through.
            this._upButton.GetComponent<SpriteRenderer>().color = new Color(0.39215687f, 0.39215687f, 0.39215687f, 1f);
        }

        /// <summary>
        /// This is left empty so nothing is scaled. With one transform as both faces, the
        /// zero-scale swap the other buttons use would hide the only sprite.
        /// </summary>
        protected override void _CommonDisableState()
        {
        }

        protected override void _CommonEnableState()
        {
        }
    }
}
