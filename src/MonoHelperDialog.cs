/*
 * Animates a helper dialog in and out with a scale tween and fills its title and long content text
 * from localization ids. SetTitleAndContent only writes the labels, so it can be called right
 * after loading. Start wires the return button to Destroy.
 */
using System;
using QuavaVan;
using QuavaVan.Config;
using UnityEngine;

namespace QuavaVan
{
    public class MonoHelperDialog : MonoBehaviour
    {
        private const int HELPER_BUTTON_CLOSE = 10012;
        public UILabel _labelTitle;
        public UIMultiLineLabel _labelContent;
        public GameObject _buttonReturn;
        public float _tweenDuration;

        public void Start()
        {
            UIEventListener.Get(this._buttonReturn).onClick = new UIEventListener.VoidDelegate(this.Destroy);
            this._buttonReturn.transform.Find("Label").GetComponent<UILabel>().text = LocalizationGeneralLogicData.GetLocalizationDescription(10012);
            // Begin supplies the tween, then from and to are overwritten so the dialog grows from
            // zero to one over _tweenDuration. Setting scale to zero hides the dialog until the
            // tween runs.
            TweenScale scale = TweenScale.Begin(base.gameObject, this._tweenDuration, Vector3.zero);
            scale.from = Vector3.zero;
            scale.to = Vector3.one;
            base.transform.localScale = Vector3.zero;
        }

        public void SetTitleAndContent(int titleTextId, int contentTextId)
        {
            this._labelTitle.text = LocalizationGeneralLogicData.GetLocalizationDescription(titleTextId);
            this._labelContent.text = LocalizationGeneralLogicData.GetLocalizationDescriptionLongText(contentTextId);
        }

        /// <summary>
        /// Shrinks the dialog to zero and destroys it 0.1 s after the tween ends; for example, a
        /// 0.3 s duration means removal after 0.4 s. The GameObject parameter lets this method
        /// serve as the click handler.
        /// </summary>
        public void Destroy(GameObject go = null)
        {
            TweenScale scale = TweenScale.Begin(base.gameObject, this._tweenDuration, Vector3.zero);
            scale.from = Vector3.one;
            scale.to = Vector3.zero;
            UnityEngine.Object.Destroy(base.gameObject, this._tweenDuration + 0.1f);
        }
    }
}
