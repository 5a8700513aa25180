/*
 * A 280 by 70 button on GeneralFunctionButtonBase that adds shader swaps on the up face for
 * enabled and disabled states.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class GeneralLongFunctionButton : GeneralFunctionButtonBase
    {
        private const int WIDE = 280;
        private const int HEIGHT = 70;

        /// <summary>
        /// The size is passed as the literals 280 and 70, not through WIDE and HEIGHT. Changing the
        /// constants alone will not resize the button.
        /// </summary>
        public GeneralLongFunctionButton(Transform tf, Action cb) : base(tf, cb, 280, 70)
        {
        }

        public override void UpButtonEnableImageEffect()
        {
            base.UpButtonEnableImageEffect();
            this._upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
        }

        public override void UpButtonDisableImageEffect()
        {
            // The base disable effect runs first. Then the up face gets the color-effect shader
            // and a fixed grey emission with zero alpha.
            base.UpButtonDisableImageEffect();
            this._upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
            this._upButton.GetComponent<MeshRenderer>().material.SetColor("_Emission", new Color(0.19607843f, 0.19607843f, 0.19607843f, 0f));
        }
    }
}
