/*
 * Plays a three-second evolve-up sequence, then hands off to other pages. Awake creates the back
 * button and ring. Init, called after Awake by its creator, builds the title, the figure and the
 * material or chip frames, and it relies on SetMaterialList and _sourceEquipmentID being set
 * beforehand. Update spins the frames inward as the ring shrinks over 1.75 s, shrinks the figure
 * from 1.6 s remaining, and opens the equipment show page below 1 s. Once that page is gone,
 * Destroy tears everything down and opens the detail page.
 */
using System.Collections.Generic;
using QuavaVan;

namespace QuavaVan
{
    using UnityEngine;
    using Object = UnityEngine.Object;

    public class MonoEquipmentEvoUpAniPageManager : MonoBehaviour
    {
        private const float TotalTime = 3f;
        private const float RingShrinkTime = 1.75f;
        private const float ShowEquipmentTime = 1f;
        private const float FigureShrinkStartTime = 1.6f;
        private const float FigureShrinkDuration = 1f;
        public const int FROM_EVO_UP_TO_EVO_UP_ANI = 1;
        private const float RingRadius = 200f;
        private const float MaxAngularSpeed = 9.424778f;
        private float _remainingTime;
        private float _ringTime;
        private float _figureShrinkTime;
        private BackButton _backButton;
        private int _equipmentId;
        /// <summary>
        /// Static state read by Init: the meta shown is built from this id, not from Init's
        /// equipID.
        /// </summary>
        public static int _sourceEquipmentID;
        public static int _sourceEquipmentEvolveIndex;
        private EquipmentMetaBase _meta;
        private EquipmentTitle _title;
        private Transform _figure;
        private Transform _ring;
        private float _radius;
        private float _angularSpeed;
        private float _angle;
        private bool _showStarted;
        private List<EquipmentFrame> _frames;

        /// <summary>
        /// Five slots filled by SetMaterialList; a slot is drawn only when both its id and level
        /// are non-zero.
        /// </summary>
        private static int[] _materialIds = new int[5];
        private static int[] _materialLevels = new int[5];
        private static readonly Vector3 RingScale = Vector3.one;
        private static readonly Vector3 FrameScale = (Vector3.one * 0.7f);

        public void Awake()
        {
            GameObject backButtonObject = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/BackButton")) as GameObject;
            this._backButton = new BackButton(backButtonObject.transform, null);
            _backButton.__n01ba4719c80b6fe911b091a7();
            this._ring = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Equipment/PowerEvoUpRing")) as GameObject).transform;
        }

        public void Init(int equipID, int scanior, List<int> chipMaterials = null, List<int> chipMaterialNums = null)
        {
            // An equipID of 0 keeps the previously stored _equipmentId, which Update and Destroy
            // use later.
            if (equipID != 0)
            {
                _equipmentId = equipID;
            }
            _meta = EquipmentMetaBase.yql(_sourceEquipmentID, 0, 0, null, null, 0, 0, null, 0, 0, 0);
            _title = new EquipmentTitle(_meta);
            _title.GetObject().position = _backButton.ahqz().position;
            _title.GetObject().position += new Vector3(460f, -5f, 0f);
            // Types 1–4, 9 and 10 get a figure 200 below the title. Type 8 gets a pet avatar 290
            // below, at z 5. Any other type throws InvalidStateException.
            switch (_meta.yql())
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 9:
                case 10:
                    {
                        BaseFigure figure = new BaseFigure(_meta.GetFigurePath(), 0, 0);
                        _figure = figure.arvq();
                        _figure.position = new Vector3(0f, _title.GetObject().position.y - 200f, 0f);
                        _figure.name = "Figure";
                        _figure.parent = base.transform;
                        break;
                    }
                case 8:
                    {
                        BasePetAvatar avatar = PetManager.ahfo(_meta as PetMeta, new Vector3(0f, _title.GetObject().position.y - 290f, 5f), null);
                        _figure = avatar.GetPetTransform();
                        _figure.name = "Figure";
                        _figure.parent = base.transform;
                        avatar.__nca358758f6d27e6cf4527293();
                        break;
                    }
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.jkp;
            // The ring sits at the figure's height and in front of it (z −1), so the frames circle
            // the figure.
            this._ring.position = new Vector3(0f, _title.GetObject().position.y - 200f, -1f);
            // Type 8 uses the chip lists passed to Init; a null chipMaterials throws at .Count,
            // and chipMaterialNums must be at least as long.
            if (_meta.yql() != 8)
            {
                this.CreateMaterialFrames();
            }
            else
            {
                this.CreateChipFrames(chipMaterials, chipMaterialNums);
            }
            if (GameObject.FindWithTag("MainMenuTab"))
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().aicb(11);
            }
        }

