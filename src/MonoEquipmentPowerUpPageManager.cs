/*
 * Builds and runs the power-up screen for one main equipment item, chosen by UID, with up to five
 * material slots held in static fields so a selection outlives any single page instance. Awake
 * creates the back button and allocates the slot array the first time. Init then reads the main
 * item and the current slots and builds every piece of the page: labels, exp bar, figure, power-up
 * button, slot frames and hint text. Update drives those widgets each frame. Each callback tears
 * the page down through Destroy and opens another page. The power-up path asks for up to two
 * confirmations, sends the request, passes a snapshot of the materials on, and clears the static
 * selection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class MonoEquipmentPowerUpPageManager : MonoBehaviour
    {
        /// <summary>
        /// Localization IDs that GetStringByID resolves into label text, or that go straight to the
        /// SetLabel overload that takes an ID.
        /// </summary>
        public const int POWER_UP_TEXT_ID = 10016;
        public const int COST_COIN_TEXT_ID = 10401;
        public const int NEXT_EXP_TEXT_ID = 10027;
        public const int MAX_LV_TEXT_ID = 10025;
        public const int EXP_TEXT_ID = 10048;
        public const int PROP_LEVEL_UP_HINT_TEXT_ID = 10625;
        public const int DIALOG_TITLE_TEXT_ID = 10054;
        public const int DIALOG_STAR_WARN_TEXT_ID = 10640;
        public const int DIALOG_RARE_TEXT_ID = 10055;
        public const int FEED_TEXT_ID = 10990;

        /// <summary>
        /// Localization IDs used only by GetPropLevelUpHintTextForPet, where each becomes a
        /// possible pet hint line.
        /// </summary>
        private const int POWER_UP_TO_MATERIALS_TEXT_ID = 70012;
        private const int POWER_UP_TO_POWERFUL_MATERIALS_TEXT_ID = 70017;
        private const int POWER_UP_TO_PETDEMANDT_TEXT_ID = 70013;
        private const int FEED_TO_MATERIALS_TEXT_ID = 70014;
        private const int FEED_TO_PETDEMAND_MATERIALS_TEXT_ID = 70015;
        private const int FEED_TO_PETDEMAND_FOODS_TEXT_ID = 70016;

        /// <summary>
        /// MAX_EQUIPMENT_NUM sizes the static slot array and bounds every slot loop. Frames are
        /// spaced EQUIPMENT_FRAME_WIDTH apart, so frame i sits at posX + i * 139.
        /// </summary>
        public const int MAX_EQUIPMENT_NUM = 5;
        public const int EQUIPMENT_FRAME_WIDTH = 139;
        /// <summary>
        /// BackCallBack accepts only this value for m_iScanior. DIRECTLY_VIEW has the same value,
        /// so a switch cannot have both as separate cases.
        /// </summary>
        public const int FROM_BOX_TO_POWER_UP = 1;
        public const int DIRECTLY_VIEW = FROM_BOX_TO_POWER_UP;

        /// <summary>
        /// These are passed to the Flasher built in HighLightEquipFrame, in this order: fade-in,
        /// hold, fade-out and lowest intensity.
        /// </summary>
        private const float FLASH_FADE_IN_TIME = 0.45f;
        private const float FLASH_CONSTANT_TIME = 0.1f;
        private const float FLASH_FADE_OUT_TIME = 0.45f;
        private const float FLASH_MIN_INTENSITY = 0.5f;

        /// <summary>
        /// Stored by Init and read only by BackCallBack to choose the page to return to.
        /// </summary>
        private int m_iScanior;
        /// <summary>
        /// Each slot holds 0 when empty or a material UID otherwise. The array is null until
        /// ResetMaterialList first runs, so every static helper requires Awake or ResetMaterialList
        /// to have run before it.
        /// </summary>
        private static int[] m_iEquipmentIDForPowerUp;
        /// <summary>
        /// Init keeps this value when it is given an equipID of 0. BackCallBack and ActPowerUp
        /// clear it back to 0.
        /// </summary>
        private static int m_iMainEquipmentUID;
        /// <summary>
        /// Set by Init once the main UID resolves, and read by every static helper. Only
        /// GetCostCoins checks it for null, so the other helpers need a successful Init first.
        /// </summary>
        private static EquipmentMetaBase m_CurPoweredUpEquipment;
        private readonly Color HIGHLIGHT_COLOR = new Color(0.5137255f, 0.40784314f, 0.16862746f, 1f);

        /// <summary>
        /// One frame per slot, built by SetupFrame. An entry stays null when its slot UID no longer
        /// resolves, which is why Update and Destroy check each entry.
        /// </summary>
        private EquipmentFrame[] m_Equipments;
        private BackButton m_BackBtn;
        private EquipmentTitle m_Title;
        private BaseStaticPanel m_Info;
        private GameObject m_PowerUpButton;
        private PowerUpButton m_PowerUpBtn;
        /// <summary>
        /// Records which hint Update last wrote into HintText, so each switch between the package
        /// hint and a random hint happens once per change of state rather than every frame.
        /// </summary>
        private bool m_bUsableStarMaterialEmpty;
        /// <summary>
        /// Three parallel lists where index i in each refers to the same highlighted frame.
        /// HighLightEquipFrame appends to all three together, and CancelHighLightEquipFrame
        /// restores and clears them together.
        /// </summary>
        private List<Component> m_OldMaterial = new List<Component>();
        private List<Shader> m_OldMaterialShader = new List<Shader>();
        private List<Flasher> m_Flashers = new List<Flasher>();

        public void Awake()
        {
            // The back button is created here rather than in Init because Init positions the title
            // relative to it, so Awake must run before Init.
            var itemObj = Instantiate(AssetBundleManager.GetInstance().loadModel("MenusV2/General/BackButton")) as GameObject;
            m_BackBtn = new BackButton(itemObj.transform, BackCallBack);
            // The array is allocated only when missing. Resetting it on every Awake would drop
            // materials added while this page was closed and another page was open.
            if (null == m_iEquipmentIDForPowerUp)
            {
                ResetMaterialList();
            }
            m_bUsableStarMaterialEmpty = false;
        }

        /// <summary>
        /// An equipID of 0 keeps the previous main UID, so a page reopened after a round trip can
        /// rebuild with the same item. If the UID does not resolve, Init returns before building
        /// anything, and m_CurPoweredUpEquipment keeps its old value.
        /// </summary>
        public void Init(int equipID, int scanior)
        {
            if (equipID != 0)
            {
                m_iMainEquipmentUID = equipID;
            }
            m_iScanior = scanior;
            var baseEquipment = EquipmentGeneralLogic.getBaseEquipmentFromUID(m_iMainEquipmentUID);
            if (baseEquipment == null)
            {
                return;
            }

            m_CurPoweredUpEquipment = baseEquipment;
            // title
            m_Title = new EquipmentTitle(m_iMainEquipmentUID);
            // The title is placed at a fixed offset from the back button's parent, and the info
            // panel and hint texts are later placed relative to the title's y.
            m_Title.GetObject().position = m_BackBtn.GetParent().transform.position;
            m_Title.GetObject().position += new Vector3(460.0f, -5.0f, 0.0f);
            // info
            m_Info = new BaseStaticPanel(210, 36);
            //// level
            int levelWithoutMaterial = baseEquipment.GetLevel();
            int levelWithMaterial = GetMaterialLevel();
            int maxLevel = baseEquipment.GetMaxLevel();
            string levelText;
            if (GetMaterialExp() == 0)
            {
                levelText = "LV." + levelWithoutMaterial +
                    " " + LocalizationGeneralLogicData.GetStringByID(MAX_LV_TEXT_ID) +
                    maxLevel;
            }
            else if (levelWithMaterial < maxLevel)
            {
                levelText = "LV." + levelWithoutMaterial + " → LV." + levelWithMaterial;
            }
            else
            {
                levelText = "LV." + levelWithoutMaterial + " → LV.MAX";
            }
            Transform temp = m_Info.AppendChild(HorizontalPostion.Left, HorizontalFlatType.Strech, VecticalPostion.Middle);
            CommonMenuUIData.SetLabel(temp, levelText, CommonMenuUIData.m_BaseInfoColor);
            //// coin
            temp = m_Info.AppendChild(HorizontalPostion.Left, HorizontalFlatType.Strech, VecticalPostion.Middle);
            Transform coinLabel = temp;
            string text = LocalizationGeneralLogicData.GetStringByID(COST_COIN_TEXT_ID) + " " + GetCostCoins();
            Color color;
            if (m_CurPoweredUpEquipment != null && GetCostCoins() > PlayerGeneralLogicV2.GetCoins())
            {
                color = CommonMenuUIData.m_WarningInfoColor;
            }
            else
            {
                color = CommonMenuUIData.m_BaseInfoColor;
            }
            CommonMenuUIData.SetLabel(coinLabel, text, color);
            //// exp
            temp = m_Info.AppendChild(HorizontalPostion.Left, HorizontalFlatType.Strech, VecticalPostion.Middle);
            // Pets show eaten over needed food, with #( and #) marking the eaten count. Other
            // items show the material exp and carry no markers.
            string expText;
            if (baseEquipment is PetMeta)
            {
                expText = (LocalizationGeneralLogicData.GetStringByID(FEED_TEXT_ID) +
                    " #(" + (baseEquipment as PetMeta).GetEatenFoodNum() + "#)/" +
                    (baseEquipment as PetMeta).GetNeededFoodNum());
            }
            else
            {
                expText = (LocalizationGeneralLogicData.GetStringByID(EXP_TEXT_ID) +
                    " " + GetMaterialExp());
            }
            // Non-pets, and pets with at least one food eaten, take the rich-text path, where the
            // markers become color tags; for example "#(3#)/10" becomes a colored 3 followed by
            // "/10". A pet with nothing eaten gets the markers stripped and the whole line in the
            // warning color.
            if (!(baseEquipment is PetMeta) || (baseEquipment as PetMeta).GetEatenFoodNum() > 0)
            {
                expText = expText.Replace("#(", string.Format("<color=#{0}>", CommonMenuUIData.GetColorString(CommonMenuUIData.m_ImprovedInfoColor)));
                expText = expText.Replace("#)", "</color>");
                CommonMenuUIData.SetRichTextLabel(temp, expText);
                temp.GetComponent<TextMesh>().color = CommonMenuUIData.m_BaseInfoColor;
            }
            else
            {
                expText = expText.Replace("#(", string.Empty);
                expText = expText.Replace("#)", string.Empty);
                CommonMenuUIData.SetLabel(temp, expText, CommonMenuUIData.m_WarningInfoColor);
            }
            //// next exp
            temp = m_Info.AppendChild(HorizontalPostion.Left, HorizontalFlatType.Strech, VecticalPostion.Middle);
            // All four text rows are appended before the panel is positioned, so its width already
            // covers its content.
            CommonMenuUIData.SetLabel(temp, LocalizationGeneralLogicData.GetStringByID(NEXT_EXP_TEXT_ID) + " " + baseEquipment.GetNextExp(), CommonMenuUIData.m_BaseInfoColor);
            // decent pos
            m_Info.GetObject().TransformPositionX(GlobalVars.SCREEN_WIDTH / 2 - 40 - m_Info.GetWidth());
            m_Info.GetObject().TransformPositionY(m_Title.GetObject().position.y - 38);
            m_Info.GetObject().TransformPositionZ(150);
            // exp bar
            ExpProgressBar expBar = m_Info.AppendChild(HorizontalFlatType.Strech, HorizontalPostion.Strech);
            expBar.SetMaxExp(baseEquipment.GetMaxExpValue());
            // The bar fill is (material exp + cumulative exp) / GetMaxExp, clamped to 1, and set
            // full when GetMaxExp is 0. Example: with 300 + 500 against 1000 the fill is 0.8, and
            // with 700 + 500 it is clamped from 1.2 to 1. Item type 8 always gets 0.
            float nextExp = (GetMaterialExp() + baseEquipment.GetCumulativeExp()) * 1.0f;
            if (m_CurPoweredUpEquipment.GetItemType() == 8)
            {
                nextExp = 0;
            }
            expBar.SetNextExpBarPercent(baseEquipment.GetMaxExp() != 0 ? (nextExp / baseEquipment.GetMaxExp() > 1 ? 1 : nextExp / baseEquipment.GetMaxExp()) : 1);
            // figure
            switch (baseEquipment.GetItemType())
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 9:
                case 10:
                    BaseFigure figure = new BaseFigure(baseEquipment.GetFigurePath());
                    figure.GetObject().position = new Vector3(-40.0f, m_Title.GetObject().position.y - 160.0f, 150.0f);
                    figure.GetObject().name = "Figure";
                    figure.GetObject().parent = transform;
                    break;
                case 8:
                    BasePetAvatar powerUpPetFigure = PetManager.AddPetAvatar(baseEquipment as PetMeta, new Vector3(-40.0f, m_Title.GetObject().position.y - 250.0f, 150.0f));
                    powerUpPetFigure.GetPetTransform().name = "Figure";
                    powerUpPetFigure.GetPetTransform().parent = transform;
                    powerUpPetFigure.FaceRight(true);
                    break;
                default:
                    // Invalid State
                    throw new MoleExceptions.InvalidStateException();
            }

            // power up btn
            m_PowerUpButton = Instantiate(AssetBundleManager.GetInstance().loadModel("MenusV2/Equipment/PowerUpButton")) as GameObject;
            // The button is placed 105 units right of the info panel's x. SetupFrame later reuses
            // its y for the slot row, so the button must exist before SetupFrame runs.
            m_PowerUpButton.transform.TransformPositionX(m_Info.GetObject().position.x + 105);
            m_PowerUpButton.transform.TransformPositionY(-GlobalVars.SCREEN_HEIGHT * 0.296875f);
            m_PowerUpButton.transform.TransformPositionZ(150);
            m_PowerUpBtn = new PowerUpButton(m_PowerUpButton.transform, PowerUpCallBack);
            CommonMenuUIData.SetLabel(m_PowerUpButton.transform.Find("ButtonText"), POWER_UP_TEXT_ID, CommonMenuUIData.m_ButtonStrongColor);
            // The button is grayed when no slot is filled, when the cost exceeds the player's
            // coins, or when the main item is a pet with no food eaten. Its label color changes to
            // match.
            if (GetMaterialNums() == 0 ||
                (m_CurPoweredUpEquipment != null && GetCostCoins() > PlayerGeneralLogicV2.GetCoins()) ||
                (m_CurPoweredUpEquipment is PetMeta && (m_CurPoweredUpEquipment as PetMeta).GetEatenFoodNum() <= 0)
                )
            {
                m_PowerUpBtn.SetButtonToGrayButton();
                CommonMenuUIData.SetLabel(m_PowerUpButton.transform.Find("ButtonText"), POWER_UP_TEXT_ID, CommonMenuUIData.m_BaseInfoColor);
            }
            // equipment material frame
            SetupFrame();
            // hint text
            SetupHintText();
        }

        /// <summary>
        /// Builds one frame for each of the five slots. Filled slots open the detail view of their
        /// material, and empty slots may flash as a prompt. Every frame's add-on click leads to
        /// AddOnCallBack.
        /// </summary>
        private void SetupFrame()
        {
            m_Equipments = new EquipmentFrame[MAX_EQUIPMENT_NUM];
            // begin posX
            int posX = (-GlobalVars.SCREEN_WIDTH / 2 + (int)m_Info.GetObject().position.x) / 2 - 278;
            // Empty frames flash only when the whole selection is empty, so either all five flash
            // or none do.
            bool selectHint = (GetMaterialNums() == 0);
            for(int i = 0; i < MAX_EQUIPMENT_NUM; ++i)
            {
                bool useSelectHint = false;
                EquipmentFrame frame;
                if (m_iEquipmentIDForPowerUp[i] != 0)
                {
                    EquipmentMetaBase equip = EquipmentGeneralLogic.getBaseEquipmentFromUID(m_iEquipmentIDForPowerUp[i]);
                    // Skipping leaves m_Equipments[i] null and the slot without a visible frame,
                    // although its UID stays in the static array.
                    if (equip == null) continue;
                    // A type 9 material is displayed through a meta generated from its MID and
                    // level, but the frame is still created with the slot's real UID.
                    if (equip.GetItemType() == 9)
                    {
                        equip = EquipmentMetaBase.GenPetForPowerUp(equip.GetMID(), equip.GetLevel());
                        frame = new EquipmentFrame(AddOnCallBack, m_iEquipmentIDForPowerUp[i], equip);
                    }
                    else
                    {
                        frame = new EquipmentFrame(AddOnCallBack, m_iEquipmentIDForPowerUp[i]);
                    }
                    frame.SetDetailInfoCallBack(ViewEquipmentCallBack);
                }
                else
                {
                    frame = new EquipmentFrame(AddOnCallBack);
                    if (selectHint)
                    {
                        useSelectHint = true;
                    }
                }
                frame.AttachTo(frame.GetGameObject().transform);
                frame.GetExtIcon().TransformPositionY(m_PowerUpButton.transform.position.y);
                frame.GetExtIcon().TransformPositionX(posX + i * EQUIPMENT_FRAME_WIDTH);
                if (useSelectHint)
                {
                    HighLightEquipFrame(frame.GetExtIcon());
                }
                m_Equipments[i] = frame;
            }
        }

        /// <summary>
        /// Places and fills the two hint labels, which are looked up by name among this object's
        /// children, so the prefab must contain HintText and PropLevelHintText. The x is -490 for
        /// height type 2, -460 for type 1 and -550 otherwise. The two lines sit 38 and 98 units
        /// below the title.
        /// </summary>
        private void SetupHintText()
        {
            float posX = 0;
            float posY = 0;
            float posX2 = 0;
            float posY2 = 0;
            if (GlobalVars.GetHeightType() == 2)
            {
                posX = -490.0f;
                posY = m_Title.GetObject().position.y - 38.0f;
                posX2 = -490.0f;
                posY2 = m_Title.GetObject().position.y - 98.0f;
            }
            else if (GlobalVars.GetHeightType() == 1)
            {
                posX = -460.0f;
                posY = m_Title.GetObject().position.y - 38.0f;
                posX2 = -460.0f;
                posY2 = m_Title.GetObject().position.y - 98.0f;
            }
            else
            {
                posX = -550.0f;
                posY = m_Title.GetObject().position.y - 38.0f;
                posX2 = -550.0f;
                posY2 = m_Title.GetObject().position.y - 98.0f;
            }

            string randomStr = GetRandomPowerUpHintText();
            // GetPropLevelUpHintText returns null for a non-pet with no matching property, so that
            // label is left as the prefab has it. The pet version returns an empty string instead,
            // which passes this check and sets an empty label.
            if (randomStr != null)
            {
                CommonMenuUIData.SetLabel(transform.Find("HintText"), randomStr, CommonMenuUIData.m_BaseInfoColor);
                transform.Find("HintText").position = new Vector3(posX, posY, transform.Find("HintText").position.z);
            }

            string propLevelupStr = GetPropLevelUpHintText();
            if (propLevelupStr != null)
            {
                transform.Find("PropLevelHintText").position = new Vector3(posX2, posY2, transform.Find("PropLevelHintText").position.z);
                CommonMenuUIData.SetLabel(transform.Find("PropLevelHintText"), propLevelupStr, CommonMenuUIData.m_HintInfoColor);
            }
        }

        /// <summary>
        /// Swaps the shader on the frame's BG renderer so a Flasher can pulse it in
        /// HIGHLIGHT_COLOR. The original shader is recorded first so it can be restored later.
        /// </summary>
        private void HighLightEquipFrame(Transform trans)
        {
            MeshRenderer render = trans.Find("BG").GetComponent<MeshRenderer>();
            m_OldMaterial.Add(render);
            // The renderer and its original shader are recorded before the swap, at the same index
            // as the flasher added below, because CancelHighLightEquipFrame restores them by
            // index.
            m_OldMaterialShader.Add(render.material.shader);
            render.material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
            Flasher flasher = new Flasher(render, HIGHLIGHT_COLOR, FLASH_FADE_IN_TIME, FLASH_CONSTANT_TIME, FLASH_FADE_OUT_TIME, 1, null, FLASH_MIN_INTENSITY);
            flasher.SetRefCount(999);
            m_Flashers.Add(flasher);
        }

        private void CancelHighLightEquipFrame()
        {
            // The Unity null test skips renderers that have already been destroyed along with
            // their frames. The lists are cleared afterward in every case.
            for (int i = 0; i < m_OldMaterial.Count; ++i)
            {
                if (m_OldMaterial[i])
                {
                    m_Flashers[i].Destroy();
                    (m_OldMaterial[i] as MeshRenderer).material.shader = m_OldMaterialShader[i];
                }
            }
            m_OldMaterial.Clear();
            m_Flashers.Clear();
            m_OldMaterialShader.Clear();
        }

        public void Start()
        {
        }

        public void Update()
        {
            // While any of these four dialogs exists, nothing on the page updates, so the buttons
            // cannot react during the confirmation dialogs opened by DisplayPowerUpDialog.
            if (GameObject.FindWithTag("ConnectionDialog") != null ||
                GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null ||
                GameObject.FindWithTag("GeneralDoubleButtonDialogV2") != null
                )
            {
                return;
            }

            if (m_BackBtn != null)
            {
                m_BackBtn.ManualUpdate();
            }
            if (m_PowerUpBtn != null)
            {
                m_PowerUpBtn.ManualUpdate();
            }
            if (m_Equipments != null)
            {
                for (int i = 0; i < m_Equipments.Length; i++)
                {
                    if (m_Equipments[i] != null)
                    {
                        m_Equipments[i].ManualUpdate();
                    }
                }
            }
            // m_Flashers is empty unless SetupFrame highlighted empty frames.
            foreach (var flasher in m_Flashers)
            {
                flasher.ManualUpdate();
            }
            // When bDoubleStarUsable turns true, the hint becomes the package hint in the improved
            // color. When it turns false again, a random power-up hint ID is set in the base
            // color. Each branch flips the flag, so the label is rewritten only on a change.
            if (PowerUpEventGeneralLogic.bDoubleStarUsable() && m_bUsableStarMaterialEmpty == false)
            {
                CommonMenuUIData.SetLabel(transform.Find("HintText"), PowerUpEventGeneralLogic.GetUsablePackageHintTextID(), CommonMenuUIData.m_ImprovedInfoColor);
                m_bUsableStarMaterialEmpty = true;
            }
            else if (PowerUpEventGeneralLogic.bDoubleStarUsable() == false && m_bUsableStarMaterialEmpty == true)
            {
                CommonMenuUIData.SetLabel(transform.Find("HintText"), EquipmentGeneralLogicData.RandomPowerupHintText(), CommonMenuUIData.m_BaseInfoColor);
                m_bUsableStarMaterialEmpty = false;
            }
        }

        /// <summary>
        /// Tears down everything Init built, and every callback calls it before opening the next
        /// page. It leaves the static slots and main UID untouched. Here Destroy with an argument
        /// binds to UnityEngine.Object.Destroy, not to this method.
        /// </summary>
        public void Destroy()
        {
            CancelHighLightEquipFrame();
            for (int i = 0; i < m_Equipments.Length; i++)
            {
                if (m_Equipments[i] != null) m_Equipments[i].Dispose();
            }
            m_Title.ajbw();
            m_Info.Dispose();
            m_BackBtn.Dispose();
            Destroy(m_PowerUpButton);
            Destroy(gameObject);
        }

        /// <summary>
        /// After teardown, only scenario FROM_BOX_TO_POWER_UP returns to the detail page, which
        /// shows the main item. Any other value throws before the static reset below.
        /// </summary>
        public void BackCallBack()
        {
            Destroy();
            switch (m_iScanior)
            {
                case FROM_BOX_TO_POWER_UP:
                    if (GameObject.FindWithTag("EquipmentDetailPageManager") == null)
                    {
                        var managerObj = Instantiate(AssetBundleManager.GetInstance().loadModel("MenusV2/Equipment/EquipmentDetailPageManager")) as GameObject;
                        managerObj.name = "EquipmentDetailPageManager";
                        // The new page is found by tag right after it is created, so its prefab
                        // must carry the EquipmentDetailPageManager tag.
                        GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Init(EquipmentGeneralLogic.getBaseEquipmentFromUID(m_iMainEquipmentUID), 2);
                    }
                    break;
                default:
                    // Invalid State
                    throw new MoleExceptions.InvalidStateException();

            }
            // Going back discards the selection, so a later power-up starts with empty slots and
            // no main UID.
            ResetMaterialList();
            m_iMainEquipmentUID = 0;
        }

        /// <summary>
        /// Hands the current main item to the box page and opens it in scenario 3, unless an object
        /// named EquipmentBoxPageManager already exists. The static slots are kept, so the page
        /// rebuilt after the box page sees the same selection.
        /// </summary>
        public void AddOnCallBack(int equipID)
        {
            Destroy();
            if (GameObject.Find("EquipmentBoxPageManager") == null)
            {
                var managerObj = Instantiate(AssetBundleManager.GetInstance().loadModel("MenusV2/Equipment/EquipmentBoxPageManager")) as GameObject;
                managerObj.name = "EquipmentBoxPageManager";
                // SetPoweredUpEquipment is called before Init on the box page.
                GameObject.Find("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager>().SetPoweredUpEquipment(m_CurPoweredUpEquipment);
                GameObject.Find("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager>().Init(3);
            }
        }

        public void PowerUpCallBack()
        {
           // The confirmation flow runs as a coroutine on this component, since it must wait
           // across frames for the dialogs to close.
           StartCoroutine(DisplayPowerUpDialog());
        }

        /// <summary>
        /// Shows up to two confirmations in this order: a star warning, then a rare-material
        /// warning. Stage 0 means the player is still choosing. Stage 2 ends the coroutine without
        /// powering up. Any other stage continues.
        /// </summary>
        private IEnumerator DisplayPowerUpDialog()
        {
            if (HasStarMaterialWontBeInherited())
            {
                if (GameObject.FindWithTag("GeneralDoubleButtonDialogV2") == null)
                { 
                    // The dialog is checked for by tag but fetched by name below, so the prefab
                    // needs the tag and the object needs this name.
                    var dialogObj = Instantiate(AssetBundleManager.GetInstance().loadModel("MenusV2/General/GeneralDoubleButtonDialogV2")) as GameObject;
                    dialogObj.name = "GeneralDoubleButtonDialogV2";
                }
                DialogState state = GameObject.Find("GeneralDoubleButtonDialogV2")
                    .GetComponent<MonoGeneralDoubleButtonDialogV2>()
                    .Init(DIALOG_TITLE_TEXT_ID, DIALOG_STAR_WARN_TEXT_ID);
                while (state.GetStage() == 0)
                {
                    yield return null;
                }
                if (state.GetStage() == 2)
                {
                    yield break;
                }
                // Waits until the first dialog object is fully gone, so the rare-material check
                // creates a new dialog instead of finding the one that is closing.
                while (GameObject.FindWithTag("GeneralDoubleButtonDialogV2") != null)
                {
                    yield return null;
                }
            }
            if (IsHaveRareMaterial())
            {
                if (GameObject.FindWithTag("GeneralDoubleButtonDialogV2") == null)
                {
                    var dialogObj = Instantiate(AssetBundleManager.GetInstance().loadModel("MenusV2/General/GeneralDoubleButtonDialogV2")) as GameObject;
                    dialogObj.name = "GeneralDoubleButtonDialogV2";
                }
                DialogState state = GameObject.Find("GeneralDoubleButtonDialogV2")
                                              .GetComponent<MonoGeneralDoubleButtonDialogV2>()
                                              .Init(DIALOG_TITLE_TEXT_ID, DIALOG_RARE_TEXT_ID);
                while (state.GetStage() == 0)
                {
                    yield return null;
                }
                if (state.GetStage() == 2)
                {
                    yield break;
                }
            }
            // Reached only when every dialog shown ended with a stage other than 2.
            ActPowerUp();
        }

        /// <summary>
        /// Tears down the page and sends the power-up request. Pets are sent by MID through
        /// RequestStatusManager; other items are sent by main UID in a packet. Both receive the
        /// static slot array, empty zero slots included.
        /// </summary>
        public void ActPowerUp()
        {
            Destroy();
            if (m_CurPoweredUpEquipment.GetItemType() == 8)
            {
                RequestStatusManager.PowerUpPet(m_CurPoweredUpEquipment.GetMID(), m_iEquipmentIDForPowerUp);
            }
            else
            {
                EquipmentPowerUpPacket packet = new EquipmentPowerUpPacket(m_iMainEquipmentUID, m_iEquipmentIDForPowerUp);
                bool bResult = MonoNetworkManagerV2.GetInstance().SendPack(packet);
            }

            // The MIDs and levels are taken per slot before ResetMaterialList runs, because the
            // reset assigns a new empty array. The array already passed to the request keeps its
            // contents.
            MonoEquipmentPowerUpResultPageManager.SetSourceEquipment(m_CurPoweredUpEquipment);
            int[] needMids = new int[MAX_EQUIPMENT_NUM];
            int[] needLevels = new int[MAX_EQUIPMENT_NUM];
            for (int i = 0; i < MAX_EQUIPMENT_NUM; ++i)
            {
                // An empty or unresolved slot becomes MID 0 and level 0 at the same index, so both
                // arrays stay aligned with the five slots.
                int mid = 0;
                int level = 0;
                if (m_iEquipmentIDForPowerUp[i] != 0)
                {
                    var equip = EquipmentGeneralLogic.getBaseEquipmentFromUID(m_iEquipmentIDForPowerUp[i]);
                    if (equip != null)
                    {
                        mid = equip.GetMID();
                        level = equip.GetLevel();
                    }
                }
                needMids[i] = mid;
                needLevels[i] = level;
            }
            MonoEquipmentPowerUpAniPageManager.SetMaterialList(needMids, needLevels);
            ResetMaterialList();
            m_iMainEquipmentUID = 0;
        }

        /// <summary>
        /// Opens the detail page for a material frame in scenario 11. The static selection is kept
        /// for the return trip.
        /// </summary>
        public void ViewEquipmentCallBack(int equipmentMID, int equipmentLevel, int equipmentUID)
        {
            Destroy();
            if (GameObject.FindWithTag("EquipmentDetailPageManager") == null)
            {
                var managerObj = Instantiate(AssetBundleManager.GetInstance().loadModel("MenusV2/Equipment/EquipmentDetailPageManager")) as GameObject;
                managerObj.name = "EquipmentDetailPageManager";
                GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Init(equipmentMID, equipmentLevel, equipmentUID, 11);
            }
        }

        /// <summary>
        /// Puts the UID into the first empty slot. A UID that does not resolve is ignored, and
        /// nothing happens when all five slots are full. There is no check for duplicates, so
        /// adding the same UID twice fills two slots.
        /// </summary>
        public static void AddMaterial(int uid)
        {
            for (int i = 0; i < MAX_EQUIPMENT_NUM; ++i)
            {
                if (m_iEquipmentIDForPowerUp[i] == 0)
                {
                    var equip = EquipmentGeneralLogic.getBaseEquipmentFromUID(uid);
                    if (equip == null)
                    {
                        break;
                    }
                    m_iEquipmentIDForPowerUp[i] = uid;
                    break;
                }
            }
        }

        /// <summary>
        /// Clears only the first slot that matches. Slots are not compacted afterward, so gaps are
        /// normal and every loop scans all five.
        /// </summary>
        public static void RemoveMaterial(int uid)
        {
            for (int i = 0; i < MAX_EQUIPMENT_NUM; ++i)
            {
                if (m_iEquipmentIDForPowerUp[i] == uid)
                {
                    m_iEquipmentIDForPowerUp[i] = 0;
                    break;
                }
            }
        }

        /// <summary>
        /// Counts every nonzero slot, including UIDs that no longer resolve, whereas the exp, star
        /// and cost helpers skip those slots.
        /// </summary>
        public static int GetMaterialNums()
        {
            int ret = 0;
            for (int i = 0; i < MAX_EQUIPMENT_NUM; ++i)
            {
                if (m_iEquipmentIDForPowerUp[i] != 0)
                {
                    ret += 1;
                }
            }
            return ret;
        }

        /// <summary>
        /// Each slot, including empty ones, goes through the lookup, and any slot that yields null
        /// adds nothing to the sum.
        /// </summary>
        public static int GetMaterialStarSum()
        {
            int sum = 0;
            for (int i = 0; i < MAX_EQUIPMENT_NUM; ++i)
            {
                var equip = EquipmentGeneralLogic.getBaseEquipmentFromUID(m_iEquipmentIDForPowerUp[i]);
                if (equip == null) continue;
                sum += equip.GetStar();
            }
            return sum;
        }

        /// <summary>
        /// Only materials whose item type differs from the main item's can trigger the warning, and
        /// only if their star count is above 0. Example: a type 2 material with 1 star on a type 1
        /// main item returns true.
        /// </summary>
        public static bool HasStarMaterialWontBeInherited()
        {
            for (int i = 0; i < MAX_EQUIPMENT_NUM; ++i)
            {
                var equip = EquipmentGeneralLogic.getBaseEquipmentFromUID(m_iEquipmentIDForPowerUp[i]);
                if (equip == null) continue;
                if (m_CurPoweredUpEquipment.GetItemType() != equip.GetItemType())
                {
                    if (equip.GetStar() > 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Passing 0 returns true whenever any slot is empty.
        /// </summary>
        public static bool IsSelectedMaterial(int uid)
        {
            for (int i = 0; i < MAX_EQUIPMENT_NUM; ++i)
            {
                if (m_iEquipmentIDForPowerUp[i] == uid)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Pets use the ID from PetGeneralLogic. Other items take an ID from RandomPowerupHintText
        /// on each call, so the text can differ each time Init runs.
        /// </summary>
        public static string GetRandomPowerUpHintText()
        {
            if (m_CurPoweredUpEquipment.GetItemType() == 8)
            {
                return LocalizationGeneralLogicData.GetStringByID(PetGeneralLogic.GetPetPowerUpHintTextId());
            }
            else
            {
                return LocalizationGeneralLogicData.GetStringByID(EquipmentGeneralLogicData.RandomPowerupHintText());
            }
        }

        /// <summary>
        /// Lists the improvable property types that the selected materials can raise. A type is
        /// improvable when its initial value is above 0 and its current value is below that initial
        /// value. A material counts for every type it shares with that list, or for the whole list
        /// if its MID is a candidate. Example: with improvable types [A, B], a material with [B, C]
        /// gives [B], and a candidate material then adds A to give [B, A].
        /// </summary>
        public static string GetPropLevelUpHintText()
        {
            string result = string.Empty;
            if (m_CurPoweredUpEquipment.GetItemType() == 8)
            {
                result = GetPropLevelUpHintTextForPet();
            }
            else
            {
                List<int> materialIndex = new List<int>();
                List<int> improveIndex = new List<int>();
                for (int propIdx = 0; propIdx < m_CurPoweredUpEquipment.GetMaxPropNum(); ++propIdx)
                {
                    if (m_CurPoweredUpEquipment.GetInitialProp(propIdx) > 0)
                    {
                        if (m_CurPoweredUpEquipment.GetPropValue(propIdx) < m_CurPoweredUpEquipment.GetInitialProp(propIdx))
                        {
                            improveIndex.Add(m_CurPoweredUpEquipment.GetPropType(propIdx));
                        }
                    }
                }
                // A null or empty candidate list means only direct property matches count.
                int[] candidate = m_CurPoweredUpEquipment.GetPowerUpMaterilIDCandidate();

                for (int matIdx = 0; matIdx < MAX_EQUIPMENT_NUM; ++matIdx)
                {
                    var material = EquipmentGeneralLogic.getBaseEquipmentFromUID(m_iEquipmentIDForPowerUp[matIdx]);
                    if (material == null) continue;
                    var matProp = material.GetPropType();
                    for (int proIdx = 0; proIdx < matProp.Length; ++proIdx)
                    {
                        if (improveIndex.Contains(matProp[proIdx]))
                        {
                            if (!materialIndex.Contains(matProp[proIdx]))
                            {
                                materialIndex.Add(matProp[proIdx]);
                            }
                        }
                    }
                    if (candidate != null && candidate.Length > 0)
                    {
                        bool matched = false;
                        for (int i = 0; i < candidate.Length; ++i)
                        {
                            if (material.GetMID() == candidate[i])
                            {
                                matched = true;
                                break;
                            }
                        }
                        if (matched)
                        {
                            for (int idx = 0; idx < improveIndex.Count; ++idx)
                            {
                                if (!materialIndex.Contains(improveIndex[idx]))
                                {
                                    materialIndex.Add(improveIndex[idx]);
                                }
                            }
                        }
                    }
                }
                // Returns null rather than an empty string when nothing matches, so SetupHintText
                // leaves the label as it was.
                if (materialIndex.Count == 0)
                {
                    return null;
                }
                result = LocalizationGeneralLogicData.GetStringByID(PROP_LEVEL_UP_HINT_TEXT_ID);
                result += "\n";
                // Each name is quoted and placed on its own line under the header, with no newline
                // after the last one.
                for (int i = 0; i < materialIndex.Count; ++i)
                {
                    result = (result + "\"" + LocalizationGeneralLogicData.GetStringByID(LocalizationGeneralLogicData.wve(EquipmentGeneralLogicData.GetAttributeName(materialIndex[i]))) + "\"");
                    if (i < (materialIndex.Count - 1))
                    {
                        result += "\n";
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Each resolvable material's exp value, measured against the main item, is truncated to an
        /// int before it is added. Example: 12.7 and 3.6 sum to 12 + 3 = 15.
        /// </summary>
        public static int GetMaterialExp()
        {
            int sum = 0;
            for (int i = 0; i < MAX_EQUIPMENT_NUM; ++i)
            {
                if (m_iEquipmentIDForPowerUp[i] != 0)
                {
                    var material = EquipmentGeneralLogic.getBaseEquipmentFromUID(m_iEquipmentIDForPowerUp[i]);
                    if (material != null)
                    {
                        sum += (int)material.GetExpValue(m_CurPoweredUpEquipment);
                    }
                }
            }
            return sum;
        }

        /// <summary>
        /// The main UID must resolve here. Init calls this only after making that check.
        /// </summary>
        public static int GetMaterialLevel()
        {
            int sum = GetMaterialExp();
            var baseEq = EquipmentGeneralLogic.getBaseEquipmentFromUID(m_iMainEquipmentUID);
            int level = baseEq.GetLevelByExp(sum);
            return level;
        }

        public static void ResetMaterialList()
        {
            m_iEquipmentIDForPowerUp = new int[MAX_EQUIPMENT_NUM];
        }

        public static int GetMainEquipmentUID()
        {
            return m_iMainEquipmentUID;
        }

        public static bool IsHaveRareMaterial()
        {
            for (int i = 0; i < MAX_EQUIPMENT_NUM; ++i)
            {
                if (m_iEquipmentIDForPowerUp[i] != 0)
                {
                    var material = EquipmentGeneralLogic.getBaseEquipmentFromUID(m_iEquipmentIDForPowerUp[i]);
                    if (material == null) break;
                    // A material of quality level 3 or above triggers the rare-material
                    // confirmation.
                    if (material.GetQualityLevel() >= 3)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns 0 before Init has set a main item. A pet costs the sum of the feed data cost for
        /// each material against the pet's MID; materials that do not resolve, or have no feed
        /// data, add nothing. Any other item costs level * 100 * material count + (main stars +
        /// material stars) * 1000. Example: level 10, three materials, 1 main star and 2 material
        /// stars gives 3000 + 3000 = 6000.
        /// </summary>
        public static int GetCostCoins()
        {
            int result = 0;
            if (m_CurPoweredUpEquipment == null)
            {
                return result;
            }
            if(m_CurPoweredUpEquipment.GetItemType() == 8)
            {
                foreach (int id in m_iEquipmentIDForPowerUp)
                {
                    EquipmentMetaBase food = EquipmentGeneralLogic.getBaseEquipmentFromUID(id);
                    if (food == null) continue;
                    PetFeedDataItem item = PetFeedGeneralLogicData.GetPetFeedData(food.GetMID(), m_CurPoweredUpEquipment.GetMID());
                    if (item == null) continue;
                    result += item.GetCost();
                }
            }
            else
            {
                result = m_CurPoweredUpEquipment.GetLevel() * 100 * GetMaterialNums();
                result += (m_CurPoweredUpEquipment.GetStar() + GetMaterialStarSum()) * 1000;
            }
            return result;
        }

        /// <summary>
        /// Scans the free package items, skipping the main item itself, and returns true at the
        /// first one with the main item's type and at least one star.
        /// </summary>
        public bool HasUsableStarMaterialInPack()
        {
            var equips = EquipmentGeneralLogic.getFreeEquipmentListFromPackage();
            foreach (var equip in equips) 
            {
                if (equip.GetUID() == m_iMainEquipmentUID) 
                {
                    continue;
                }
                if (equip.GetItemType() == m_CurPoweredUpEquipment.GetItemType())
                {
                    if (equip.GetStar() >= 1)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns an empty string for a non-pet. Otherwise it sums the feed data for each material
        /// against the pet's MID and builds a header plus at most one line: the first condition
        /// met, in the order the checks appear. With no line to add, the header is dropped as well.
        /// </summary>
        private static string GetPropLevelUpHintTextForPet()
        {
            string result = string.Empty;
            PetMeta pet = m_CurPoweredUpEquipment as PetMeta;
            if (pet == null)
            {
                return result;
            }
            result += LocalizationGeneralLogicData.GetStringByID(POWER_UP_TO_MATERIALS_TEXT_ID);
            List<string> infos = new List<string>();
            float totalAttack = 0;
            float totalDefend = 0;
            float totalSupport = 0;
            float totalMagic = 0;
            int totalExp = 0;
            foreach (int uid in m_iEquipmentIDForPowerUp)
            {
                totalExp += uid;
                EquipmentMetaBase material = EquipmentGeneralLogic.getBaseEquipmentFromUID(uid);
                if (material == null) continue;
                PetFeedDataItem item = PetFeedGeneralLogicData.GetPetFeedData(material.GetMID(), pet.GetMID());
                if (item != null)
                {
                    totalAttack += item.GetAttack();
                    totalDefend += item.GetDefend();
                    totalSupport += item.GetBrave();
                    totalMagic += item.GetMagic();
                }
            }

            // Each sum must be strictly above this value. The attack line also needs
            // GetMaxAttackInfo to be 0 and GetFavorite(0) to be true, and the defend line needs
            // HasMaxDefendInfo to be false.
            int demandMaxValue = PetGeneralLogic.GetPetShowHintRatio();
            if (totalAttack > demandMaxValue && pet.GetMaxAttackInfo() == 0 && pet.GetFavorite(0))
            {
                infos.Add(LocalizationGeneralLogicData.GetStringByID(POWER_UP_TO_POWERFUL_MATERIALS_TEXT_ID));
            }
            if (totalDefend > demandMaxValue && pet.HasMaxDefendInfo() == false)
            {
                infos.Add(LocalizationGeneralLogicData.GetStringByID(FEED_TO_PETDEMAND_FOODS_TEXT_ID));
            }
            if (totalSupport > demandMaxValue)
            {
                infos.Add(LocalizationGeneralLogicData.GetStringByID(FEED_TO_PETDEMAND_MATERIALS_TEXT_ID));
            }
            if (totalMagic > demandMaxValue)
            {
                infos.Add(LocalizationGeneralLogicData.GetStringByID(FEED_TO_MATERIALS_TEXT_ID));
            }
            if (totalExp != 0)
            {
                infos.Add(LocalizationGeneralLogicData.GetStringByID(EXP_TEXT_ID));
            }
            // Only infos[0] is shown, so the earlier checks take priority over the later ones.
            if (infos.Count > 0)
            {
                result += ("\n" + infos[0]);
            }
            else
            {
                result = string.Empty;
            }
            return result;
        }
    }
}
