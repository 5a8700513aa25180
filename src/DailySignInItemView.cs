/*
 * Builds one tile of the daily sign-in grid from a DailySignInItem. The constructor clones the
 * tile prefab, writes the day caption and shows the bonus either as an equipment frame or as a
 * sprite icon. MonoDailySignInDialog creates these tiles, places them and marks claimed days
 * through UpdateToClaimed. Tapping a tile opens or closes a description popup parented under it;
 * before opening, any popup found by the DailySignInInfo tag is destroyed.
 */
namespace QuavaVan {
    using System;
    using System.Text.RegularExpressions;
    using UnityEngine;

    public class DailySignInItemView : SimpleRectButtonBase
    {
        private const int SIZE_X = 0x3e;
        private const int SIZE_Y = 0x3e;
        private const int DAY_TEXT = 0x2ad3;
        private GameObject _frame;
        private DailySignInItem _item;

        public DailySignInItemView(DailySignInItem item)
        {
            // Every later Find on _frame relies on the child names of this prefab: DayText, Icon
            // and GettedMark.
            this._frame = UnityEngine.Object.Instantiate(AssetBundleManager.Instance.Load("MenusV2/DailySignIn/DailySignInItemView")) as GameObject;
            // The frame is passed as both transforms, with the 0x3e by 0x3e size also held in
            // SIZE_X and SIZE_Y.
            base.CommonInit(this._frame.transform, this._frame.transform, 0x3e, 0x3e);
            this._item = item;
            Regex regex = new Regex("#1");
            string input = LocalizationGeneralLogicData.GetText(0x2ad3);
            // The "#1" placeholder in the localized text becomes the day number, so a text "Day
            // #1" with Day 3 reads "Day 3". A text without the placeholder is shown unchanged.
            if (regex.IsMatch(input))
            {
                input = regex.Replace(input, this._item.Day + string.Empty);
            }
            CommonMenuUIData.SetTextMesh(this._frame.transform.Find("DayText"), input, CommonMenuUIData.TITLE_SIZE, true);
            // With no bonus types, the icon is hidden by scaling it to zero rather than by
            // disabling it.
            if (this._item.BonusType.Length == 0)
            {
                this._frame.transform.Find("Icon").localScale = Vector3.zero;
            }
            else
            {
                if (this._item.BonusType.Length == 1)
                {
                    // A single bonus of type 4 is drawn as an EquipmentOnlyIconFrame built from
                    // BonusDetail[0], placed 24 units up at 0.88 scale. The return skips the
                    // sprite lookup below.
                    if (this._item.BonusType[0] == 4)
                    {
                        this._frame.transform.Find("Icon").localScale = Vector3.zero;
                        EquipmentOnlyIconFrame frame = new EquipmentOnlyIconFrame(null, this._item.BonusDetail[0]);
                        frame.GetTransform().parent = this._frame.transform;
                        frame.GetTransform().localPosition = new Vector3(0f, 24f, 0f);
                        frame.GetTransform().localScale = (Vector3) (Vector3.one * 0.88f);
                        frame.UpdateFrame();
                        return;
                    }
                }
                // The icon sprites come from the MonoSpriteContainer on the object tagged
                // DailySignInDialog. If no such object exists, the icon keeps its prefab sprite.
                if (GameObject.FindWithTag("DailySignInDialog") != null)
                {
                    // Several bonus types share index 9, and a single type uses its own value.
                    // BonusTypeTranslator then maps that index to a position in the sprite array.
                    int index = (this._item.BonusType.Length > 1) ? 9 : this._item.BonusType[0];
                    ((SpriteRenderer) this._frame.transform.Find("Icon").GetComponent(typeof(SpriteRenderer))).sprite = (GameObject.FindWithTag("DailySignInDialog").GetComponent(typeof(MonoSpriteContainer)) as MonoSpriteContainer).sprites[DailySignInGeneralLogicData.BonusTypeTranslator[index]];
                }
            }
        }

        public void Destroy()
        {
            UnityEngine.Object.Destroy(this._frame);
        }

        public Transform GetTransform()
        {
            return this._frame.transform;
        }

        public override void OnTap()
        {
            // A second tap on the same tile finds its own popup child and removes it, so taps
            // toggle the popup.
            if (this._frame.transform.Find("DailySignInInfo") != null)
            {
                UnityEngine.Object.Destroy(this._frame.transform.Find("DailySignInInfo").gameObject);
            }
            else
            {
                if (GameObject.FindWithTag("DailySignInInfo") != null)
                {
                    UnityEngine.Object.Destroy(GameObject.FindWithTag("DailySignInInfo"));
                }
                GameObject obj2 = UnityEngine.Object.Instantiate(AssetBundleManager.Instance.Load("MenusV2/DailySignIn/DailySignInInfo")) as GameObject;
                obj2.name = "DailySignInInfo";
                obj2.transform.parent = this._frame.transform;
                // Day % 5 picks the side. Remainders 0 to 2 put the popup 150 to the left and 3 or
                // 4 put it 150 to the right, so day 4 goes right and day 5 goes left.
                obj2.transform.localPosition = new Vector3((float) (((this._item.Day % 5) <= 2) ? -150 : 150), 100f, -0.02f);
                CommonMenuUIData.SetTextMesh(obj2.transform.Find("DespText"), this._item.Description, CommonMenuUIData.TITLE_SIZE, true);
            }
        }

        public override void OnPress()
        {
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().Play(0);
            }
        }

        public override void Update()
        {
            base.Update();
        }

        protected override void ShowInnerRect()
        {
        }

        protected override void UnshowInnerRect()
        {
        }

        public void UpdateToClaimed()
        {
            // The claimed state is shown by growing the GettedMark child to 1.5 scale; nothing
            // here shrinks it back.
            this._frame.transform.Find("GettedMark").localScale = Vector3.one * 1.5f;
        }
    }
}
