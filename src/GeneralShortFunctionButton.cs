/*
 * A 175 by 65 button on GeneralFunctionButtonBase, with a second constructor for custom sizes. It
 * swaps the up face's shader when enabled or disabled.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class GeneralShortFunctionButton : GeneralFunctionButtonBase
    {
        private const int UP_WIDE = 175;
        private const int UP_HEIGHT = 65;

        public GeneralShortFunctionButton(Transform tf, Action cb) : base(tf, cb, UP_WIDE, UP_HEIGHT)
        {
        }

        /// <summary>
        /// Inside this constructor, the parameters UP_WIDE and UP_HEIGHT hide the class constants
        /// of the same names, so the caller's values are the ones passed on.
        /// </summary>
        public GeneralShortFunctionButton(Transform tf, Action cb, int UP_WIDE, int UP_HEIGHT) : base(tf, cb, UP_WIDE, UP_HEIGHT)
        {
        }

        public override void UpButtonEnableImageEffect()
        {
            base.UpButtonEnableImageEffect();
            this._upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
        }

        public override void UpButtonDisableImageEffect()
        {
            // The base effect runs first, then the shader and the fixed grey emission are set on
            // the up face's material.
            base.UpButtonDisableImageEffect();
            this._upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
            this._upButton.GetComponent<MeshRenderer>().material.SetColor("_Emission", new Color(0.19607843f, 0.19607843f, 0.19607843f, 0f));
        }
    }
}
