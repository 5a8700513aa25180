using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Page-turn arrow. Hiding works by scaling the whole arrow to zero rather than deactivating
    /// it.
    /// </summary>
    public class VIPArrowButton : SimpleRectButtonBase
    {
        private const int BUTTON_WIDTH = 160;
        private const int BUTTON_HEIGHT = 140;
        private Transform m_ArrowPageTransform;
        private Action m_CallBack;

        public VIPArrowButton(Action callback, Transform arrowPage)
        {
            // The hit area is 160 by 140, the same as BUTTON_WIDTH and BUTTON_HEIGHT.
            this.Init(arrowPage.Find("Button/ButtonUp"), arrowPage.Find("Button/ButtonDown"), 160, 140);
            this.m_ArrowPageTransform = arrowPage;
            this.m_CallBack = callback;
        }

        public override void OnTap()
        {
            this.m_CallBack();
        }

        public override void OnPress()
        {
            // The sound only plays when a main menu tab exists to provide the audio manager.
            if ((bool)GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlaySE(0);
            }
        }

        public override void OnGo()
        {
            base.OnGo();
            this.m_ArrowPageTransform.localScale = Vector3.one;
            // One prefab serves both sides. The left arrow is mirrored by negating the Z scale.
            // The left arrow always gets a negative Z scale, so calling this repeatedly keeps it
            // pointing the same way.
            if (m_ArrowPageTransform.name == "RightArrow")
            {
                m_ArrowPageTransform.Find("Button").transform.SetScaleZ(m_ArrowPageTransform.Find("Button").transform.localScale.z);
            }
            else
            {
                m_ArrowPageTransform.Find("Button").transform.SetScaleZ(-Mathf.Abs(m_ArrowPageTransform.Find("Button").transform.localScale.z));
            }
        }

        public override void OnLeave()
        {
            base.OnLeave();
            this.m_ArrowPageTransform.localScale = Vector3.zero;
        }
    }
}
