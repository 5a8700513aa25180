using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The chat's broadcast banner, tagged "BoardCast": the message runs across the banner from
    /// right to left, and the banner goes when it has passed.
    /// </summary>
    public class MonoBoardCast : MonoBehaviour
    {
        private const string BANNER_PATH = "UI Root (2D)/Camera/Anchor/Panel/BoardCast";
        private const float SCROLL_SPEED = 100f;
        private const float SCROLL_DISTANCE = 800f;

        private Transform _messageText;
        private float _scrolled;

        public void Init(string message)
        {
            this._messageText = base.transform.Find(BANNER_PATH + "/MessageText");
            CommonMenuUIData.SetLabelText(this._messageText, message);
            this._messageText.localPosition = new Vector3(SCROLL_DISTANCE / 2f, this._messageText.localPosition.y, this._messageText.localPosition.z);
            this._scrolled = 0f;
        }

        public void Update()
        {
            if (this._messageText == null)
            {
                return;
            }
            float step = SCROLL_SPEED * Time.deltaTime;
            this._scrolled += step;
            this._messageText.localPosition -= new Vector3(step, 0f, 0f);
            if (this._scrolled >= SCROLL_DISTANCE)
            {
                UnityEngine.Object.Destroy(base.gameObject);
            }
        }
    }
}
