/*
 * Builds one scrollable member row from a prefab and fills it from a MemberItem: name, level, a
 * leader or elder mark, and two contribution texts that crossfade in turn. A progress text stays
 * hidden until EnableUpdateWeeklyContribution shows it in place of the contribution texts. The
 * constructor passes the prefab root to SimpleRectButtonBase, so taps come back through OnTap and
 * OnPress. Update and UpdateProgressSwap are separate per-frame calls, and Update does not drive
 * the crossfade. LoadIcon and LoadVIPMark are optional steps after construction, and Destroy
 * removes the instantiated prefab.
 */
using System.Text.RegularExpressions;
using UnityEngine;

namespace QuavaVan
{
    public class MemberFrame : SimpleRectButtonBase, IVerticalScrollerFrame
    {
        private const int INDEX_WEEK_CONTRIBUTION = 10474;
        private const int INDEX_TOTAL_CONTRIBUTION = 10475;
        private const int INDEX_LEVEL = 10024;
        private const int INDEX_LEADER = 10476;
        private const int INDEX_ELDER = 10477;
        private const int INDEX_PROGRESS = 10769;
        private const int ITEM_WIDTH = 375;
        private const int ITEM_HEIGHT = 120;
        private const int ITEM_CONTENT_HEIGHT = 135;
        /// <summary>
        /// Crossfade timing: both texts hold still until 2.5 seconds have passed, fade during the
        /// last half second, and swap roles once the timer passes 3 seconds.
        /// </summary>
        private const float PROGRESS_SWAP_INTERVAL = 2.5f;
        private const float PROGRESS_SWAP_END = 3f;
        
        private GameObject _memberFrameObject;
        private OnClickMemberFrame _clickCallback;
        private MemberItem _memberInfo;

        /// <summary>
        /// Seconds into the current crossfade cycle. It is reset to 0 whenever the two text
        /// references swap.
        /// </summary>
        private float _elapsedSwapTime;
        /// <summary>
        /// The contribution text that is currently visible and fades out next. It starts as the
        /// weekly text, which the constructor sets to alpha 1, and stays null when no MemberItem is
        /// given.
        /// </summary>
        private Transform _currentSwapTextObject;
        /// <summary>
        /// The text that fades in next. It starts as the total text at alpha 0, and it also stays
        /// null without a MemberItem.
        /// </summary>
        private Transform _targetSwapTextObject;

