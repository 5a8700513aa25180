using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Equipment tile: the icon of one equipment, by its uid or its master id, with the layers
    /// the boxes and pages turn on (selected, disabled, used, received, masks). A tap hands the
    /// id to the click callback, and a long press opens the equipment view when one is set.
    /// </summary>
    public class EquipmentFrame : SimpleRectButtonBase, IVerticalScrollerFrame, IVerticalScrollerFrameV2
    {
        private const int FRAME_WIDTH = 118;
        private const int FRAME_HEIGHT = 118;
        private const int ROW_HEIGHT = 140;
        private const string FRAME_PREFAB = "MenusV2/Equipment/EquipmentFrame";

        // One cache of the icon sheets' materials by sheet index, under each name its users give it.
        public static Dictionary<int, Material> iconMaterials = new Dictionary<int, Material>();
        public static Dictionary<int, Material> aiyn = iconMaterials;
        public static Dictionary<int, Material> EQUIP_ICON_MATERIALS = iconMaterials;
        public static Dictionary<int, Material> AllEquipmentMaterials = iconMaterials;

        public GameObject go;
        public GameObject m_mainGO;

        private OnClickEquipmentFrame _onClick;
        private int _id;
        private int _level;
        private int _meteType;
        private int _fid;
        private int _combineFromUID;
        private EquipmentMetaBase _meta;
        private EquipmentMetaBase _matchedMeta;
        private Vector3 _relativePos;

        public EquipmentFrame(OnClickEquipmentFrame onClick) : this(onClick, 0, (GameObject)null)
        {
        }

        public EquipmentFrame(OnClickEquipmentFrame onClick, int id) : this(onClick, id, (GameObject)null)
        {
        }

        /// <summary>
        /// Wraps the given frame object, or makes one from the prefab when it is null; the id is a
        /// bag item's uid, whose item the frame shows and, as a material slot, is matched by.
        /// </summary>
        public EquipmentFrame(OnClickEquipmentFrame onClick, int id, GameObject frameObject)
        {
            this._matchedMeta = EquipmentGeneralLogic.GetEquipment(id);
            Build(onClick, id, this._matchedMeta, frameObject);
        }

        public EquipmentFrame(OnClickEquipmentFrame onClick, int id, EquipmentMetaBase meta, int fid = 0)
        {
            this._fid = fid;
            Build(onClick, id, meta, null);
        }

        public EquipmentFrame(OnClickEquipmentFrame onClick, int id, int level, int meteType = 0, bool showLevel = false, GameObject frameObject = null)
        {
            this._level = level;
            this._meteType = meteType;
            Build(onClick, id, null, frameObject);
            if (showLevel)
            {
                CommonMenuUIData.SetLabelText(this.go.transform.Find("LevelText"), "Lv." + level);
            }
        }

        public EquipmentFrame(OnClickEquipmentFrame onClick, int id, EquipmentMetaBase meta, GameObject frameObject, int combineFromUID)
        {
            this._combineFromUID = combineFromUID;
            Build(onClick, id, meta, frameObject);
        }

        private void Build(OnClickEquipmentFrame onClick, int id, EquipmentMetaBase meta, GameObject frameObject)
        {
            this._onClick = onClick;
            this._id = id;
            this._meta = meta;
            if (frameObject == null)
            {
                frameObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset(FRAME_PREFAB)) as GameObject;
            }
            this.go = frameObject;
            this.m_mainGO = frameObject;
            // The tile is one object: the same transform is given as both faces, so the face swap
            // of the base is turned off below.
            base.CommonInit(frameObject.transform, frameObject.transform, FRAME_WIDTH, FRAME_HEIGHT);
            // An id of zero or below is an empty slot.
            if (id <= 0)
            {
                TurnEmptyWeapon();
            }
            else
            {
                SetLayer("EmptySprite", false);
            }
        }

        protected override void ShowInnerRect()
        {
        }

        protected override void UnshowInnerRect()
        {
        }

        public override void OnTap()
        {
            if (this._onClick != null)
            {
                this._onClick(this._id);
            }
        }

        public override void OnPress()
        {
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayOneShot(0);
            }
        }

        protected override void OnViewButtonTypeClick()
        {
            this._viewEquipments(GetBaseEquipmentMID(), this._level, this._id);
        }

        // The layers turned on or off, kept so that an object the recycling scroller hands over
        // shows them too, and the scales the handed object had, given back with it.
        private readonly Dictionary<string, bool> _layers = new Dictionary<string, bool>();
        private readonly Dictionary<string, Vector3> _foundScales = new Dictionary<string, Vector3>();

        private void SetLayer(string path, bool shown)
        {
            this._layers[path] = shown;
            ShowLayer(path, shown);
        }

        private void ShowLayer(string path, bool shown)
        {
            Transform layer = this.go != null ? this.go.transform.Find(path) : null;
            if (layer != null)
            {
                if (!this._foundScales.ContainsKey(path))
                {
                    this._foundScales[path] = layer.localScale;
                }
                layer.localScale = shown ? Vector3.one : Vector3.zero;
            }
        }

        public EquipmentMetaBase GetEquipment()
        {
            return this._meta;
        }

        public EquipmentMetaBase GetEquipmentMeta()
        {
            return this._meta;
        }

        public EquipmentMetaBase GetMatchedMeta()
        {
            return this._matchedMeta;
        }

        /// <summary>
        /// The meta that fills this material slot; null while the slot is unmatched.
        /// </summary>
        public EquipmentMetaBase GetMatchType()
        {
            return this._matchedMeta;
        }



        public int GetMasterID()
        {
            return this._meta != null ? this._meta.GetId() : this._id;
        }

        public int GetBaseEquipmentMID()
        {
            return GetMasterID();
        }




        public string GetKeyWord()
        {
            return "" + this._id;
        }

        string IVerticalScrollerFrame.GetName()
        {
            return GetKeyWord();
        }

        int IVerticalScrollerFrame.GetItemHeight()
        {
            return GetFrameHeight();
        }

        public int GetFrameHeight()
        {
            return ROW_HEIGHT;
        }

        public void TurnSelectedSprite()
        {
            SetLayer("SelectedSprite", true);
        }

        public void ResetSelectStateSelf()
        {
            SetLayer("SelectedSprite", false);
        }

        /// <summary>
        /// A disabled tile shows its disabled layer and takes no taps.
        /// </summary>
        public void TurnDisableState()
        {
            OnDisable();
            SetLayer("DisableLayer", true);
        }

        public void TurnEnableState()
        {
            OnEnable();
            SetLayer("DisableLayer", false);
        }

        public void DOWNGRADE()
        {
            SetLayer("DowngradeLayer", true);
        }

        public void DeactiveBaseMainImage()
        {
            SetLayer("BaseEnableLayer", false);
        }

        public void ActiveBaseEnableLayer()
        {
            SetLayer("BaseEnableLayer", true);
        }

        public void ReplaceNotificationWithUsedSprite()
        {
            SetLayer("NotificationSprite", false);
            SetLayer("UsedSprite", true);
        }

        public void TurnBlueLayerState()
        {
            SetLayer("BlueLayer", true);
        }

        public void TurnEmptyWeapon()
        {
            SetLayer("Icon", false);
            SetLayer("EmptySprite", true);
        }

        public void TurnReceivedState()
        {
            SetLayer("ReceivedSprite", true);
        }

        public void ShowMask()
        {
            SetLayer("Mask", true);
        }

        public void ShowMaterialMask()
        {
            SetLayer("MaterialMask", true);
        }

        public void Show()
        {
            this.go.transform.localScale = Vector3.one;
        }

        public void aiyy()
        {
            Show();
        }

        public void SetViewEquipmentCallBack(OnViewEquipment viewEquipment)
        {
            base.SetOnViewEquipment(viewEquipment);
        }

        public void SetCallBack(OnViewEquipment viewEquipment)
        {
            base.SetOnViewEquipment(viewEquipment);
        }

        public void SetViewEquipAction(OnViewEquipment viewEquipment)
        {
            base.SetOnViewEquipment(viewEquipment);
        }

        public void SetDetailInfoCallBack(OnViewEquipment viewEquipment)
        {
            base.SetOnViewEquipment(viewEquipment);
        }

        public void CheckButtonDown()
        {
            Update();
        }

        public void ManualUpdate()
        {
            Update();
        }

        public void UpdateDisplay()
        {
            Update();
        }

        public Transform GetTransform()
        {
            return this.go != null ? this.go.transform : null;
        }

        public Transform __ndbc1b4c900ffe48d575b5da5()
        {
            return GetTransform();
        }

        public Transform GetExtIcon()
        {
            return this.go.transform;
        }

        public GameObject GetGameObject()
        {
            return this.go;
        }

        public GameObject GetRoot()
        {
            return this.go;
        }

        public GameObject __n68aa2e2ee5dff96e3355e6c7()
        {
            return this.go;
        }

        public void SetParent(Transform parent)
        {
            this.go.transform.parent = parent;
        }

        public void AttachTo(Transform parent)
        {
            SetParent(parent);
        }

        public void __n084fed08b978af4d7d196a74(Transform parent)
        {
            SetParent(parent);
        }

        public override void Destroy()
        {
            if (this.go != null)
            {
                UnityEngine.Object.Destroy(this.go);
            }
        }

        public void DestroyView()
        {
            Destroy();
        }

        public void Dispose()
        {
            Destroy();
        }

        public void __n7cb7c4547cf2653590d7a9ac()
        {
            Destroy();
        }

        // The recycling scroller's frame contract: the tile's object may be taken back while
        // the tile is out of view and handed over again when it comes back.
        string IVerticalScrollerFrameV2.GetIdentifier() { return GetKeyWord(); }
        int IVerticalScrollerFrameV2.GetHeight() { return GetFrameHeight(); }
        string IVerticalScrollerFrameV2.GetFrameName() { return GetKeyWord(); }
        int IVerticalScrollerFrameV2.GetIndex() { return this._id; }
        bool IVerticalScrollerFrameV2.IsVisible() { return this.go != null && this.go.activeSelf; }
        void IVerticalScrollerFrameV2.SetLocalPosition(Vector3 position) { this.go.transform.localPosition = position; }
        Vector3 IVerticalScrollerFrameV2.GetLocalPosition() { return this.go.transform.localPosition; }
        void IVerticalScrollerFrameV2.Hide() { this.go.transform.localScale = Vector3.zero; }
        void IVerticalScrollerFrameV2.Refresh() { Update(); }
        // In the recycling scroller the tile shows itself on the object that the scroller hands
        // over, placed in its container, while it is in view.
        bool IVerticalScrollerFrameV2.ShouldDisplay() { return false; }
        void IVerticalScrollerFrameV2.OnFramePressing() { Update(); }
        void IVerticalScrollerFrameV2.OnFrameActive() { }

        /// <summary>
        /// The tile joins the scroller's list at its place there: its own object is given up, as
        /// the scroller hands it one of its own when the place comes into view.
        /// </summary>
        void IVerticalScrollerFrameV2.SetRelativePos(Vector3 position)
        {
            this._relativePos = position;
            Destroy();
            ((IVerticalScrollerFrameV2)this).SetTransform(null);
        }
        Vector3 IVerticalScrollerFrameV2.GetRelativePos() { return this._relativePos; }

        GameObject IVerticalScrollerFrameV2.CreateNewInstance()
        {
            return UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset(FRAME_PREFAB)) as GameObject;
        }

        /// <summary>
        /// The object handed over shows the tile's layers; one taken back gets its scales back.
        /// </summary>
        void IVerticalScrollerFrameV2.SetTransform(Transform transform)
        {
            if (this.go != null)
            {
                foreach (KeyValuePair<string, Vector3> found in this._foundScales)
                {
                    this.go.transform.Find(found.Key).localScale = found.Value;
                }
            }
            this._foundScales.Clear();
            this.go = transform != null ? transform.gameObject : null;
            this.m_mainGO = this.go;
            base.CommonInit(transform, transform, FRAME_WIDTH, FRAME_HEIGHT);
            foreach (KeyValuePair<string, bool> layer in this._layers)
            {
                ShowLayer(layer.Key, layer.Value);
            }
        }
    }
}
