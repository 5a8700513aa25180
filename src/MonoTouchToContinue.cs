using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The title screen's "touch to continue" hint, tagged "TouchToContinue"; its text blinks
    /// until the title screen removes it on the first touch.
    /// </summary>
    public class MonoTouchToContinue : MonoBehaviour
    {
        private const float BLINK_TIME = 0.8f;

        private float _timer;

        public void Update()
        {
            this._timer += Time.deltaTime;
            Transform text = base.transform.Find("Text");
            if (text != null)
            {
                text.localScale = ((int)(this._timer / BLINK_TIME)) % 2 == 0 ? Vector3.one : Vector3.zero;
            }
        }

        public void Destroy()
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
}