        // Constructor
        public MemberFrame(OnClickMemberFrame onClickCallback, MemberItem memberInfo)
        {
            this._clickCallback = onClickCallback;
            this._memberInfo = memberInfo;

            _memberFrameObject = (GameObject)GameObject.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Community/MemberFrameButton") as GameObject);
            // All four optional elements start at scale zero. A row without member data, or with a
            // title other than 1 or 2, therefore shows none of them.
            _memberFrameObject.transform.Find("NewMark").localScale = Vector3.zero;
            _memberFrameObject.transform.Find("LeaderMark").localScale = Vector3.zero;
            _memberFrameObject.transform.Find("ElderMark").localScale = Vector3.zero;
            _memberFrameObject.transform.Find("TotalProgressText").localScale = Vector3.zero;

            // The mark labels are filled even without member data. They stay invisible until a
            // title scales their parent mark up.
            CommonMenuUIData.LoadTextMesh(_memberFrameObject.transform.Find("LeaderMark/LeaderText"), INDEX_LEADER, CommonMenuUIData.PURPLE_1, true);
            CommonMenuUIData.LoadTextMesh(_memberFrameObject.transform.Find("ElderMark/ElderText"), INDEX_ELDER, CommonMenuUIData.PURPLE_1, true);

            if (_memberInfo != null)
            {
                // "#1" marks where the number goes in the localized contribution strings. Replace
                // swaps every occurrence, and a string without the placeholder is shown as loaded.
                Regex matchOne = new Regex("#1");

                CommonMenuUIData.LoadTextMesh(_memberFrameObject.transform.Find("NameText"), _memberInfo.GetName(), CommonMenuUIData.PURPLE_2, true);
                // The level text is the localized prefix joined directly to the number, with no
                // separator added.
                CommonMenuUIData.LoadTextMesh(_memberFrameObject.transform.Find("LevelText"), LocalizationGeneralLogicData.GetValueWithIndex(INDEX_LEVEL) + _memberInfo.GetLevel(), CommonMenuUIData.PURPLE_2, true);

                // Set title if leader / elder.
                if (_memberInfo.GetTitle() == 1)
                {
                    _memberFrameObject.transform.Find("LeaderMark").localScale = Vector3.one;
                }
                else if (_memberInfo.GetTitle() == 2)
                {
                    _memberFrameObject.transform.Find("ElderMark").localScale = Vector3.one;
                }

                string thisWeekContributionStr = LocalizationGeneralLogicData.GetValueWithIndex(INDEX_WEEK_CONTRIBUTION);
                if (matchOne.IsMatch(thisWeekContributionStr))
                {
                    thisWeekContributionStr = matchOne.Replace(thisWeekContributionStr, _memberInfo.GetWeekContribution() + string.Empty);
                }
                CommonMenuUIData.LoadTextMesh(_memberFrameObject.transform.Find("WeekContributionText"), thisWeekContributionStr, CommonMenuUIData.PURPLE_3, true);
                // The weekly text starts fully opaque here and the total text fully transparent
                // below. This matches the current and target roles assigned at the end of this
                // block.
                TransformExtension.SetMaterialAlpha(_memberFrameObject.transform.Find("WeekContributionText").renderer.material, 1f);

                string totalContributionStr = LocalizationGeneralLogicData.GetValueWithIndex(INDEX_TOTAL_CONTRIBUTION);
                if (matchOne.IsMatch(totalContributionStr))
                {
                    totalContributionStr = matchOne.Replace(totalContributionStr, _memberInfo.GetTotalContribution() + string.Empty);
                }
                CommonMenuUIData.LoadTextMesh(_memberFrameObject.transform.Find("TotalContributionText"), totalContributionStr, CommonMenuUIData.PURPLE_2, true);
                TransformExtension.SetMaterialAlpha(_memberFrameObject.transform.Find("TotalContributionText").renderer.material, 0f);

                // The cycle starts at 0, so the first fade begins 2.5 seconds of
                // UpdateProgressSwap calls after construction.
                this._elapsedSwapTime = 0f;
                this._currentSwapTextObject = _memberFrameObject.transform.Find("WeekContributionText");
                this._targetSwapTextObject = _memberFrameObject.transform.Find("TotalContributionText");

                // This text stays at the zero scale set above. Only EnableUpdateWeeklyContribution
                // reveals it.
                string name = LocalizationGeneralLogicData.GetValueWithIndex(INDEX_PROGRESS) + " : " + _memberInfo.GetProgress();
                CommonMenuUIData.LoadTextMesh(_memberFrameObject.transform.Find("TotalProgressText"), name, CommonMenuUIData.PURPLE_2, true);
            }
            // The base gets the prefab root as both transforms and a 375 by 120 size. The row
            // pitch reported by GetHeight is 135, which is taller than this.
            base.CommonInit(_memberFrameObject.transform, _memberFrameObject.transform, ITEM_WIDTH, ITEM_HEIGHT);
        }

