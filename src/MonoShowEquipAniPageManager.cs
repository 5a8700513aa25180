/*
 * Plays a reward reveal. Init stores parallel arrays that describe each obtained item, and Start
 * launches a coroutine that drives the whole sequence. The coroutine first opens a separate
 * equipment showcase page for each entry of chain type 1 and waits until that page's tagged object
 * is gone. It then writes the highlighted title, lays the items out in a five-column grid of icon
 * frames and spawns a particle effect. About five seconds later it calls Destroy, which removes
 * the frames and particle, runs the callback and deletes this object.
 */
namespace QuavaVan
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class MonoShowEquipAniPageManager : MonoBehaviour
    {
        private const string EQUIP_UPDATE_PARTICLE_PATH = "Effect/PureParticle/NewEquipmentFlashParticle";
        private const int EQUIP_FRAME_INTERVAL = 0x4b;
        private const int EQUIP_FRAME_INTERVAL_LARGE = 80;
        private const int EQUIP_OBTAIN_TIPS_XYZ = 0x3826;
        private const int EQUIP_FRAME_X_STEP = 150;
        private const int EQUIP_FRAME_Y_STEP = -150;
        private string _title_format_string;
        /// <summary>
        /// _chainType drives every loop, and the UID, level, star and piece-count arrays are
        /// indexed by the same position, so they must be at least as long. Type 1 means equipment;
        /// any other value is passed on as the non-equipment icon type.
        /// </summary>
        private int[] _chainType;
        private int[] _chainEquipUIDs;
        private int[] _chainEquipLevels;
        private int[] _chainEquipStars;
        private int[] _chainEquipPieceCounts;
        private bool _inCenter;
        private int _titleId;
        private object[] _titleParams;
        private string _particalPrefab;
        private GameObject _particalObj;
        private Action _callBack;
        private int _scanior;
        /// <summary>
        /// Filled by the coroutine and walked by Destroy to release each frame's model or icon.
        /// </summary>
        private List<SimpleRectButtonBase> _pieceFrames;

        public void Destroy()
        {
            // The coroutine set the foreground to its default scale, and zero scale hides it
            // again.
            GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;
            foreach (SimpleRectButtonBase base2 in this._pieceFrames)
            {
                if (base2 is EquipmentOnlyIconFrame)
                {
                    ((EquipmentOnlyIconFrame) base2).DestroyDisplayModel();
                }
                else if (base2 is NonEquipmentOnlyIconFrame)
                {
                    ((NonEquipmentOnlyIconFrame) base2).DestroyIconObject();
                }
            }
            UnityEngine.Object.Destroy(this._particalObj);
            GameObject obj2 = GameObject.Find("GeneralFG");
            if (obj2)
            {
                obj2.transform.localScale = Vector3.zero;
            }
            // The callback is optional; a null one is skipped.
            if (this._callBack != null)
            {
                this._callBack();
            }
            UnityEngine.Object.Destroy(base.gameObject);
        }

        private EquipmentMetaBase GenEquipment(int _cid, int _level, int _star)
        {
            EquipmentMetaBase base2 = null;
            // CIDs strictly between 200 and 400 are created from an offset CID, with _level passed
            // as orangeGodGiftId; SetLevel then also applies _level. Other CIDs are looked up, and
            // a null lookup is returned with no star or level set.
            if ((_cid > 200) && (_cid < 400))
            {
                int orangeGodGiftId = _level;
                base2 = EquipmentMetaBase.CreateEquipmentMetaBase(_cid + 0x1e78, 1, 0, null, null, 0, 0, null, 0, 0, orangeGodGiftId);
            }
            else
            {
                base2 = EquipmentGeneralLogic.GetEquipmentMetaByCid(_cid);
            }
            if (base2 != null)
            {
                base2.SetStar(_star);
                base2.SetLevel(_level);
            }
            return base2;
        }

        private IEnumerator ShowEquipments()
        {
            GameObject showPageObj = null;
            // First pass: each equipment entry gets its own showcase page. The loop waits frame by
            // frame while an object tagged EquipmentShowAniPageManager exists, so the pages play
            // one after another.
            for (int i = 0; i < this._chainType.Length; i++)
            {
                if (this._chainType[i] == 1)
                {
                    EquipmentMetaBase equipMeta = this.GenEquipment(this._chainEquipUIDs[i], this._chainEquipLevels[i], this._chainEquipStars[i]);
                    showPageObj = CommonMenuUIData.InstantiateMenuObject("MenusV2/Equipment/EquipmentShowAniPageManager");
                    showPageObj.name = "EquipmentShowAniPageManager";
                    if (GameObject.FindWithTag("EquipmentShowAniPageManager") != null)
                    {
                        GameObject.FindWithTag("EquipmentShowAniPageManager").GetComponent<MonoEquipmentShowAniPageManager>().Init(equipMeta.GetId(), this._scanior);
                    }
                    while (GameObject.FindWithTag("EquipmentShowAniPageManager") != null)
                    {
                        yield return null;
                    }
                }
            }
            GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.DEFAULT_LOCAL_SCALE;
            GameObject tips = GameObject.Find("EquipmentText");
            tips.transform.localScale = new Vector3(10f, 10f, 10f);
            string EQUIP_MSG = LocalizationGeneralLogicData.GetTextByIDOrDefault(this._titleId);
            // Needs at least one title parameter and it must be a string, or the index or cast
            // throws. It is wrapped in a colour tag and replaces "#1" in the localized title.
            string HEIGHTLIGHT_MSG = (string) this._titleParams[0];
            HEIGHTLIGHT_MSG = string.Format("<color=#{0}>{1}</color>", CommonMenuUIData.GetColorString(CommonMenuUIData.CategoryText_CustomColorAlternative_3), HEIGHTLIGHT_MSG);
            EQUIP_MSG = LocalizationGeneralLogicData.GetFormattedText_1_params(EQUIP_MSG, "#1", HEIGHTLIGHT_MSG);
            CommonMenuUIData.SetupRichTextInFrame(tips.transform, EQUIP_MSG, CommonMenuUIData.FRAME_FONT_CONFIG_3, false);
            Transform frame_parent = base.transform.Find("EquipmentFrameAnchor");
            int x = 0;
            int y = 0;
            // With five or fewer items, which is a single row, the grid is shifted by -80 on y.
            if (this._chainType.Length <= 5)
            {
                y = 80;
            }
            this._pieceFrames = new List<SimpleRectButtonBase>();
            for (int i = 0; i < this._chainType.Length; i++)
            {
                // When centering, the offset is recomputed at the start of each row (index 0 and
                // 5) from how many items remain, capped at five: x = (5 - min(5, remaining)) * 75.
                // With 3 items x is 150, so the columns land at -150, 0 and 150. With 7 items the
                // second row gets x = 225, and its two items sit at -75 and 75. Rows from index 10
                // keep the second row's offset.
                if (this._inCenter && ((i == 0) || (i == 5)))
                {
                    x = (5 - Math.Min(5, this._chainEquipPieceCounts.Length - i)) * 0x4b;
                }
                // Five columns 150 apart start at -300, and each row is 150 lower than the one
                // before.
                int i_mod = i % 5;
                int i_div = i / 5;
                if (this._chainType[i] == 1)
                {
                    EquipmentMetaBase equipMeta = this.GenEquipment(this._chainEquipUIDs[i], this._chainEquipLevels[i], this._chainEquipStars[i]);
                    EquipmentOnlyIconFrame eqiF;
                    // Meta type 9 frames are built without a piece count or scale. All other
                    // equipment shows its piece count at scale 0.85.
                    if (equipMeta.GetEquipmentMetaType() == 9)
                    {
                        eqiF = new EquipmentOnlyIconFrame(null, equipMeta.GetId(), equipMeta.GetLevel(), equipMeta.Star());
                        this._pieceFrames.Add(eqiF);
                    }
                    else
                    {
                        eqiF = new EquipmentOnlyIconFrame(null, equipMeta.GetId(), equipMeta.GetLevel(), equipMeta.Star(), this._chainEquipPieceCounts[i], 0.85f, 2);
                        this._pieceFrames.Add(eqiF);
                    }
                    eqiF.GetTransform().parent = frame_parent;
                    eqiF.GetTransform().localPosition = new Vector3((float) (((i_mod * 150) - 300) + x), (float) ((i_div * -150) - y), 0f);
                    eqiF.PlayShowAni();
                }
                else
                {
                    // Non-equipment frames take the chain type value itself as their type at scale
                    // 1.1, and then get a 0.97 transform scale.
                    NonEquipmentOnlyIconFrame neqiF = new NonEquipmentOnlyIconFrame(null, this._chainType[i], 1.1f, this._chainEquipPieceCounts[i], 2);
                    neqiF.GetTransform().localScale = new Vector3(0.97f, 0.97f, 0.97f);
                    this._pieceFrames.Add(neqiF);
                    neqiF.GetTransform().parent = frame_parent;
                    neqiF.GetTransform().localPosition = new Vector3((float) (((i_mod * 150) - 300) + x), (float) ((i_div * -150) - y), 0f);
                }
            }
            this._particalObj = CommonMenuUIData.InstantiateResourceObject(this._particalPrefab);
            this._particalObj.transform.parent = frame_parent;
            this._particalObj.transform.localPosition = new Vector3(0f, -50f, 15f);
            // After two seconds the Lightbeams and EclipseGlow emitters, when present, stop
            // emitting while existing particles remain. Three seconds later the page closes
            // itself.
            yield return new WaitForSeconds(2f);
            if (this._particalObj.transform.Find("Lightbeams"))
            {
                this._particalObj.transform.Find("Lightbeams").particleEmitter.emit = false;
            }
            if (this._particalObj.transform.Find("EclipseGlow"))
            {
                this._particalObj.transform.Find("EclipseGlow").particleEmitter.emit = false;
            }
            yield return new WaitForSeconds(3f);
            this.Destroy();
        }

        public void Start()
        {
            base.StartCoroutine(this.ShowEquipments());
        }

        public void Update()
        {
        }

        public void Init(int hcoin, int scoin, int[] chainType, int[] chainEquipUIDs, int[] chainEquipLevels, int[] chainEquipStars, int[] chainEquipAmounts, bool inCenter, int titleId, Action callBack, int scanior, string particalPrefab, params object[] titleParams)
        {
            this._chainType = chainType;
            this._chainEquipUIDs = chainEquipUIDs;
            this._chainEquipLevels = chainEquipLevels;
            this._chainEquipStars = chainEquipStars;
            // chainEquipAmounts becomes the piece-count array used for the counts and for
            // centering.
            this._chainEquipPieceCounts = chainEquipAmounts;
            this._inCenter = inCenter;
            this._titleId = titleId;
            this._titleParams = titleParams;
            this._callBack = callBack;
            this._scanior = scanior;
            this._particalPrefab = particalPrefab;
        }
    }
}
