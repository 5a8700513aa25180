/*
 * A world-line picker with one button per world line, sprites that slide in and recommended-level
 * labels. Start shows the general foreground if it was hidden, labels each button by whether it is
 * the current line, and staggers the sprite tweens. Picking another line stores it in
 * nextWorldLine and opens a confirm dialog. Confirming runs StartSelectWorldLine, which closes the
 * picker and requests the new line; picking the current line just closes the picker.
 */
using UnityEngine;
namespace QuavaVan
{
    public class MonoSelectWorldLineManager : MonoBehaviour
    {
        private const int RECOMMEND_LEVEL_TEXT_ID = 10863;
        private const int CURRENT_WORLD_LINE_TEXT_ID = 10866;
        private const int CHANGING_WORLD_LINE_TEXT_ID = 10872;
        private const int ALERT_DIALOG_TITLE_TEXT_ID = 10470;
        private const int INSIDE_WORLD_CONTENT_TEXT_ID = 70033;
        private const int NEW_WORLD_CONTENT_TEXT_ID = 70036;
        public GameObject[] _buttonSelectWorldLineList;
        public GameObject[] _spriteWorldLineList;
        public UILabel[] _labelRecommendLevelList;
        public float _inDelayStep;
        private int nextWorldLine;
        private bool fgShowed;

        public void Start()
        {
            // fgShowed records that this picker turned the foreground on, so Destroy hides it only
            // in that case and leaves a foreground shown by another screen alone.
            if (GameObject.Find("GeneralFG").transform.localScale.x == 0f)
            {
                GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.GENERAL_FG_SCALE;
                fgShowed = true;
            }
            for (int i = 0; i < _buttonSelectWorldLineList.Length; i++)
            {
                GameObject _buttonSelectWorldLine = _buttonSelectWorldLineList[i];
                UIEventListener.Get(_buttonSelectWorldLine).onClick = SelectWorldLine;
                // The current world's button takes its label from the CURRENT_WORLD_LINE ids, the
                // others from the CHANGING_WORLD_LINE ids.
                if (InsideWorldGeneralLogic.GetCurrentWorldLine() == i + 1)
                {
                    _buttonSelectWorldLine.transform.Find("WorldLineLabel").GetComponent<UILabel>().text = LocalizationGeneralLogicData.GetContentById(CURRENT_WORLD_LINE_TEXT_ID + i);
                }
                else
                {
                    _buttonSelectWorldLine.transform.Find("WorldLineLabel").GetComponent<UILabel>().text = LocalizationGeneralLogicData.GetContentById(CHANGING_WORLD_LINE_TEXT_ID + i);
                }
            }
            for (int j = 0; j < _spriteWorldLineList.Length; j++)
            {
                GameObject _spriteWorldLine = _spriteWorldLineList[j];
                TweenPosition tweenPosition = TweenPosition.Begin(_spriteWorldLine, 1f, Vector3.zero);
                tweenPosition.to = _spriteWorldLine.transform.localPosition;
                // Each sprite starts 1200 units right of its scene position and slides back; with
                // _inDelayStep 0.1, sprite 2 starts after 0.2 + 2 × 0.1 = 0.4 seconds.
                tweenPosition.from = tweenPosition.to + new Vector3(1200f, 0f, 0f);
                tweenPosition.delay = 0.2f + j * _inDelayStep;
                _spriteWorldLine.transform.localPosition = tweenPosition.from;
            }
            for (int k = 0; k < _labelRecommendLevelList.Length; k++)
            {
                UILabel _labelRecommendLevel = _labelRecommendLevelList[k];
                _labelRecommendLevel.text = LocalizationGeneralLogicData.GetContentById(RECOMMEND_LEVEL_TEXT_ID + k);
            }
        }

        public void SelectWorldLine(GameObject go)
        {
            // The line number is the last character of the button's name, so names must end in a
            // single digit: a name ending in 3 gives 3, and a non-digit makes int.Parse throw.
            nextWorldLine = int.Parse(go.name.Substring(go.name.Length - 1));
            if (nextWorldLine != InsideWorldGeneralLogic.GetCurrentWorldLine())
            {
                string title = LocalizationGeneralLogicData.GetContentById(ALERT_DIALOG_TITLE_TEXT_ID);
                string content = LocalizationGeneralLogicData.GetContentById(InsideWorldGeneralLogic.GetCurrentWorldLine() != 0 ? NEW_WORLD_CONTENT_TEXT_ID + (nextWorldLine - 1) : INSIDE_WORLD_CONTENT_TEXT_ID + (nextWorldLine - 1));
                GameObject _changeWorldLineAlertDialog = NGUIToolsEX.LoadPrefabInstance("MenusV2/General/GeneralDoubleButtonDialogV3");
                _changeWorldLineAlertDialog.GetComponent<MonoGeneralDoubleButtonDialogV3>().Init(title, content, StartSelectWorldLine);
                _changeWorldLineAlertDialog.name = "SelectWorldLineAlertDialog";
            }
            else
            {
                Destroy();
            }
        }

        public void Update()
        {
        }

        public void Destroy()
        {
            if (fgShowed)
            {
                GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;
            }
            UnityEngine.GameObject.Destroy(this.gameObject);
        }

        /// <summary>
        /// Closes the picker, then sends the world-line request only if the stored line still
        /// differs from the current one when the dialog is confirmed.
        /// </summary>
        public void StartSelectWorldLine()
        {
            Destroy();
            if (nextWorldLine != InsideWorldGeneralLogic.GetCurrentWorldLine())
            {
                RequestStatusManager.ReqInsideWorldId(nextWorldLine);
            }
        }
    }
}
