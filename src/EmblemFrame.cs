/*
 * Builds one row of an emblem selection list. Each row is a prefab showing the player's name,
 * level and costume icon, plus an emblem mark and title for a given emblem hash. A value of 0
 * turns the row into a remove entry with the mark hidden. On tap, the row passes its value to the
 * OnClickEmblemFrame callback. Through IVerticalScrollerFrame it gives the scroller its value as
 * its name, its root transform and a fixed height. Update keeps the new mark in step with the
 * emblem's CheckEmblemIsNew on every frame.
 */
namespace QuavaVan {
    using System;
    using UnityEngine;

    public class EmblemFrame : SimpleRectButtonBase, IVerticalScrollerFrame
    {
        private GameObject _frame;
        private OnClickEmblemFrame _onClick;
        private int _value;
        /// <summary>
        /// This is looked up once in the constructor from the value. It stays null when no emblem
        /// matches, and a null item keeps the new mark hidden in both the constructor and Update.
        /// </summary>
        private EmblemItem item;
        private const int LEVEL_TEXT = 0x2728;
        private const int REMOVE_TEXT = 0x2733;
        private const int SELECTED_TEXT = 0x2a83;
        private const int SIZE_X = 0x177;
        private const int SIZE_Y = 120;
        private const int FRAME_SIZE_Y = 0x87;

        public EmblemFrame(OnClickEmblemFrame onClickAction, int _value, int Lv) : base()
        {
            this._onClick = onClickAction;
            this._value = _value;
            this.item = EmblemGeneralLogic.GetEmblemItemByHash(this._value);
            this._frame = UnityEngine.Object.Instantiate(AssetBundleManager.Instance.Load("MenusV2/Emblem/EmblemFrameButton") as GameObject) as GameObject;
            // The hit size is 0x177 by 120, which is shorter than the 0x87 row height that
            // GetValue reports to the scroller.
            base.CommonInit(this._frame.transform, this._frame.transform, 0x177, SIZE_Y);
            // The costume icon is picked from the value returned by PlayerGeneralLogicV2.aacl().
            this.AdjustFriendIcon(PlayerGeneralLogicV2.aacl());
            string s = PlayerGeneralLogicV2.DisplayName;
            string text = LocalizationGeneralLogicData.GetText(0x2728) + PlayerGeneralLogicV2.GetCurrentPlayerLev().ToString();
            string str3 = string.Empty;
            string str4 = string.Empty;
            string str5 = string.Empty;
            if (_value == 0)
            {
                // Value 0 means no emblem: the mark shrinks to zero, the title stays empty and
                // only the remove text is filled.
                this._frame.transform.Find("EmblemMark").localScale = Vector3.zero;
                str3 = string.Empty;
                str4 = LocalizationGeneralLogicData.GetText(0x2733);
            }
            else
            {
                // This local shadows the item field. When no emblem matches the hash, a fresh
                // EmblemItem built from the value is used so the icon and title calls still have
                // an object.
                EmblemItem item = EmblemGeneralLogic.GetEmblemItemByHash(_value);
                item = (item != null) ? item : new EmblemItem(_value);
                this._frame.transform.Find("EmblemMark").localScale = Vector3.one;
                // Lv selects the level-dependent icon index and title of the emblem.
                this.AdjustEmblemIcon(item.GetEmblemIconIndex(Lv));
                str3 = item.GetEmblemTitle(Lv);
                str4 = string.Empty;
            }
            CommonMenuUIData.SetTextMesh(this._frame.transform.Find("NameText"), s, CommonMenuUIData.TITLE_SIZE, true);
            CommonMenuUIData.SetTextMesh(this._frame.transform.Find("LevelText"), text, CommonMenuUIData.TITLE_SIZE, false);
            CommonMenuUIData.SetTextMesh(this._frame.transform.Find("TitleText"), str3, CommonMenuUIData.TITLE_SIZE, true);
            CommonMenuUIData.SetTextMesh(this._frame.transform.Find("RemoveText"), str4, CommonMenuUIData.SUB_SIZE, true);
            // SelectedText starts empty; AdjustSelectedText fills it later through EquippedEmblem.
            CommonMenuUIData.SetTextMesh(this._frame.transform.Find("SelectedText"), str5, CommonMenuUIData.SUB_SIZE, true);
            if ((this.item == null) || !this.item.CheckEmblemIsNew())
            {
                this._frame.transform.Find("NewMark").localScale = Vector3.zero;
            }
        }

