/*
 * A shared base for function buttons whose root holds ButtonUp, ButtonDown and, when present,
 * IconUp and IconDown children. It keeps the root so it can return or destroy it. It chooses one
 * icon scale at construction and swaps visibility between the up and down pairs by scaling,
 * skipping any child that is missing. Subclasses supply the size and the shader effects.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class GeneralFunctionButtonBase : SimpleRectButtonBase
    {
        protected Action _cb;
        protected Transform _upIconTransform;
        protected Transform _downIconTransform;
        protected Vector3 _IconBaseScale;
        protected Transform _father;

        /// <summary>
        /// _father is set before CommonInit so the root is already stored if the base calls back
        /// into this class during setup.
        /// </summary>
        public GeneralFunctionButtonBase(Transform tf, Action cb, int UP_WIDE, int UP_HEIGHT)
        {
            this._father = tf;
            base.CommonInit(tf.Find("ButtonUp"), tf.Find("ButtonDown"), UP_WIDE, UP_HEIGHT);
            this._upIconTransform = tf.Find("IconUp");
            this._downIconTransform = tf.Find("IconDown");
            // The icon scale comes from the first icon whose scale is non-zero, checking up before
            // down. Example: with IconUp at (0,0,0) and IconDown at (1,1,1), the scale is (1,1,1).
            // If neither icon has a non-zero scale, it is zero and icons stay invisible in both
            // states.
            if (this._upIconTransform != null && this._upIconTransform.localScale != Vector3.zero)
            {
                this._IconBaseScale = this._upIconTransform.localScale;
            }
            else
            {
                if (this._downIconTransform != null && this._downIconTransform.localScale != Vector3.zero)
                {
                    this._IconBaseScale = this._downIconTransform.localScale;
                }
                else
                {
                    this._IconBaseScale = Vector3.zero;
                }
            }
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

        public override void Destroy()
        {
            UnityEngine.Object.Destroy(this._father.gameObject);
        }

        public Transform GetTransform()
        {
            return this._father;
        }

        public Transform GetButton() { return GetTransform(); }
        /// <summary>
        /// ahsd only forwards to Destroy.
        /// </summary>
        public void ahsd() { Destroy(); }

        /// <summary>
        /// This sets the shader directly and does not call the base UpButtonEnableImageEffect. The
        /// subclasses in this set override that method instead.
        /// </summary>
        public virtual void EnableUpButtonImageEffect()
        {
            this._upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
        }

        public virtual void DisableUpButtonImageEffect()
        {
            this._upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
            this._upButton.GetComponent<MeshRenderer>().material.SetColor("_Emission", new Color(0.19607843f, 0.19607843f, 0.19607843f, 0f));
        }

        protected override void _CommonDisableState()
        {
            // The faces swap only when both exist. The icons swap only when both exist too, so a
            // button with a single icon leaves it at its scene scale.
            if (this._upButton != null && this._downButton != null)
            {
                this._downButton.localScale = this._downBaseScale;
                this._upButton.localScale = Vector3.zero;
            }
            if (this._upIconTransform != null)
            {
                if (this._downIconTransform != null)
                {
                    this._downIconTransform.localScale = this._IconBaseScale;
                    this._upIconTransform.localScale = Vector3.zero;
                }
            }
        }

        protected override void _CommonEnableState()
        {
            if (this._upButton != null && this._downButton != null)
            {
                // The up face is shown at _downBaseScale, the size the down face has when
                // disabled.
                this._upButton.localScale = this._downBaseScale;
                this._downButton.localScale = Vector3.zero;
            }
            if (this._upIconTransform != null)
            {
                if (this._downIconTransform != null)
                {
                    this._upIconTransform.localScale = this._IconBaseScale;
                    this._downIconTransform.localScale = Vector3.zero;
                }
            }
        }
    }
}
