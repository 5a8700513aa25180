/*
 * A 100 by 100 round button built from ButtonUp, ButtonDown, IconUp and IconDown children of one
 * root. Enabling or disabling the button shows one face and its icon and hides the other pair by
 * setting their scale to zero, not by deactivating them. The icons' visible size is read once from
 * the up icon when the button is built. Destroy removes the whole root, which takes both faces and
 * both icons with it.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class GeneralCircleFunctionButton : SimpleRectButtonBase
    {
        private const int UP_WIDE = 100;
        private const int UP_HEIGHT = 100;
        private Action _cb;
        private Transform _father;
        protected Transform _upIconTransform;
        protected Transform _downIconTransform;
        /// <summary>
        /// This holds the up icon's scale at construction time and is reused as the visible scale
        /// for whichever icon is shown.
        /// </summary>
        protected Vector3 _IconBaseScale;

        /// <summary>
        /// IconUp must exist, because its localScale is read right away. The icon fields are filled
        /// before CommonInit, so they are already set if the base reacts to the initial state.
        /// </summary>
        public GeneralCircleFunctionButton(Transform tf, Action cb)
        {
            this._upIconTransform = tf.Find("IconUp");
            this._downIconTransform = tf.Find("IconDown");
            this._IconBaseScale = this._upIconTransform.localScale;
            base.CommonInit(tf.Find("ButtonUp"), tf.Find("ButtonDown"), UP_WIDE, UP_HEIGHT);
            this._cb = cb;
            this._father = tf;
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
            this._upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
        }

        public override void UpButtonDisableImageEffect()
        {
            base.UpButtonDisableImageEffect();
            this._upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
            this._upButton.GetComponent<MeshRenderer>().material.SetColor("_Emission", new Color(0.19607843f, 0.19607843f, 0.19607843f, 0f));
        }

        /// <summary>
        /// In the disabled state the down face and down icon are visible and the up pair is
        /// collapsed to zero scale.
        /// </summary>
        protected override void _CommonDisableState()
        {
            this._downButton.localScale = this._downBaseScale;
            this._upButton.localScale = Vector3.zero;
            this._downIconTransform.localScale = this._IconBaseScale;
            this._upIconTransform.localScale = Vector3.zero;
        }

        protected override void _CommonEnableState()
        {
            // The up face takes _downBaseScale, the same scale the disabled state gives the down
            // face, so both faces show at one size.
            this._upButton.localScale = this._downBaseScale;
            this._downButton.localScale = Vector3.zero;
            this._downIconTransform.localScale = Vector3.zero;
            this._upIconTransform.localScale = this._IconBaseScale;
        }

        /// <summary>
        /// This destroys the root passed to the constructor. The button object itself still exists
        /// afterwards and must not be used.
        /// </summary>
        public void Destroy()
        {
            UnityEngine.Object.Destroy(this._father.gameObject);
        }

        public Transform GetTransform()
        {
            return this._father;
        }
    }
}
