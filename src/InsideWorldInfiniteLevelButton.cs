/*
 * Builds and drives the map button for the infinite inside-world level. The constructor
 * instantiates the frame, flag and star prefabs under the given parent and loads meta data for the
 * largest level number. UpdateInfo and iconTextValue draw the reward icon and the numbered title
 * from that meta data. The overridden updateInfo first plays the failed or success animation
 * chosen by __state, then reads the meta data flags that set __state for a later call. Clicks
 * reach the supplied callback only once the animator rests in its Stay state, and destroySelf
 * removes the frame and the stars.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

namespace QuavaVan
{
    public class InsideWorldInfiniteLevelButton : SpecialLevelButtonBase
    {
        /// <summary>
        /// Icon size handed to updateIcon together with the MapLevelButton transform.
        /// </summary>
        protected const int kIconWidth = 120;

        protected const int kIconHeight = 120;

        /// <summary>
        /// Values of __state. updateInfo plays the matching animation and then returns to
        /// STATE_NORMAL, except while the failed dialog is being shown.
        /// </summary>
        public const int STATE_NORMAL = 0;

        public const int STATE_FAILED = 1;

        public const int STATE_SUCCESS = 2;

        /// <summary>
        /// Start speed of the star particles on a failed result; a success plays them at the
        /// negated speed, -4000.
        /// </summary>
        public const float PARTICLE_STAR_NORMAL_SPEED = 4000f;

        protected GameObject __mapIconFrame;

        protected OnClickInsideWorldInfiniteLevelButton __onClickInsideWorldInfiniteLevelButton;

        protected LevelMetaDataV2 __levelMetaDataV2;

        /// <summary>
        /// Set to FAILED or SUCCESS at the end of updateInfo, so the switch only acts on it during
        /// the following updateInfo call.
        /// </summary>
        protected int __state;

        protected Animator __animator;

        protected GameObject __particleStarsObj;

        /// <summary>
        /// Once true, a later failed refresh takes the animation branch instead of opening the
        /// dialog again.
        /// </summary>
        protected bool __hadPopUpDialog;

        public InsideWorldInfiniteLevelButton(Transform parent, OnClickInsideWorldInfiniteLevelButton onClickButton)
        {
            __onClickInsideWorldInfiniteLevelButton = onClickButton;
            __mapIconFrame = (GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAssetV2("MenusV2/Map/InsideWorldInfiniteLevelButton"));

            GameObject redFlag = (GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAssetV2("MenusV2/Map/MapLevelButton"));
            // Instantiate adds a (Clone) suffix, so the name is reset to match every
            // "MapLevelButton/..." Find path in this class.
            redFlag.name = "MapLevelButton";
            redFlag.transform.parent = __mapIconFrame.transform;
            redFlag.transform.localPosition = Vector3.zero;

            __mapIconFrame.transform.parent = parent;
            __mapIconFrame.transform.setLocalPositionX(195);
            __mapIconFrame.transform.setLocalPositionY(44);
            __mapIconFrame.transform.setLocalPositionZ(-1.5f);
            updateIcon(__mapIconFrame.transform.Find("MapLevelButton"), __mapIconFrame.transform.Find("MapLevelButton"), kIconWidth, kIconHeight);

            // Only the plain MapFrameworks frame stays visible; the numbered variants are hidden
            // by scaling them to zero.
            __mapIconFrame.transform.Find("MapLevelButton/MapFrameworks").localScale = Vector3.one;
            __mapIconFrame.transform.Find("MapLevelButton/MapFrameworks1").localScale = Vector3.zero;
            __mapIconFrame.transform.Find("MapLevelButton/MapFrameworks2").localScale = Vector3.zero;
            __mapIconFrame.transform.Find("MapLevelButton/MapFrameworks3").localScale = Vector3.zero;
            __mapIconFrame.transform.Find("MapLevelButton/MapFrameworks4").localScale = Vector3.zero;
            __mapIconFrame.transform.Find("MapLevelButton/MapFrameworks5").localScale = Vector3.zero;

            __mapIconFrame.GetComponent<MonoInsideWorldInfiniteButtonScript>().Init(this);

            __animator = __mapIconFrame.GetComponent<Animator>();

            __state = STATE_NORMAL;

            // With no level number above zero, __levelMetaDataV2 stays null and no icon or title
            // is drawn yet.
            int currentMaxLevelNo = InsideWorldGeneralLogic.GetLargestLevelNo();
            if (currentMaxLevelNo > 0) {
                __levelMetaDataV2 = MapGeneralLogicV2.GetLevelMetaData((short)currentMaxLevelNo);
                UpdateInfo();
            }

            __particleStarsObj = (GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAssetV2("Effect/PureParticle/InsideWorldInfiniteStars"));
            // The stars hang under the outer parent rather than the frame, which is why
            // destroySelf destroys them on their own.
            __particleStarsObj.transform.parent = parent;
            __particleStarsObj.transform.localPosition = Vector3.zero;
            __particleStarsObj.transform.setLocalPositionZ(-0.15f);
        }

        /* update map icon current level */
        public void UpdateMapIconCurrentLevel()
        {
            // Same load as in the constructor, for a refresh after the largest level number
            // changes; a result of zero or less keeps the previous meta data.
            int insideWorldInfiniteStageDefeatedCounter = InsideWorldGeneralLogic.GetLargestLevelNo();

            if (insideWorldInfiniteStageDefeatedCounter > 0) {
                __levelMetaDataV2 = MapGeneralLogicV2.GetLevelMetaData((short)insideWorldInfiniteStageDefeatedCounter);
                UpdateInfo();
            }
        }

        /// <summary>
        /// Picks the number to show. In the normal state it is local progress plus one, so progress
        /// 3 shows 4. After a result it is the local progress, or the win count when progress is
        /// below 1: progress 0 with 7 wins shows 7.
        /// </summary>
        public void UpdateInfo()
        {
            int tempDefeatedCounter = __levelMetaDataV2.GetLocalProgress(0);

            if (__state == STATE_NORMAL)
                tempDefeatedCounter += 1;
            else {
                if (tempDefeatedCounter < 1) {
                    tempDefeatedCounter = __levelMetaDataV2.GetWinCount(0);
                }
            }

            MapGeneralLogicV2.setLevelMapIconListImg(InsideWorldGeneralLogic.GetInsideWorldRewardIcon(tempDefeatedCounter), __mapIconFrame.transform.Find("MapLevelButton/MapIcons"), false);
            iconTextValue(tempDefeatedCounter);
        }

        /// <summary>
        /// Shows a random reward icon and blanks the title. Unity's integer Random.Range excludes
        /// the upper bound, so progress 5 picks 0 to 4, and progress 0 gives 0.
        /// </summary>
        public void showTempMaxMapText() {
            int localProgress = __levelMetaDataV2.GetLocalProgress(0);
            localProgress = UnityEngine.Random.Range(0, localProgress);

            MapGeneralLogicV2.setLevelMapIconListImg(InsideWorldGeneralLogic.GetInsideWorldRewardIcon(localProgress), __mapIconFrame.transform.Find("MapLevelButton/MapIcons"), false);
            iconTextValue(0);
        }

        /// <summary>
        /// Writes the title text for value; with no meta data loaded it does nothing.
        /// </summary>
        private void iconTextValue(int value)
        {
            if (__levelMetaDataV2 == null)
                return;

            // Values of zero or below blank both text nodes instead of showing a number.
            if (value < 1) {
                CommonMenuUIData.CommonMenuUIDataSetV3(__mapIconFrame.transform.Find("MapLevelButton/TitleText"), string.Empty, CommonMenuUIData.nameV2, true);
                CommonMenuUIData.CommonMenuUIDataSetV3(__mapIconFrame.transform.Find("MapLevelButton/TitleTextBk"), string.Empty, CommonMenuUIData.normal, true);
                return;
            }

            // Only the last space-separated word of the localized title is kept. If that word
            // holds "#1", the value takes its place, so with value 4 "...#1" becomes "...4".
            string[] titleText = LocalizationGeneralLogicData.GetContentsData(LocalizationGeneralLogicData.wve(__levelMetaDataV2.aqgk())).Split(' ');
            string lastTitleText = titleText[titleText.Length -1];
            Regex regex = new Regex("#1");
            if (regex.IsMatch(lastTitleText)) {
                lastTitleText = regex.Replace(lastTitleText, string.Empty + value);
            }

            // Both nodes get the same string: the front text in the nameV2 style and the backing
            // text in the normal style.
            CommonMenuUIData.CommonMenuUIDataSetV3(__mapIconFrame.transform.Find("MapLevelButton/TitleText"), lastTitleText, CommonMenuUIData.nameV2, true);
            CommonMenuUIData.CommonMenuUIDataSetV3(__mapIconFrame.transform.Find("MapLevelButton/TitleTextBk"), lastTitleText, CommonMenuUIData.normal, true);
        }

        /// <summary>
        /// Runs on each refresh. It plays what the previous call left in __state, then checks the
        /// meta data flags. Because the flags are read after the switch, their effect shows one
        /// call later.
        /// </summary>
        public override void updateInfo()
        {
            base.updateInfo();

            // While the level end page exists, state handling is skipped and __state is kept for a
            // later call.
            if ((bool)GameObject.FindWithTag("LevelEndPageManager")) {
                return;
            }

            // The animator falls back to state 0 unless a branch below sets 1 or 2.
            __animator.SetInteger("State", 0);
            switch (__state) {
                case STATE_NORMAL:
                    break;
                case STATE_FAILED:
                {
                    // The dialog opens only if none is already open, the level has no local
                    // progress and it has not opened before. In that case __state stays FAILED, so
                    // a later call plays the failed animation.
                    if (null == GameObject.Find("InfiniteLevelFailedDialog") && __levelMetaDataV2.GetLocalProgress(0) < 1 && !__hadPopUpDialog) {
                        ((GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAssetV2("MenusV2/Map/InfiniteStage/InfiniteLevelFailedDialog"))).name = "InfiniteLevelFailedDialog";
                        // Found by name, which matches because the instance was just renamed.
                        GameObject.Find("InfiniteLevelFailedDialog").GetComponent<MonoInfiniteLevelFailedDialog>().Init((int)InsideWorldGeneralLogic.GetLastPlayInfiniteLevelNo(), null);

                        __hadPopUpDialog = true;
                    } else {
                        __animator.SetInteger("State", 1);
                        if ((bool)GameObject.FindWithTag("MainMenuTab"))
                        {
                            GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayTab(15);
                        }

                        if (__particleStarsObj != null) {
                            // Positive speed for a failed result; the success branch uses the
                            // negated value.
                            __particleStarsObj.particleSystem.startSpeed = PARTICLE_STAR_NORMAL_SPEED;
                            __particleStarsObj.particleSystem.Play();
                        }   

                        __state = STATE_NORMAL;
                    }
                    break;
                }
                case STATE_SUCCESS:
                {
                    __animator.SetInteger("State", 2);
                    if((bool)GameObject.FindWithTag("MainMenuTab")) {
                         GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayTab(15);
                    }
                    if(null != __particleStarsObj) {
                        // Negated PARTICLE_STAR_NORMAL_SPEED, so the stars run the opposite way
                        // from the failed case.
                        __particleStarsObj.particleSystem.startSpeed = -4000;
                        __particleStarsObj.particleSystem.Play();
                    }

                    __state = STATE_NORMAL;
                    break;
                }
            }
            // When aqgo() is true, zhh(false) is called and the button moves to STATE_FAILED.
            // UpdateInfo redraws right away with the non-normal numbering, while the animation
            // waits for the next call.
            if (__levelMetaDataV2.aqgo()) {
                __levelMetaDataV2.zhh(false);

                __state = STATE_FAILED;
                UpdateInfo();
            }

            // When aqgq() is true, zhi(false) is called and STATE_SUCCESS is queued. No redraw
            // happens here, unlike the failed path.
            if (__levelMetaDataV2.aqgq()) {
                __levelMetaDataV2.zhi(false);

                __state = STATE_SUCCESS;
            }
        }

        public override void oriButtonCall()
        {
            // Clicks are ignored while layer 0 is in any state other than BaseLayer.Stay, for
            // example during the failed or success animation.
            if (__animator.GetCurrentAnimatorStateInfo(0).nameHash != Animator.StringToHash("BaseLayer.Stay")) {
                return;
            }
            if (__onClickInsideWorldInfiniteLevelButton != null) {
                // The callback receives the current meta data, which is still null if no level
                // number above zero has been loaded.
                __onClickInsideWorldInfiniteLevelButton(__levelMetaDataV2);
            }
        }

        public override void if_mouse_over()
        {
            // The hover sound plays only for a button that has a click callback.
            if (__onClickInsideWorldInfiniteLevelButton != null) {
                if((bool)GameObject.FindWithTag("MainMenuTab")) {
                    GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayTab(0);
                }
            }
        }

        public override void destroySelf()
        {
            // The bool cast uses Unity's object check, so a frame that was already destroyed is
            // skipped.
            if ((bool)__mapIconFrame)
            {
                UnityEngine.Object.Destroy(__mapIconFrame);
            }

            if (null != __particleStarsObj) {
                UnityEngine.Object.Destroy(__particleStarsObj);
            }
        }

        /// <summary>
        /// The frame needs no extra work on add or clear, so both hooks are left empty.
        /// </summary>
        protected override void oriFrameAdd()
        {
        }

        protected override void oriFrameClear()
        {
        }

    }
}