        public void AdjustFriendIcon(int hash)
        {
            // Icons are split across materials of PIC_NUM_PER_MAT pictures each. If that count
            // were 16, hash 20 gives key (19 / 16) = 1, loads AllFriendIcons1 and leaves hash 20 −
            // 16 = 4 inside that texture. Key 0 keeps the prefab's own material.
            int key = (hash - 1) / CostumeGeneralLogicV2.PIC_NUM_PER_MAT;
            if (key > 0)
            {
                if (!FriendFrame.AllFriendIcons.ContainsKey(key))
                {
                    // The loaded material is cached in the shared FriendFrame.AllFriendIcons
                    // dictionary, so each key is loaded once and reused by later frames.
                    FriendFrame.AllFriendIcons.Add(key, AssetBundleManager.Instance.Load("MenusV2/Friend/AllFriendIConsAdditional/AllFriendIcons" + key) as Material);
                }
                this._frame.transform.Find("Icon").renderer.material = FriendFrame.AllFriendIcons[key];
                hash -= key * CostumeGeneralLogicV2.PIC_NUM_PER_MAT;
            }
            // Width and height are read after any material swap, so the UVs match the texture that
            // is actually shown.
            int width = this._frame.transform.Find("Icon").renderer.material.mainTexture.width;
            int height = this._frame.transform.Find("Icon").renderer.material.mainTexture.height;
            this._frame.transform.Find("Icon").GetComponent<MeshFilter>().mesh.uv = FriendGeneralLogicDataV2.GetUVForCostumeIcon(hash, width, height);
        }

        public void AdjustEmblemIcon(int hash)
        {
            int width = this._frame.transform.Find("EmblemMark").renderer.material.mainTexture.width;
            int height = this._frame.transform.Find("EmblemMark").renderer.material.mainTexture.height;
            // MeshFilter.mesh gives this object its own mesh instance in Unity, so the UV change
            // affects only this row.
            this._frame.transform.Find("EmblemMark").GetComponent<MeshFilter>().mesh.uv = EmblemGeneralLogicData.GetUVForEmblemIcon(hash, width, height);
        }

        public void AdjustSelectedText()
        {
            CommonMenuUIData.SetTextMesh(this._frame.transform.Find("SelectedText"), 0x2a83, CommonMenuUIData.SUB_SIZE, true, new object[0]);
        }

        public void Destory()
        {
            UnityEngine.Object.Destroy(this._frame);
        }

        public Transform GetTrans()
        {
            return this._frame.transform;
        }

        /// <summary>
        /// This returns the constant row height 0x87, not the emblem value; the scroller reads it
        /// through GetItemHeight.
        /// </summary>
        public int GetValue()
        {
            return 0x87;
        }

        public string GetValueToString()
        {
            // The value as text is the row's name in the scroller, so value 1234 gives "1234".
            return (string.Empty + this._value);
        }

        public override void OnTap()
        {
            // Without a callback a tap does nothing, and OnPress also plays no sound.
            if (this._onClick != null)
            {
                this._onClick(this._value);
            }
        }

        public override void OnPress()
        {
            if (this._onClick != null)
            {
                if (GameObject.FindWithTag("MainMenuTab"))
                {
                    GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().Play(0);
                }
            }
        }

        public override void Update()
        {
            base.Update();
            // This check runs on every frame, so the mark vanishes as soon as CheckEmblemIsNew
            // turns false and shows again if it turns true.
            if ((this.item == null) || !this.item.CheckEmblemIsNew())
            {
                this._frame.transform.Find("NewMark").localScale = Vector3.zero;
            }
            else
            {
                this._frame.transform.Find("NewMark").localScale = Vector3.one;
            }
        }

        protected override void ShowInnerRect()
        {
        }

        protected override void UnshowInnerRect()
        {
        }

        // The tile's calls under the names the emblem box uses; while the list scrolls the tiles
        // take no taps.
        public void EquippedEmblem() { AdjustSelectedText(); }
        public void OnClickDown() { OnLeave(); }
        public void OnClickUp() { OnGo(); }

        // The scroller's frame contract, answered by this frame's own name, root and height.
        string IVerticalScrollerFrame.GetName() { return GetValueToString(); }
        Transform IVerticalScrollerFrame.GetTransform() { return GetTrans(); }
        int IVerticalScrollerFrame.GetItemHeight() { return GetValue(); }
    }
}