        private void CreateMaterialFrames()
        {
            _frames = new List<EquipmentFrame>();
            for (int i = 0; i < 5; i++)
            {
                // The slot index is kept, so empty slots leave gaps in the initial ring.
                if ((_materialIds[i] != 0) && (_materialLevels[i] != 0))
                {
                    EquipmentFrame frame = new EquipmentFrame(null, _materialIds[i], _materialLevels[i], 0, true, null);
                    frame.__n084fed08b978af4d7d196a74((frame.__n68aa2e2ee5dff96e3355e6c7()).transform);
                    this.PlaceFrame(frame, i);
                }
            }
        }

        private void CreateChipFrames(List<int> chipIds, List<int> chipCounts)
        {
            _frames = new List<EquipmentFrame>();
            for (int i = 0; i < chipIds.Count; i++)
            {
                // Chips with a count of 0 or less are skipped; the count also goes into the meta
                // as its final argument.
                if (chipCounts[i] > 0)
                {
                    int idx = chipCounts[i];
                    EquipmentMetaBase equipment = EquipmentMetaBase.yql(chipIds[i], 1, 0, null, null, 0, 0, null, 0, 0, idx);
                    EquipmentFrame frame = new EquipmentFrame(null, chipIds[i], equipment, null, 0);
                    frame.__n084fed08b978af4d7d196a74((frame.__n68aa2e2ee5dff96e3355e6c7()).transform);
                    this.PlaceFrame(frame, i);
                }
            }
        }

        private void PlaceFrame(EquipmentFrame b, int idx)
        {
            this._frames.Add(b);
            // Slots are 2π/5 (72°) apart on a radius of 200. Slot 1 lands about (61.8, 190.2) from
            // the ring centre, slightly in front of the ring. A sixth slot would overlap slot 0.
            float f = 1.2566371f * idx;
            b.__ndbc1b4c900ffe48d575b5da5().position = new Vector3((200f * Mathf.Cos(f)) + this._ring.position.x, (200f * Mathf.Sin(f)) + this._ring.position.y, this._ring.position.z - 0.01f);
            b.__ndbc1b4c900ffe48d575b5da5().localScale = FrameScale;
            b.aiyy();
        }

        /// <summary>
        /// Copies the first five entries into fresh arrays, so later changes to the caller's arrays
        /// have no effect; arrays shorter than five throw IndexOutOfRangeException.
        /// </summary>
        public static void SetMaterialList(int[] mid, int[] level)
        {
            _materialIds = new int[5];
            _materialLevels = new int[5];
            for (int i = 0; i < 5; i++)
            {
                _materialIds[i] = mid[i];
                _materialLevels[i] = level[i];
            }
        }

        public void Start()
        {
            this._remainingTime = 3f;
            this._ringTime = 1.75f;
            this._radius = 200f;
            _angle = 0f;
            // Spin starts at π/2 rad/s and eases toward 3π in Update.
            this._angularSpeed = 1.5707964f;
            this._figureShrinkTime = 1f;
        }

