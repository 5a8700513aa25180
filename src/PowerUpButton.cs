using UnityEngine;

namespace QuavaVan {
    /// <summary>
    /// Two-state button whose pressed look swaps the frame and icon shaders; the click itself is
    /// forwarded to a caller-supplied action.
    /// </summary>
    public class PowerUpButton : SimpleRectButtonBase {
        /// <summary>
        /// 强化界面左侧按钮的宽
        /// </summary>
        const int powerUpButtonWidth = 280;
        /// <summary>
        /// 强化界面左侧按钮的高
        /// </summary>
        const int powerUpButtonHeight = 90;

        /// <summary>
        /// 回调函数
        /// </summary>
        System.Action onPowerUpButtonPressed;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="frameTransform"></param>
        /// <param name="callBack"></param>
        public PowerUpButton(Transform frameTransform, System.Action callBack) {
            // Both "ButtonUp" and "ButtonDown" children must exist under the frame, since the base
            // is given their transforms for the two states.
            base.Init(frameTransform.Find("ButtonUp"), frameTransform.Find("ButtonDown"),
                powerUpButtonWidth, powerUpButtonHeight);
            onPowerUpButtonPressed = callBack;
        }

        /// <summary>
        /// 执行回调
        /// </summary>
        public override void OnTap() {
            // No null check here, so a null callback passed to the constructor throws on the first
            // click.
            onPowerUpButtonPressed();
        }

        /// <summary>
        /// 播放按键音
        /// </summary>
        public override void OnPress() {
            // The sound plays only while an object tagged "MainMenuTab" is in the scene; otherwise
            // the click is silent.
            if (GameObject.FindWithTag("MainMenuTab")) {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayButtonClip(0);
            }
        }

        /// <summary>
        /// 按下显示按下的效果
        /// </summary>
        protected override void ShowInnerRect() {
            base.ShowInnerRect();
            // The icon is a sibling named "Icon" under the up face's parent, so both renderers
            // change together.
            _upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
            _upButton.parent.Find("Icon").GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
        }

        /// <summary>
        /// 放开显示放开的效果
        /// </summary>
        protected override void UnshowInnerRect() {
            base.UnshowInnerRect();
            // The emission colour is reset on every release, so the released look always returns
            // to the same dim grey and does not depend on any earlier state.
            _upButton.GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
            _upButton.GetComponent<MeshRenderer>().material.SetColor("_Emission", new Color(0.1960784f, 0.1960784f, 0.1960784f, 0f));
            _upButton.parent.Find("Icon").GetComponent<MeshRenderer>().material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
        }
    }
}
