/*
 * Shows the player's total inside-world score on a map panel, with a detail box that grows in and
 * shrinks out through scale tweens. Start fills every label from localized text, hides the detail
 * box by setting its scale to zero and places the panel at the position set for the device type.
 * IsShowDetailPanel reads that scale, and the touch overrides switch only the show button's
 * collider.
 */
using UnityEngine;

namespace QuavaVan
{
    public class MonoInsideWorldTopPointPanel : MonoNGUIMapButton
    {
        private const int PANEL_INSIDE_WORLD_TOP_POINT_TITLE_TEXT_ID = 10938;
        private const int PANEL_INSIDE_WORLD_TOP_POINT_DETAIL_TITLE_TEXT_ID = 10939;
        private const int PANEL_INSIDE_WORLD_TOP_POINT_DETAIL_CONTENT_TEXT_ID = 10940;
        private const int PANEL_INSIDE_WORLD_TOP_POINT_DETAIL_BACK_TEXT_ID = 10012;
        public Transform _panelPoint;
        public GameObject _panelDetail;
        public GameObject _buttonDetailBack;
        public GameObject _buttonDetailShow;
        public UILabel _labelTopPoint;
        public UILabel _labelTopPointNum;
        public UILabel _labelDetailTitle;
        public UIMultiLineLabel _labelDetailContent;
        public UILabel _labelDetailBack;
        public Vector3 _ipadPos;
        public Vector3 _iphonePos;
        public Vector3 _iphone5Pos;
        public float _tweenDuration = 0.3f;

        public void Start()
        {
            UIEventListener.Get(_buttonDetailShow).onClick = ShowDetailPanel;
            UIEventListener.Get(_buttonDetailBack).onClick = HideDetailPanel;
            _labelTopPoint.text = LocalizationGeneralLogicData.GetContentById(PANEL_INSIDE_WORLD_TOP_POINT_TITLE_TEXT_ID);
            _labelDetailTitle.text = LocalizationGeneralLogicData.GetContentById(PANEL_INSIDE_WORLD_TOP_POINT_DETAIL_TITLE_TEXT_ID);
            _labelDetailContent.text = LocalizationGeneralLogicData.GetMultiLineContentById(PANEL_INSIDE_WORLD_TOP_POINT_DETAIL_CONTENT_TEXT_ID);
            _labelDetailBack.text = LocalizationGeneralLogicData.GetContentById(PANEL_INSIDE_WORLD_TOP_POINT_DETAIL_BACK_TEXT_ID);
            _labelTopPointNum.text = string.Empty + InsideWorldGeneralLogic.GetTotalGameScore();
            _labelTopPointNum.color = CommonMenuUIData.YELLOW_FONT_COLOR;
            _panelDetail.transform.localScale = Vector3.zero;
            // ipad1 and iphone5 get their own positions; every other device type falls back to
            // _iphonePos.
            if (GlobalVars.DEVICE_TYPE == GlobalVars.DeviceType.ipad1)
            {
                _panelPoint.localPosition = _ipadPos;
            }
            else if (GlobalVars.DEVICE_TYPE == GlobalVars.DeviceType.iphone5)
            {
                _panelPoint.localPosition = _iphone5Pos;
            }
            else
            {
                _panelPoint.localPosition = _iphonePos;
            }
        }

        public void ShowDetailPanel(GameObject go)
        {
            // Begin is called with a zero target and then overridden with from and to. The scale
            // is reset to zero so the grow from 0 to 1 always starts from an empty box, even when
            // clicked again.
            TweenScale tweenScale = TweenScale.Begin(_panelDetail, _tweenDuration, Vector3.zero);
            tweenScale.from = Vector3.zero;
            tweenScale.to = Vector3.one;
            _panelDetail.transform.localScale = Vector3.zero;
        }

        public void HideDetailPanel(GameObject go)
        {
            TweenScale tweenScale = TweenScale.Begin(_panelDetail, _tweenDuration, Vector3.zero);
            tweenScale.from = Vector3.one;
            tweenScale.to = Vector3.zero;
            _panelDetail.transform.localScale = Vector3.one;
        }

        public bool IsShowDetailPanel()
        {
            // Any nonzero scale counts as shown, so during a hide tween this stays true until the
            // scale reaches zero.
            return _panelDetail.transform.localScale != Vector3.zero;
        }

        public void Destroy()
        {
            UnityEngine.GameObject.Destroy(this.gameObject);
        }

        public override void DisableTouch()
        {
            // Only the show button's collider is toggled; the back button stays clickable.
            _buttonDetailShow.GetComponent<BoxCollider>().enabled = false;
        }

        public override void EnableTouch()
        {
            _buttonDetailShow.GetComponent<BoxCollider>().enabled = true;
        }
    }
}