        public void Update()
        {
            // All timers freeze while a connection, error or exception dialog is present.
            if (((GameObject.FindWithTag("ConnectionDialog") == null) && (GameObject.FindWithTag("ErrorDialog") == null)) && (GameObject.FindWithTag("ExceptionAlertDialog") == null))
            {
                this._backButton.__n452ba1ddef80246c48be7690();
                this._remainingTime -= Time.deltaTime;
                // Teardown waits until the show page this object opened has been removed.
                if (this._showStarted && (GameObject.FindWithTag("EquipmentShowAniPageManager") == null))
                {
                    if (GameObject.Find("GeneralFG"))
                    {
                        GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;
                    }
                    this.Destroy();
                }
                this._ringTime -= Time.deltaTime;
                if (this._ringTime >= 0f)
                {
                    // Cubic ease-in, so half the ring time gives t = 0.125 and most of the shrink
                    // happens at the end.
                    float t = Mathf.Pow((1.75f - this._ringTime) / 1.75f, 3f);
                    this._ring.localScale = Vector3.Lerp(RingScale, Vector3.zero, t);
                    this._radius = Mathf.Lerp(200f, 0f, t);
                    // This interpolates from the current speed, so the approach to 3π compounds
                    // frame by frame.
                    this._angularSpeed = Mathf.Lerp(this._angularSpeed, 9.424778f, t);
                    this._angle += this._angularSpeed * Time.deltaTime;
                    for (int j = 0; j < this._frames.Count; j++)
                    {
                        // Frames are spaced by their position in the list and rotated by the
                        // accumulated angle; z is left unchanged.
                        float f = 1.2566371f * j + _angle;
                        _frames[j].__ndbc1b4c900ffe48d575b5da5().position = new Vector3((this._radius * Mathf.Cos(f)) + this._ring.position.x, (this._radius * Mathf.Sin(f)) + this._ring.position.y, this._frames[j].__ndbc1b4c900ffe48d575b5da5().position.z);
                        this._frames[j].__ndbc1b4c900ffe48d575b5da5().localScale = Vector3.Lerp(FrameScale, Vector3.one * 0f, t);
                    }
                }
                else
                {
                    for (int i = 0; i < this._frames.Count; i++)
                    {
                        this._frames[i].__ndbc1b4c900ffe48d575b5da5().localScale = Vector3.zero;
                    }
                    this._ring.localScale = Vector3.zero;
                }
                // The figure shrink runs for one second once 1.6 s or less remain.
                if ((this._remainingTime <= 1.6f) && (this._figureShrinkTime > 0f))
                {
                    this._figureShrinkTime -= Time.deltaTime;
                    if (this._figureShrinkTime > 0f)
                    {
                        // Lerps from the current scale with a rising factor, e.g. 0.5 after half a
                        // second, so the shrink accelerates; the last frame's scale is left in
                        // place, not forced to zero.
                        this._figure.localScale = Vector3.Lerp(this._figure.localScale, Vector3.zero, (1f - this._figureShrinkTime) / 1f);
                    }
                }
                if ((this._remainingTime < 1f) && !_showStarted)
                {
                    this.ShowEquipment(EquipmentGeneralLogic.GetByIndex(_equipmentId).GetId());
                }
            }
        }

        private void ShowEquipment(int equipid)
        {
            // _showStarted is only set when this call creates the page, so if one already exists
            // the attempt repeats next frame. The new instance must carry the tag, or the lookup
            // returns null.
            if (GameObject.FindWithTag("EquipmentShowAniPageManager") == null)
            {
                (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentShowAniPageManager")) as GameObject).name = "EquipmentShowAniPageManager";
                GameObject.FindWithTag("EquipmentShowAniPageManager").GetComponent<MonoEquipmentShowAniPageManager>().Init(equipid, 0);
                this._showStarted = true;
            }
        }

        public void Destroy()
        {
            for (int i = 0; i < _frames.Count; i++)
            {
                // Frames are released first, then the back button, title, ring and this object;
                // Object.Destroy defers removal to the end of the frame.
                _frames[i].__n7cb7c4547cf2653590d7a9ac();
            }
            _backButton.ahqy();
            _title.ajbw();
            Object.Destroy(this._ring.gameObject);
            Object.Destroy(base.gameObject);
            GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;
            // The detail page is looked up by name but fetched by tag, so the prefab must carry
            // that tag.
            if (GameObject.Find("EquipmentDetailPageManager") == null)
            {
                (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Equipment/EquipmentDetailPageManager")) as GameObject).name = "EquipmentDetailPageManager";
            }
            GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Init(0, 0, this._equipmentId, 3);
        }
    }
}
