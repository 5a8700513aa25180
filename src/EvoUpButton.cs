/*
 * Rectangular 280×90 button built from a header's ButtonUp and ButtonDown children. A tap invokes
 * the callback passed in; a null callback throws NullReferenceException at Invoke. A press plays
 * audio cue 0 when a main menu tab exists. Enabling and disabling the image effect swap the
 * shaders on the button and its sibling Icon.
 */
using System; 
using QuavaVan;

namespace QuavaVan
{ 
    using UnityEngine;

    public class EvoUpButton : SimpleRectButtonBase
    {
        private const int ButtonWidth = 280;
        private const int ButtonHeight = 90;
        private Action _onClick;

        public EvoUpButton(Transform header, Action e) 
        {
            base.CommonInit(header.Find("ButtonUp"), header.Find("ButtonDown"), 280, 90);
            this._onClick = e;
        }
        public override void OnTap()
        {
            this._onClick.Invoke();
        }

        public override void OnPress()
        {
            // The tag lookup is repeated for the call, and both find the same first match.
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().aicb(0);
            }
        }

        public override void UpButtonEnableImageEffect()
        {
            base.UpButtonEnableImageEffect();
            ((Component) _upButton).GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
            ((Component) _upButton.parent.Find("Icon")).GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
        }

        public override void UpButtonDisableImageEffect()
        {
            // The disabled state also sets a dark grey emission (50/255 per channel) on the button
            // only, not on the icon.
            base.UpButtonDisableImageEffect();
            ((Component) _upButton).GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
            ((Component) _upButton).GetComponent<MeshRenderer>().material.SetColor("_Emission", new Color(50f / 255f, 50f / 255f, 50f / 255f, 0f));
            ((Component) _upButton.parent.Find("Icon")).GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
        }
    }
}
