/*
 * Builds a tappable icon tile for one equipment id from a prefab loaded through
 * AssetBundleManager, with a touch area of 118 by 118 times the scale. Every constructor funnels
 * into Build, which stores the callback, id and count, instantiates the frame, makes a meta from
 * the id when none was passed, and registers the frame with the button base. Nothing is drawn
 * until UpdateIcon runs. The one-line methods with other names each return the frame's root, call
 * UpdateIcon or call Destroy, while the icon's shader can be switched between a grey and a plain
 * look.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Icon-only equipment tile for rewards and drops: the icon of one equipment master id, with
    /// its count, at a given scale. A tap hands the equipment's meta to the callback, if any.
    /// </summary>
    public class EquipmentOnlyIconFrame : SimpleRectButtonBase
    {
        public delegate void OnEquipment(EquipmentMetaBase meta);

        private const int ICON_WIDTH = 118;
        private const int ICON_HEIGHT = 118;
        private const string FRAME_PREFAB = "MenusV2/Equipment/EquipmentOnlyIconFrame";

        private GameObject _frame;
        private OnEquipment _onEquipment;
        /// <summary>
        /// Stays null when no meta is passed and the id is 0 or below; a tap then hands null to the
        /// callback.
        /// </summary>
        private EquipmentMetaBase _meta;
        private int _equipmentId;
        private int _count;
        private string _countText;

        public EquipmentOnlyIconFrame(OnEquipment onEquipment, EquipmentMetaBase meta)
        {
            // Set before Build so that Build's check sees a meta and does not create a second one;
            // a null meta gives id 0, so no icon is drawn.
            this._meta = meta;
            Build(onEquipment, meta != null ? meta.GetId() : 0, 1, 1f);
        }

        public EquipmentOnlyIconFrame(OnEquipment onEquipment, int equipmentId)
        {
            Build(onEquipment, equipmentId, 1, 1f);
        }

        public EquipmentOnlyIconFrame(OnEquipment onEquipment, int equipmentId, float scale)
        {
            Build(onEquipment, equipmentId, 1, scale);
        }

        /// <summary>
        /// The two grades (rarity, level or star, as the caller has them) are shown by the meta;
        /// style picks the prefab's size variant and is kept on the frame's name.
        /// </summary>
        public EquipmentOnlyIconFrame(OnEquipment onEquipment, int equipmentId, int grade, int subGrade = 0, int count = 1, float scale = 1f, int style = 1)
        {
            Build(onEquipment, equipmentId, count, scale);
        }

        public EquipmentOnlyIconFrame(OnEquipment onEquipment, int equipmentId, int grade, int subGrade, bool isFirstGet, float scale, int style)
        {
            Build(onEquipment, equipmentId, 1, scale);
            // Runs after Build because SetLayer looks the mark up inside the frame that Build
            // instantiated.
            SetLayer("FirstGetMark", isFirstGet);
        }

        public EquipmentOnlyIconFrame(OnEquipment onEquipment, int equipmentId, int grade, int subGrade, string countText, float scale, int style = 1)
        {
            Build(onEquipment, equipmentId, 1, scale);
            // Kept apart from _count: UpdateIcon shows this text in place of the x-count whenever
            // it is not null, even when it is empty.
            this._countText = countText;
        }

        private void Build(OnEquipment onEquipment, int equipmentId, int count, float scale)
        {
            this._onEquipment = onEquipment;
            this._equipmentId = equipmentId;
            this._count = count;
            this._frame = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset(FRAME_PREFAB)) as GameObject;
            this._frame.transform.localScale = Vector3.one * scale;
            if (this._meta == null && equipmentId > 0)
            {
                // A count of 0 or less still makes a meta of count 1, since Math.Max(0, 1) is 1,
                // while _count keeps the value given.
                this._meta = EquipmentMetaBase.Create(equipmentId, Math.Max(count, 1));
            }
            // The touch size follows the scale and is truncated to int: scale 0.75 gives 118 times
            // 0.75 = 88.5, so 88 by 88.
            base.CommonInit(this._frame.transform, this._frame.transform, (int)(ICON_WIDTH * scale), (int)(ICON_HEIGHT * scale));
        }

        /// <summary>
        /// Left empty, so pressing the tile changes nothing on the inner rect.
        /// </summary>
        protected override void ShowInnerRect()
        {
        }

        protected override void UnshowInnerRect()
        {
        }

        private void SetLayer(string path, bool shown)
        {
            Transform layer = this._frame.transform.Find(path);
            if (layer != null)
            {
                // Hides by scaling to zero, so the layer stays active and keeps its place in the
                // hierarchy; a path the prefab lacks changes nothing.
                layer.localScale = shown ? Vector3.one : Vector3.zero;
            }
        }

        public override void OnTap()
        {
            if (this._onEquipment != null)
            {
                this._onEquipment(this._meta);
            }
        }

        public override void OnPress()
        {
            // The press sound plays only for tiles with a callback, and only when an object tagged
            // MainMenuTab exists.
            if (this._onEquipment != null && GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().PlayOneShot(0);
            }
        }

        /// <summary>
        /// Draws the icon and the count once the frame is placed; a count of one shows none.
        /// </summary>
        public void UpdateIcon()
        {
            if (this._equipmentId > 0)
            {
                // Skipped for ids of 0 or below, so such a tile keeps whatever the prefab's icon
                // shows.
                EquipmentGeneralLogicData.SetMetaIdMeshUV(this._frame.transform.Find("Icon"), this._equipmentId);
            }
            // With no text set, a count of 3 gives "x3" and a count of 1 or less gives an empty
            // label.
            string countText = this._countText ?? (this._count > 1 ? "x" + this._count : string.Empty);
            CommonMenuUIData.SetLabelText(this._frame.transform.Find("CountText"), countText);
        }

        public int GetEquipmentID()
        {
            return this._equipmentId;
        }

        public Transform transform
        {
            get { return this._frame.transform; }
        }

        public Transform Transform
        {
            get { return this._frame.transform; }
        }

        public Transform Root
        {
            get { return this._frame.transform; }
        }

        public EquipmentOnlyIconFrame TransformBase
        {
            get { return this; }
        }

        public Transform _transform
        {
            get { return this._frame.transform; }
        }

        public GameObject GameObject
        {
            get { return this._frame; }
        }

        public Transform GetTransform()
        {
            return this._frame.transform;
        }

        // The frame's root under the names the pages ask for it by.
        public Transform getTransform() { return GetTransform(); }
        public Transform __ndbc1b4c900ffe48d575b5da5() { return GetTransform(); }
        public Transform GetFrameTransform() { return GetTransform(); }
        public Transform GetPrefabRoot() { return GetTransform(); }
        public Transform GetButtonTransform() { return GetTransform(); }
        public Transform GetFrame() { return GetTransform(); }
        public Transform GetGameObject() { return GetTransform(); }

        // Drawing the icon under the names the pages call it by once the frame is placed.
        public void UpdateFrame() { UpdateIcon(); }
        public void OnEquipping() { UpdateIcon(); }
        public void UpdateIconAndStars() { UpdateIcon(); }
        public void DoFlyWithIconEffect() { UpdateIcon(); }
        public void CalculateWhetherShowFirstGet() { UpdateIcon(); }
        public void InitLabel() { UpdateIcon(); }
        public void aizy() { UpdateIcon(); }

        public void aizy(string iconShader)
        {
            // Unlike the parameterless aizy, this one draws nothing and only sets the icon's
            // shader to the one found by the given name.
            this._frame.transform.Find("Icon").renderer.material.shader = Shader.Find(iconShader);
        }

        public void SetLabel() { UpdateIcon(); }
        public void display() { UpdateIcon(); }
        public void displayTournament() { UpdateIcon(); }
        public void InitFsm() { UpdateIcon(); }
        public void UpdateDesignText() { UpdateIcon(); }
        public void PlayShowAni() { UpdateIcon(); }
        public void InitAnimation() { UpdateIcon(); }
        public void UpdateInfo() { UpdateIcon(); }
        public void Setup() { UpdateIcon(); }
        public void SetIconDefaultColor() { UpdateIcon(); }

        public void EnableIconBlurMask()
        {
            SetLayer("BlurMask", true);
        }

        /// <summary>
        /// Grey look for an icon that cannot be had now, with the colour-effect shader's grey
        /// emission; the normal look swaps the plain shader back.
        /// </summary>
        public void SetGreyMaterial()
        {
            // Reading renderer.material gives this renderer its own material copy, so the grey
            // look does not spread to other icons that share the prefab's material.
            Material material = this._frame.transform.Find("Icon").renderer.material;
            material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
            material.SetColor("_Emission", new Color(0.19607843f, 0.19607843f, 0.19607843f, 0f));
        }

        public void SetNormalMaterial()
        {
            // Only the shader is set back; the emission colour written by SetGreyMaterial stays on
            // the material.
            this._frame.transform.Find("Icon").renderer.material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
        }

        public override void Destroy()
        {
            // Destroys the frame instantiated in Build; ajad, destroyDisplay and
            // DestroyDisplayModel come here too.
            if (this._frame != null)
            {
                UnityEngine.Object.Destroy(this._frame);
            }
        }

        public void ajad() { Destroy(); }
        public void destroyDisplay() { Destroy(); }
        public void DestroyDisplayModel() { Destroy(); }
    }
}