        /// <summary>
        /// Icons are numbered from 1 across sheets of COSTUME_ICON_ROW entries. An index on the
        /// first sheet keeps the prefab's material. A higher index switches the material to sheet
        /// pos and is renumbered within that sheet. For example, index COSTUME_ICON_ROW + 1 gives
        /// pos 1, loads "AllFriendIcons1" and becomes index 1.
        /// </summary>
        public void LoadIcon(int iconIndex)
        {
            int pos = (iconIndex - 1) / CostumeGeneralLogicV2.COSTUME_ICON_ROW;
            if(pos > 0)
            {
                // The sheet cache lives on FriendFrame and is shared by every frame that uses it,
                // so each extra sheet is loaded only once.
                if(!FriendFrame.AllFriendIconsAdditional.ContainsKey(pos))
                {
                    FriendFrame.AllFriendIconsAdditional.Add(
                        pos,
                        AssetBundleManager.GetInstance().LoadAsset(
                            "MenusV2/Friend/AllFriendIConsAdditional/AllFriendIcons" + pos
                            ) as Material
                        );
                }
                _memberFrameObject.transform.Find("Icon").renderer.material = FriendFrame.AllFriendIconsAdditional[pos];
                iconIndex -= pos * CostumeGeneralLogicV2.COSTUME_ICON_ROW;
            }
            // The texture size is read after any material swap, so the UVs are computed against
            // the sheet that is actually shown.
            int textureWidth = _memberFrameObject.transform.Find("Icon").renderer.material.mainTexture.width;
            int textureHeight = _memberFrameObject.transform.Find("Icon").renderer.material.mainTexture.height;

            ((MeshFilter)_memberFrameObject.transform.Find("Icon").GetComponent<MeshFilter>()).mesh.uv = FriendGeneralLogicDataV2.GetUVFromLookupList(iconIndex, textureWidth, textureHeight);
        }

        /// <summary>
        /// levelGroup 0 hides the mark. Any other value selects that group's emblem cell from the
        /// mark's own texture and scales the mark up.
        /// </summary>
        public void LoadVIPMark(int levelGroup)
        {
            Transform vipMarkObj = _memberFrameObject.transform.Find("VIPMark");
            
            if (levelGroup == 0)
            {
                vipMarkObj.localScale = Vector3.zero;
            }
            else
            {
                int textureWidth = ((MeshRenderer)vipMarkObj.renderer).material.mainTexture.width;
                int textureHeight = ((MeshRenderer)vipMarkObj.renderer).material.mainTexture.height;

                ((MeshFilter)vipMarkObj.GetComponent<MeshFilter>()).mesh.uv = EmblemGeneralLogicData.GetVIPLevelEmblemUV(levelGroup, textureWidth, textureHeight);
                vipMarkObj.localScale = Vector3.one;
            }
        }

        /// <summary>
        /// Passes the stored MemberItem to the callback. It is null if the frame was built without
        /// one.
        /// </summary>
        public override void OnTap()
        {
            if (this._clickCallback != null)
            {
                this._clickCallback(this._memberInfo);
            }
        }

        /// <summary>
        /// Press feedback: UI sound 0 plays only when a tap callback exists and an object tagged
        /// MainMenuTab is present to supply the audio manager.
        /// </summary>
        public override void OnPress()
        {
            if (this._clickCallback != null)
            {
                if (GameObject.FindWithTag("MainMenuTab"))
                {
                    GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayUISound(0);
                }
            }
        }

        /// <summary>
        /// New-mark visibility is read from the member on every call, so a change to IsNew shows
        /// without rebuilding the row. This needs a non-null MemberItem.
        /// </summary>
        public override void Update()
        {
            base.Update();
            if (_memberInfo.IsNew())
            {
                _memberFrameObject.transform.Find("NewMark").localScale = Vector3.one;
            }
            else
            {
                _memberFrameObject.transform.Find("NewMark").localScale = Vector3.zero;
            }
        }

