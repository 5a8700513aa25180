using System; 
using QuavaVan;

namespace QuavaVan
{ 
    using UnityEngine;

    /// <summary>
    /// A 280 by 90 button made from the ButtonUp and ButtonDown children.
    /// </summary>
    public class EvoUpButton : SimpleRectButtonBase
    {
        private const int ButtonWidth = 280;
        private const int ButtonHeight = 90;
        private Action _onClick;

        public EvoUpButton(Transform header, Action e) 
        {
            base.__n4d7b3ef7300acf70c892d832(header.Find("ButtonUp"), header.Find("ButtonDown"), 280, 90);
            this._onClick = e;
        }
        public override void __nbd4fc42a21f1f860a1030e6e()
        {
            this._onClick.Invoke();
        }

        /// <summary>
        /// Plays UI sound 0 only when a main menu tab exists; without one the press is silent.
        /// </summary>
        public override void __nca358758f6d27e6cf4527293()
        {
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().aicb(0);
            }
        }

        /// <summary>
        /// Each state swaps the shader on both the button face and its sibling Icon so they stay in
        /// the same look.
        /// </summary>
        public override void __n2b4c342f5433ebe591a1da77()
        {
            base.__n2b4c342f5433ebe591a1da77();
            ((Component) aocv).GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
            ((Component) aocv.parent.Find("Icon")).GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
        }

        public override void __n01ba4719c80b6fe911b091a7()
        {
            base.__n01ba4719c80b6fe911b091a7();
            ((Component) aocv).GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
            ((Component) aocv).GetComponent<MeshRenderer>().material.SetColor("_Emission", new Color(50f / 255f, 50f / 255f, 50f / 255f, 0f));
            ((Component) aocv.parent.Find("Icon")).GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
        }
    }
}