        public void UpdateProgressSwap()
        {
            this._elapsedSwapTime += Time.deltaTime;

            // Once the timer passes 3 seconds, the text that just faded in becomes current and the
            // timer restarts. The next fade therefore runs the other way.
            if (this._elapsedSwapTime > PROGRESS_SWAP_END)
            {
                // Swap member texts
                Transform tempTransformPtr = this._targetSwapTextObject;
                this._targetSwapTextObject = this._currentSwapTextObject;
                this._currentSwapTextObject = tempTransformPtr;
                this._elapsedSwapTime = 0f;
            }
            else if (this._elapsedSwapTime > PROGRESS_SWAP_INTERVAL)
            {
                // Example: at 2.6 seconds progressRatio is 0.2. The current text's alpha is then
                // 0.6 and the target's stays at 0. The current text reaches 0 at 2.75 seconds, and
                // only after that does the target rise toward 1.
                float progressRatio = (this._elapsedSwapTime - PROGRESS_SWAP_INTERVAL) / (PROGRESS_SWAP_END - PROGRESS_SWAP_INTERVAL);

                // Both references are null when no MemberItem was given. In that case the timer
                // still runs but nothing fades.
                if (this._currentSwapTextObject != null)
                {
                    TransformExtension.SetMaterialAlpha(this._currentSwapTextObject.renderer.material, Mathf.Lerp(1, 0, Mathf.Clamp01(2f * progressRatio)));
                }

                if (this._targetSwapTextObject != null)
                {
                    TransformExtension.SetMaterialAlpha(this._targetSwapTextObject.renderer.material, Mathf.Lerp(0, 1, Mathf.Clamp01(2f * (progressRatio - 0.5f))));
                }
            }
        }

        public void Destroy()
        {
            Object.Destroy(_memberFrameObject);
        }

        #region IVerticalScrollerFrame

        public Transform GetTransform()
        {
            return _memberFrameObject.transform;
        }

        /// <summary>
        /// The row pitch the scroller uses when stacking frames.
        /// </summary>
        public virtual int GetHeight()
        {
            return ITEM_CONTENT_HEIGHT;
        }

        /// <summary>
        /// The member uid as text. It also answers IVerticalScrollerFrame.GetName and needs a
        /// non-null MemberItem.
        /// </summary>
        public virtual string GetCompareStr()
        {
            return string.Empty + this._memberInfo.GetMemberUid();
        }

        /// <summary>
        /// Rows show no inner-rect highlight, because both base hooks are empty.
        /// </summary>
        protected override void ShowInnerRect()
        {

        }

        protected override void UnshowInnerRect()
        {

        }

        #endregion

        /// <summary>
        /// Switches the row to its progress view. Both contribution texts are scaled to zero and
        /// the progress text is scaled to 5.7 on every axis. UpdateProgressSwap would still change
        /// alphas on the hidden texts if it keeps being called.
        /// </summary>
        public void EnableUpdateWeeklyContribution()
        {
            _memberFrameObject.transform.Find("WeekContributionText").localScale = Vector3.zero;
            _memberFrameObject.transform.Find("TotalContributionText").localScale = Vector3.zero;
            _memberFrameObject.transform.Find("TotalProgressText").localScale = new Vector3(5.7f, 5.7f, 5.7f);
        }

        // The row's calls under the names the community pages use.
        public void SetCommunityProgressFrame() { EnableUpdateWeeklyContribution(); }
        public void Dispose() { Destroy(); }

        /// <summary>
        /// Replaces only the NameText contents with the given string, using the same colour as the
        /// constructor.
        /// </summary>
        public void SetFont(string name)
        {
            CommonMenuUIData.LoadTextMesh(_memberFrameObject.transform.Find("NameText"), name, CommonMenuUIData.PURPLE_2, true);
        }

        /// <summary>
        /// Rebuilds the level text the same way as the constructor: the localized prefix followed
        /// by the number.
        /// </summary>
        public void SetLevel(int level)
        {
            CommonMenuUIData.LoadTextMesh(_memberFrameObject.transform.Find("LevelText"), LocalizationGeneralLogicData.GetValueWithIndex(INDEX_LEVEL) + level, CommonMenuUIData.PURPLE_2, true);
        }

        // The scroller's frame contract, answered by this frame's own name, root and height.
        string IVerticalScrollerFrame.GetName() { return GetCompareStr(); }
        int IVerticalScrollerFrame.GetItemHeight() { return GetHeight(); }
    }
}
