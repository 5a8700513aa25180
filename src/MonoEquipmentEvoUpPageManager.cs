/*
 * Builds and drives an equipment evolve page. Init reads the source equipment's evolve targets,
 * unlock levels and material groups from its meta, then lays out an input frame, a fanned stack of
 * output frames (one per target) and one row of material frames per evolve option.
 * UpdateEvoUpButtonView decides the evolve button's state and warning text. Update polls every
 * button unless a known dialog is open, and runs a timed animation that rotates the output stack.
 * Awake must run before Init, and Init before Update, because each reads fields the previous one
 * sets. The static source MID and material dictionary persist across instances, and leaving the
 * page resets them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class MonoEquipmentEvoUpPageManager : MonoBehaviour
    {
        #region Constant
    
        /// <summary>
        /// Localization IDs passed to LocalizationGeneralLogicData._get or
        /// CommonMenuUIData.SetText. UpdateEvoUpButtonView chooses among the warning IDs in a fixed
        /// priority order, not in numeric order.
        /// </summary>
        private const int TITLE_CONSUME_TEXT_ID = 10018;
        private const int TITLE_NUM_TEXT_ID = 10401;
        private const int EVOLVE_WARNING_1_TEXT_ID = 10154;
        private const int EVOLVE_WARNING_2_TEXT_ID = 10152;
        private const int EVOLVE_WARNING_3_TEXT_ID = 10153;
        private const int EVOLVE_WARNING_4_TEXT_ID = 10155;
        private const int EVOLVE_WARNING_5_TEXT_ID = 10400;
        private const int EVOLVE_WARNING_6_TEXT_ID = 10998;
        private const int EVOLVE_WARNING_7_TEXT_ID = 14293;
    
        /// <summary>
        /// The fixed-slot layout always builds exactly this many frames per option and pads short
        /// groups with empty frames. The arrays in InputMaterial and DoEvoUpCallBack use a literal
        /// 5 of the same size.
        /// </summary>
        public const int MAX_MATERIAL_NUM = 5;
    
        /// <summary>
        /// Horizontal spacing of material frames. Slot j sits at posX + j * 139.
        /// </summary>
        private const int FRAME_INTERVAL = 139;
    
        /// <summary>
        /// The only _from value BackCallBack accepts. Any other value makes it throw.
        /// </summary>
        public const int FROM_BOX_TO_EVO_UP = 1;
    
        /// <summary>
        /// Fraction of the output stack's Y range at which Init places the vertex of the switch
        /// parabola. Init adds 0.02 per output frame, so with 3 frames the fraction is 0.545.
        /// </summary>
        private const float PERSPECIVE_POWER = 0.485f;
        /// <summary>
        /// Each step back in the output stack shifts a frame by 25 in both X and Y and by 0.4 in Z.
        /// The animation length also seeds _btnTimer.
        /// </summary>
        private const float SWITCH_RELATIVE_INTERVAL = 25f;
        private const float SWITCH_BACKWARD_INTERVAL = 0.4f;
        private const float SWITCH_ANIMATION_DURATION = 0.5f;
    
        #endregion
    

        /// <summary>
        /// Route used by BackCallBack to decide which page to reopen.
        /// </summary>
        private int _from;
        /// <summary>
        /// Static so that it survives re-creation. Init keeps the previous value when passed 0.
        /// BackCallBack and DoEvoUpCallBack zero it after they have read it.
        /// </summary>
        private static int _sourceEquipmentMID;

        private EquipmentMetaBase _meta;
        private BackButton _backButton;
        private EquipmentTitle _title;
        private BaseStaticPanel _panel;

        /// <summary>
        /// Index of the shown option into all the per-option lists. During a switch,
        /// _nextEvolveIndex holds the index being left, not the one being entered.
        /// </summary>
        private int _currEvolveIndex;
        private int _nextEvolveIndex;
        /// <summary>
        /// Parallel lists from the meta, indexed by evolve option. They are read at
        /// _currEvolveIndex, so each must have an entry for every index of _evolveMIDs.
        /// </summary>
        private List<int> _evolveMIDs;
        private List<int> _evolveLevels;
        private List<List<int>> _evolveMaterialMIDLists;
        private List<List<int>> _evolveMaterialFidLists;
        private List<int> _evolveTypes;
		/// <summary>
		/// For the fixed-slot layout both lists hold constant values. For item type 8 they record
		/// the chip count comparison and whether any chips are consumed.
		/// </summary>
		private List<bool> _canBeEvoluteList;
        private List<bool> _isOptimizable;
        private EquipmentFrame _inputEquipFrame;
        private List<EquipmentFrame> _outputEquipFrameLists;
        /// <summary>
        /// Bounds of the output stack, set once in Init. _k, _a and _w are the coefficients of the
        /// parabola x = -(k*y + a)^2 + w that the front frame follows when it moves to the back.
        /// </summary>
        private float _minPosX, _minPosY, _minPosZ;
        private float _maxPosX, _maxPosY, _maxPosZ;
        private float _k, _a, _w;
        /// <summary>
        /// One row per evolve option. Only the row at _currEvolveIndex is visible and polled for
        /// taps.
        /// </summary>
        private List<List<EquipmentFrame>> _materialFrameLists;
        private TextNumIncrement _panelValueStripText;
        /// <summary>
        /// Seconds left in the switch animation. While it is above zero, every tap handler except
        /// the material-drop hints returns early.
        /// </summary>
        private float _btnTimer;
        private GameObject _switchButton;
        private GeneralFunctionButtonBase _switchEvolveButton;
        private GameObject _evoUpButton;
        private EvoUpButton _evoUpPurposeButton;
    
        /// <summary>
        /// Maps an evolve index to five material ids collected during layout, with 0 meaning an
        /// empty slot. DoEvoUpCallBack sends these ids. The dictionary is replaced at each Init and
        /// Destroy.
        /// </summary>
        private static Dictionary<int, int[]> _materialsDict;
    
        /// <summary>
        /// The back button is created here because Init positions the title from _backButton's
        /// position, so the button must already exist.
        /// </summary>
        public void Awake()
        {
            GameObject obj = Instantiate(AssetBundleManager.GetInstance().LoadEveryTimeAsset<GameObject>("MenusV2/General/BackButton"))as GameObject;
            _backButton = new BackButton(obj.transform, BackCallBack);
        }

        /// <summary>
        /// Passing equipID 0 reuses the static source MID. If no meta is found, the method returns
        /// before any view is built. evolveIndex indexes _outputEquipFrameLists directly, so it
        /// must be below the number of evolve targets.
        /// </summary>
        public void Init(int equipID, int from, int evolveIndex)
        {
            if (equipID != 0)
            {
                _sourceEquipmentMID = equipID;
            }
            _from = from;
            _meta = EquipmentGeneralLogic.GetEquipmentMeta(_sourceEquipmentMID);
            if (_meta == null)
            {
                return;
            }

            _currEvolveIndex = evolveIndex;
            _evolveMIDs = _meta._BreakTargetIds();
            _evolveLevels = _meta._UnlockLevel();
            _evolveMaterialMIDLists = _meta._SuitMaterialGroups();
            _evolveMaterialFidLists = _meta.GetEvolveMaterialFidLists();
            _evolveTypes = _meta.GetEvolveTypes();

            // Publishes the source and the chosen option to the animation page's statics.
            // SwitchEvolveCallBack keeps the index current.
            MonoEquipmentEvoUpAniPageManager._sourceEquipmentID = _meta.dbID;
            MonoEquipmentEvoUpAniPageManager._sourceEquipmentEvolveIndex = _currEvolveIndex;

            _title = new EquipmentTitle(_sourceEquipmentMID);
            _title.go.transform.position = _backButton.transform.position;
            // The title sits at a fixed offset from the back button, and later elements are placed
            // relative to the title.
            _title.go.transform.position += new Vector3(460f, -5f, 0f);

            _panel = new BaseStaticPanel(210, 36, 36);
            Transform panelSub1 = _panel.AddPanelTitle(6f, 2f, 2f);
            CommonMenuUIData.SetText(panelSub1, "LV." + _meta.Level, CommonMenuUIData.smFontSize22WhiteBlack, true);
            panelSub1 = _panel.AddPanelTitle(6f, 2f, 2f);
            CommonMenuUIData.SetText(panelSub1, LocalizationGeneralLogicData._get(TITLE_NUM_TEXT_ID) + " " + 0, CommonMenuUIData.smFontSize22WhiteBlack, true);
            // Right-aligns the panel: its reference X is half the screen width minus a 40 margin
            // minus the panel's own width.
            TransformExtension.SetPositionX(_panel.GetReferGO().transform, GlobalVars.SCREEN_WIDTH / 2 - 40 - _panel.GetReferWidth());
            TransformExtension.SetPositionY(_panel.GetReferGO().transform, _title.go.transform.position.y - 60f);
            TransformExtension.SetPositionZ(_panel.GetReferGO().transform, 150f);

            _inputEquipFrame = new EquipmentFrame(EquipmentFrameButtonCallBackUID, _sourceEquipmentMID);
            _inputEquipFrame.SetParent(_inputEquipFrame.m_mainGO.transform);
            TransformExtension.SetPositionX(_inputEquipFrame.go.transform, -GlobalVars.SCREEN_WIDTH / 2 + 150);
            TransformExtension.SetPositionY(_inputEquipFrame.go.transform, _title.go.transform.position.y - 118f);
            _inputEquipFrame.SetViewEquipAction(ViewInputEquipmentCallBack);

            _outputEquipFrameLists = new List<EquipmentFrame>();
            // Every output frame starts at the same spot, 150 left of the panel.
            // UpdateEvoUpButtonView then fans them out by their distance from the current option.
            for (int i = 0; i < _evolveMIDs.Count; i++)
            {
                _outputEquipFrameLists.Add(new EquipmentFrame(EquipmentFrameButtonCallBackMeteID, _evolveMIDs[i], 1, meteType: _meta.GetItemType()));
                _outputEquipFrameLists[i].SetParent(_outputEquipFrameLists[i].m_mainGO.transform);
                TransformExtension.SetPositionX(_outputEquipFrameLists[i].go.transform, _panel.GetReferGO().transform.position.x - 150f);
                TransformExtension.SetPositionY(_outputEquipFrameLists[i].go.transform, _inputEquipFrame.go.transform.position.y);
                _outputEquipFrameLists[i].SetViewEquipAction(ViewOutputEquipmentCallBack);
            }

            // The stack spans (n-1)/2 steps each side of the first frame in X and Y, and (n-1)
            // steps behind it in Z. For n = 3, X runs from x0-25 to x0+25 and Z from z0 to z0+0.8.
            // Index 0 is read, so at least one evolve target is required.
            _minPosX = _outputEquipFrameLists[0].go.transform.position.x - (_outputEquipFrameLists.Count - 1) / 2f * SWITCH_RELATIVE_INTERVAL;
            _minPosY = _outputEquipFrameLists[0].go.transform.position.y - (_outputEquipFrameLists.Count - 1) / 2f * SWITCH_RELATIVE_INTERVAL;
            _minPosZ = _outputEquipFrameLists[0].go.transform.position.z;
            _maxPosX = _outputEquipFrameLists[0].go.transform.position.x + (_outputEquipFrameLists.Count - 1) / 2f * SWITCH_RELATIVE_INTERVAL;
            _maxPosY = _outputEquipFrameLists[0].go.transform.position.y + (_outputEquipFrameLists.Count - 1) / 2f * SWITCH_RELATIVE_INTERVAL;
            _maxPosZ = _outputEquipFrameLists[0].go.transform.position.z + (_outputEquipFrameLists.Count - 1) * SWITCH_BACKWARD_INTERVAL;
            
            // The vertex Y lies between the bounds at 0.485 + 0.02n of the way up. This fraction
            // is at least 0.505 for any n ≥ 1, so the vertex is nearer _maxPosY and the base of
            // the square root below is positive.
            float panY = Mathf.Lerp(_minPosY, _maxPosY, PERSPECIVE_POWER + 0.02f * _outputEquipFrameLists.Count);
            // k is solved so that the curve also passes through (_maxPosX, _maxPosY). These values
            // feed only the switch animation, which exists only when there are two or more
            // targets.
            _k = Mathf.Pow((_minPosX - _maxPosX) / (2 * panY * (_minPosY - _maxPosY) - (_minPosY * _minPosY - _maxPosY * _maxPosY)), 0.5f);
            _a = -_k * panY;
            // a = -k*panY puts the vertex at panY. w is chosen so that the curve passes through
            // (_minPosX, _minPosY); the curve's largest X, equal to w, occurs at panY.
            _w = _minPosX + Mathf.Pow(_k * _minPosY + _a, 2);

            GameObject arrow = Instantiate(AssetBundleManager.GetInstance().LoadEveryTimeAsset<GameObject>("MenusV2/Equipment/EvoArrow"))as GameObject;
            // The arrow is centred between the input frame and the current output frame.
            arrow.transform.localPosition = new Vector3((_outputEquipFrameLists[_currEvolveIndex].go.transform.position.x + _inputEquipFrame.go.transform.position.x) / 2f, _inputEquipFrame.go.transform.position.y, 150f);
            arrow.transform.parent = transform;
            arrow.GetComponent<SpriteRenderer>().sprite = arrow.GetComponent<MonoSpriteContainer>().sprites[GetArrowSpriteIndex()];

            _evoUpButton = Instantiate(AssetBundleManager.GetInstance().LoadEveryTimeAsset<GameObject>("MenusV2/Equipment/EvoUpButton"))as GameObject;
            _evoUpButton.name = "EvoUpButton";
            // The evolve button sits 105 right of the panel, at 152/512 of the real screen height
            // below the centre.
            _evoUpButton.transform.localPosition = new Vector3(_panel.GetReferGO().transform.position.x + 105f, -GlobalVars.REAL_SCREEN_HEIGHT * 152f / 512f, 150f);
            _evoUpPurposeButton = new EvoUpButton(_evoUpButton.transform, EvoUpCallBack);

            // The switch button and its 50-unit arrow shift appear only when there is more than
            // one target. It sits 150 left of the current output frame.
            if (_evolveMIDs.Count > 1)
            {
                _switchButton = Instantiate(AssetBundleManager.GetInstance().LoadEveryTimeAsset<GameObject>("MenusV2/Equipment/SwitchEvolveButton"))as GameObject;
                _switchButton.name = "SwitchEvolveButton";
                _switchButton.transform.localPosition = new Vector3(_outputEquipFrameLists[_currEvolveIndex].go.transform.position.x - 150f, _outputEquipFrameLists[_currEvolveIndex].go.transform.position.y, 150f);
                _switchEvolveButton = new GeneralFunctionButtonBase(_switchButton.transform, SwitchEvolveCallBack, 70, 70);
                TransformExtension.AddPositionX(arrow.transform, 50f);
            }


            // Panel Number Animator
            if (_panelValueStripText == null)
            {
                _panelValueStripText = new TextNumIncrement();
            }


            // local material frames
            ResetMaterialsDict();


            // input/output evolve info
            if (_meta.GetItemType() != 8)
            {
                // Item type 8 goes to the chip layout. Every other type gets the five-slot layout
                // that also fills _materialsDict.
                ShowInputOutputEvolveInfo();
            }
            else
            {
                ShowInputOutputChipEvolveInfo();
            }
            
            // Must come after the material rows are built, because its checks index
            // _materialFrameLists.
            UpdateEvoUpButtonView();
            
        }
        
        /// <summary>
        /// Builds one five-slot row per option. A nonzero MID whose meta lookup succeeds yields a
        /// frame keyed by that meta's material id, which is also recorded with InputMaterial. A
        /// failed lookup yields a masked frame keyed by MID. Zero or missing entries yield empty
        /// frames. Entries past the fifth are ignored.
        /// </summary>
        private void ShowInputOutputEvolveInfo()
        {
            _materialFrameLists = new List<List<EquipmentFrame>>();

            _canBeEvoluteList = new List<bool>();
            _isOptimizable = new List<bool>();
            // Halfway between the left screen edge and the panel, minus 278, using integer maths.
            // With screen width 1000 and panel X 300: (-500+300)/2 - 278 = -378, giving slots at
            // -378, -239, -100, 39 and 178.
            int posX = (-GlobalVars.SCREEN_WIDTH / 2 + (int)_panel.GetReferGO().transform.position.x) / 2 - 278;
            for (int i = 0; i < _evolveMaterialMIDLists.Count; i++)
            {
                List<EquipmentFrame> tempMaterialFrameList = new List<EquipmentFrame>();
                List<int> tempMaterialMIDList = _evolveMaterialMIDLists[i];

                for (int j = 0; j < MAX_MATERIAL_NUM; j++)
                {
                    EquipmentFrame materialFrame;
                    if (j < tempMaterialMIDList.Count && tempMaterialMIDList[j] != 0)
                    {
                        // The option index i is passed as the second argument to the lookup.
                        EquipmentMetaBase tempMeta = EquipmentGeneralLogic.GetEquipmentMetaByMIDAndLevel(tempMaterialMIDList[j], i);
                        if (tempMeta != null)
                        {
                            materialFrame = new EquipmentFrame(MaterialDropHintByUIDCallBack, tempMeta.GetMaterialID());
                            InputMaterial(tempMeta.GetMaterialID(), i);
                        }
                        else
                        {
                            materialFrame = new EquipmentFrame(MaterialDropHintByMIDCallBack, tempMaterialMIDList[j], 1);
                            materialFrame.ShowMask();
                            materialFrame.ShowMaterialMask();
                        }
                    }
                    else
                    {
                        materialFrame = new EquipmentFrame(null, 0, 0);
                    }
                    materialFrame.SetParent(materialFrame.m_mainGO.transform);
                    TransformExtension.SetPositionX(materialFrame.go.transform, posX + j * FRAME_INTERVAL);
                    TransformExtension.SetPositionY(materialFrame.go.transform, _evoUpButton.transform.position.y);
                    tempMaterialFrameList.Add(materialFrame);
                }
                _materialFrameLists.Add(tempMaterialFrameList);
                // Non-chip options are never blocked by these lists. Their real checks run in
                // UpdateEvoUpButtonView through the frames' match state.
                _canBeEvoluteList.Add(true);
                _isOptimizable.Add(false);
            }
        }
        
        /// <summary>
        /// Each option's row holds a first set of frames for its MIDs, a second set for the same
        /// MIDs at slot offset 2, and a final frame for MID 8005. With two MIDs they occupy slots
        /// 0-1, 2-3 and 4. Each group must have at least one MID, because the text tips read
        /// element [0].
        /// </summary>
        private void ShowInputOutputChipEvolveInfo()
        {
            _materialFrameLists = new List<List<EquipmentFrame>>();
            
            _canBeEvoluteList = new List<bool>();
            _isOptimizable = new List<bool>();
            int materialNum = 0;
            int stuffNum = 2;
            int posX = (-GlobalVars.SCREEN_WIDTH / 2 + (int)_panel.GetReferGO().transform.position.x) / 2 - 278;
            
            for (int i = 0; i < _evolveMaterialMIDLists.Count; i++)
            {
                List<EquipmentFrame> tempMaterialFrameList = new List<EquipmentFrame>();                //包括所有格子
                List<EquipmentFrame> tempMaterialFrameListWOX = new List<EquipmentFrame>();
                List<int> tempMaterialMIDList = _evolveMaterialMIDLists[i];
                List<int> tempMaterialFidList = _evolveMaterialFidLists[i];
                for (int j = 0; j < tempMaterialMIDList.Count; j++)
                {
                    int tempFid = tempMaterialFidList[j];
                    EquipmentMetaBase tempMeta = EquipmentMetaBase.CreateEquipmentMeta(tempMaterialMIDList[j], tempFid);
                    EquipmentFrame materialFrame = new EquipmentFrame(PetMaterialDropHintByMIDCallBack, tempMaterialMIDList[j], tempMeta);
                    materialFrame.SetParent(materialFrame.m_mainGO.transform);
                    TransformExtension.SetPositionX(materialFrame.go.transform, posX + (j + materialNum) * FRAME_INTERVAL);
                    TransformExtension.SetPositionY(materialFrame.go.transform, _evoUpButton.transform.position.y);
                    tempMaterialFrameList.Add(materialFrame);
                }

                GameObject matNumTip = Instantiate(AssetBundleManager.GetInstance().LoadEveryTimeAsset<GameObject>("MenusV2/General/GeneralWarningText"))as GameObject;
                matNumTip.name = "EvoUpChipText";
                matNumTip.transform.position = tempMaterialFrameList[0].go.transform.position + new Vector3(0f, 90f, 0f);
                matNumTip.transform.parent = transform;
                CommonMenuUIData.SetText(matNumTip.transform, 10992, CommonMenuUIData.smFontSize12GrayBlack, true);

                int consumeChipNum = 0;
                for (int j = 0; j < tempMaterialMIDList.Count; j++)
                {
                    EquipmentMetaBase tempMeta = EquipmentGeneralLogic.GetEquipmentMeta(PetChipMeta.GetPetIDByMID(tempMaterialMIDList[j]));
                    // Falls back to creating a meta from the MID only when the lookup returns
                    // null.
                    tempMeta = tempMeta == null ? EquipmentMetaBase.CreateEquipmentMeta(tempMaterialMIDList[j]): tempMeta;
                    EquipmentFrame materialFrame = new EquipmentFrame(PetMaterialDropHintByMIDCallBack, tempMaterialMIDList[j], tempMeta, fid: tempMaterialFidList[j]);
                    materialFrame.SetParent(materialFrame.m_mainGO.transform);
                    TransformExtension.SetPositionX(materialFrame.go.transform, posX + (j + stuffNum) * FRAME_INTERVAL);
                    TransformExtension.SetPositionY(materialFrame.go.transform, _evoUpButton.transform.position.y);
                    tempMaterialFrameList.Add(materialFrame);
                    tempMaterialFrameListWOX.Add(materialFrame);
                    // Only PetChipMeta materials count, adding max(fid - GetPetID(), 0). A fid of
                    // 30 against a pet ID of 12 adds 18, and a pet ID above the fid adds 0.
                    consumeChipNum += tempMeta is PetChipMeta? Mathf.Max(tempMaterialFidList[j] - (tempMeta as PetChipMeta).GetPetID(),0) : 0; 
                }

                GameObject chipNumTip = Instantiate(AssetBundleManager.GetInstance().LoadEveryTimeAsset<GameObject>("MenusV2/General/GeneralWarningText"))as GameObject;
                chipNumTip.name = "MyChipText";
                // The second tip is centred half a slot right of the second set's first frame, 90
                // above the row.
                chipNumTip.transform.position = tempMaterialFrameListWOX[0].go.transform.position + new Vector3(FRAME_INTERVAL / 2, 90f, 0f);
                chipNumTip.transform.parent = transform;
                CommonMenuUIData.SetText(chipNumTip.transform, 10993, CommonMenuUIData.smFontSize12GrayBlack, true);


                EquipmentMetaBase evoEquip = EquipmentGeneralLogic.GetEquipmentMeta(PetChipMeta.GetPetIDByMID(8005));
                // Unlike the loop above, this falls back whenever the lookup is not a PetChipMeta,
                // not only when it is null.
                evoEquip = evoEquip is PetChipMeta ? evoEquip : EquipmentMetaBase.CreateEquipmentMeta(8005);
                EquipmentFrame evoFrame = new EquipmentFrame(PetMaterialDropHintByMIDCallBack, 8005, evoEquip);
                evoFrame.SetParent(evoFrame.m_mainGO.transform);
                TransformExtension.SetPositionX(evoFrame.go.transform, posX + (tempMaterialMIDList.Count + stuffNum) * FRAME_INTERVAL);
                TransformExtension.SetPositionY(evoFrame.go.transform, _evoUpButton.transform.position.y);
                tempMaterialFrameList.Add(evoFrame);
                tempMaterialFrameListWOX.Add(evoFrame);

                // Relies on evoEquip being a PetChipMeta after the fallback on the line before. If
                // CreateEquipmentMeta(8005) returns another type, the cast gives null and this throws.
                int physChipNum = (evoEquip as PetChipMeta).GetPetID();
                //剩余消耗芯片大于提升目标素材数量，蒙黑
                if (consumeChipNum > physChipNum)
                {
                    // Only the second set and the 8005 frame are darkened. The first set of frames
                    // is never masked.
                    foreach (EquipmentFrame mat in tempMaterialFrameListWOX)
                    {
                        mat.ShowMask();
                        mat.ShowMaterialMask();
                    }
                }
                
                _materialFrameLists.Add(tempMaterialFrameList);
                // These two flags drive IsMetNextLevelMinMaterialNum and IsEvoUpIndicatorShowed
                // for chip items.
                _canBeEvoluteList.Add(consumeChipNum <= physChipNum);
                _isOptimizable.Add(consumeChipNum > 0);             //当前素材可强化
            }
        }
        
    	/// <summary>
    	/// Re-run from Init and at the end of each switch animation. It snaps every frame to its
    	/// exact resting layout and re-evaluates the evolve conditions. The level text turns red
    	/// when the required level exceeds CurMaxTeamCapacity.
    	/// </summary>
    	private void UpdateEvoUpButtonView()
        {
            CommonMenuUIData.SetText(_panel.GetItemT(1), LocalizationGeneralLogicData._get(TITLE_NUM_TEXT_ID) + " " + _evolveLevels[_currEvolveIndex]
                , _evolveLevels[_currEvolveIndex] <= PlayerGeneralLogicV2.CurMaxTeamCapacity()? CommonMenuUIData.smFontSize22WhiteBlack: CommonMenuUIData.smFontSize22RedBlack, true);
                
            for (int i = 0; i < _outputEquipFrameLists.Count; i++)
            {
                // How many steps behind the current option frame i sits, wrapping around. With 3
                // frames and current index 1, frames 0, 1 and 2 get 2, 0 and 1.
                int deltaEvolveIndex = (i < _currEvolveIndex? i + _outputEquipFrameLists.Count - _currEvolveIndex: i - _currEvolveIndex);
                // Centres the offsets: for n = 3, deltas 0, 1 and 2 give -25, 0 and 25. The same
                // offset is applied to Y, so the stack runs diagonally. Scales are 1, 0.9 and 0.8.
                float posDeltaX = (deltaEvolveIndex - (_outputEquipFrameLists.Count - 1) / 2f) * SWITCH_RELATIVE_INTERVAL;
                float posZ = deltaEvolveIndex * SWITCH_BACKWARD_INTERVAL;
                float factor = 1 - deltaEvolveIndex * 0.1f;
                TransformExtension.SetPositionX(_outputEquipFrameLists[i].go.transform, _panel.GetReferGO().transform.position.x - 150f + posDeltaX);
                TransformExtension.SetPositionY(_outputEquipFrameLists[i].go.transform, _inputEquipFrame.go.transform.position.y + posDeltaX);
                TransformExtension.SetPositionZ(_outputEquipFrameLists[i].go.transform, 200f + posZ);
                _outputEquipFrameLists[i].go.transform.localScale = Vector3.one * factor;
            }

            for (int i = 0; i < _materialFrameLists.Count; i++)
            {
                for (int j = 0; j < _materialFrameLists[i].Count; j++)
                {
                    // Hidden rows are zero-scaled and left at 180 degrees. SwitchEvolveCallBack
                    // and the animation depend on this starting angle.
                    if (i == _currEvolveIndex)
                    {
                        _materialFrameLists[i][j].go.transform.localScale = Vector3.one;
                        TransformExtension.SetEulerAnglesZ(_materialFrameLists[i][j].go.transform, 0f);
                    }
                    else
                    {
                        _materialFrameLists[i][j].go.transform.localScale = Vector3.zero;
                        TransformExtension.SetEulerAnglesZ(_materialFrameLists[i][j].go.transform, 180f);
                    }
                }
            }
            
            EquipmentMetaBase evoEquip = EquipmentMetaBase.CreateEquipmentMeta(_evolveMIDs[_currEvolveIndex]);
            // The button starts disabled. Only the final branch re-enables it and turns its text
            // red.
            _evoUpPurposeButton.SwitchButtonToDisableState();
            CommonMenuUIData.SetText(_evoUpButton.transform.Find("ButtonText"), TITLE_CONSUME_TEXT_ID, CommonMenuUIData.smFontSize22WhiteBlack, true);
            // Branches run in priority order and the first failing check decides the single
            // warning shown.
            if (!_meta.CanBeEvoluted())
            {
                ShowWarningText(EVOLVE_WARNING_1_TEXT_ID);
            }
            else if (IsNotMetMinMaterialNum())
            {
                ShowWarningText(EVOLVE_WARNING_7_TEXT_ID);
            }
            else if (!IsMetNextLevelMinMaterialNum())
            {
                ShowWarningText(EVOLVE_WARNING_2_TEXT_ID);
            }
            else if (_evolveLevels[_currEvolveIndex] > PlayerGeneralLogicV2.CurMaxTeamCapacity())
            {
                ShowWarningText(EVOLVE_WARNING_3_TEXT_ID);
            }
            else if (evoEquip == null || IsMaterialInEquip(evoEquip, _meta))
            {
                ShowWarningText(EVOLVE_WARNING_4_TEXT_ID);
            }
            else if (IsEvoUpMaterialSingular())
            {
                ShowWarningText(EVOLVE_WARNING_5_TEXT_ID);
            }
            else
            {
                // Text ID 0 makes ShowWarningText only clear the old warning.
                ShowWarningText(IsEvoUpIndicatorShowed()? EVOLVE_WARNING_6_TEXT_ID: 0);
                _evoUpPurposeButton.SwitchButtonToEnableState();
                CommonMenuUIData.SetText(_evoUpButton.transform.Find("ButtonText"), TITLE_CONSUME_TEXT_ID, CommonMenuUIData.smFontSize22WhiteRed, true);
            }
        }
    	
    	/// <summary>
    	/// Non-chip only. For each filled, unmatched slot, it compares the count that
    	/// EquipmentGeneralLogic.IsReachMinMaterialNum returns for the MID with the number of
    	/// matched frames of that MID in the row. If 2 are required and 1 matches, it returns true.
    	/// </summary>
    	private bool IsNotMetMinMaterialNum()
        {
            if (_meta.GetItemType() != 8)
            {
                for (int i = 0; i < _materialFrameLists[_currEvolveIndex].Count; i++)
                {
                    if (_materialFrameLists[_currEvolveIndex][i].GetMasterID() != 0)
                    {
                        if (_materialFrameLists[_currEvolveIndex][i].GetMatchType() == null)
                        {
                            int mid = _materialFrameLists[_currEvolveIndex][i].GetMasterID();
                            if (EquipmentGeneralLogic.IsReachMinMaterialNum(mid) > GetMaterialNumInMaterialList(mid))
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
            return false;
        }
        
        /// <summary>
        /// For non-chip items, any filled slot without a match fails. Chip items use the flag
        /// computed during layout.
        /// </summary>
        private bool IsMetNextLevelMinMaterialNum()
        {
            if (_meta.GetItemType() != 8)
            {
                for (int i = 0; i < _materialFrameLists[_currEvolveIndex].Count; i++)
                {
                    if (_materialFrameLists[_currEvolveIndex][i].GetMasterID() != 0)
                    {
                        if (_materialFrameLists[_currEvolveIndex][i].GetMatchType() == null)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            
            return _canBeEvoluteList[_currEvolveIndex];
        }
        
        /// <summary>
        /// Walks team slots 1 to 6 and sums the cost of each slot's equipment. For any slot holding
        /// an item with the source's material ID, it tests whether swapping the source's cost for
        /// the target's exceeds MaxTeamPower. Example: slot cost 90, target 15, source 10, max 94
        /// gives 95 &gt; 94, so it returns true.
        /// </summary>
        private bool IsMaterialInEquip(EquipmentMetaBase evoMeta, EquipmentMetaBase meta)
        {
            int maxCapacity = PlayerGeneralLogicV2.MaxTeamPower();
            for (int i = 1; i <= 6; i++)
            {
                int[] equipIDs = PlayerGeneralLogicV2.GetPetEquipIDs(i);
                
                int cost = 0;
                bool isValid = false;
                for (int j = 0; j < equipIDs.Length; j++)
                {
                    if (equipIDs[j] > 0)
                    {
                        EquipmentMetaBase equipInfo = EquipmentGeneralLogic.GetEquipmentMeta(equipIDs[j]);
                        if (equipInfo != null)
                        {
                            cost += equipInfo.GetCost();
                            
                            if (equipInfo.GetMaterialID() == meta.GetMaterialID())
                            {
                                isValid = true;
                            }
                        }
                    }
                }

                if (isValid)
                {
                    if (cost + evoMeta.GetCost() - meta.GetCost() > maxCapacity)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// True when any filled slot's match reports IsLock().
        /// </summary>
        private bool IsEvoUpMaterialSingular()
        {
            for (int i = 0; i < _materialFrameLists[_currEvolveIndex].Count; i++)
            {
                if (_materialFrameLists[_currEvolveIndex][i].GetMasterID() != 0)
                {
                    if (_materialFrameLists[_currEvolveIndex][i].GetMatchType() != null)
                    {
                        if (_materialFrameLists[_currEvolveIndex][i].GetMatchType().IsLock())
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    	
    	/// <summary>
    	/// Only item type 8 can show the extra notice. Every other type returns false.
    	/// </summary>
    	private bool IsEvoUpIndicatorShowed()
        {         
        	if (_meta.GetItemType() == 8)
            {
                return _isOptimizable[_currEvolveIndex];
            }
            return false;
        }

        /// <summary>
        /// Removes the previous warning found by its fixed name, then adds a new one 100 above the
        /// button. The chip tips use other names, so they are never removed here.
        /// </summary>
        private void ShowWarningText(int textId)
        {
            if (transform.Find("GeneralWarningText"))
            {
                Destroy(transform.Find("GeneralWarningText").gameObject);
            }
            if (textId > 0)
            {
                GameObject evoWarningText = Instantiate(AssetBundleManager.GetInstance().LoadEveryTimeAsset<GameObject>("MenusV2/General/GeneralWarningText"))as GameObject;
                evoWarningText.name = "GeneralWarningText";
                evoWarningText.transform.position = _evoUpButton.transform.position + new Vector3(0f, 100f, 0f);
                evoWarningText.transform.parent = transform;
                CommonMenuUIData.SetText(evoWarningText.transform, textId, CommonMenuUIData.smFontSize22RedBlack, true);
            }
        }

        public void Start()
        {

        }

        /// <summary>
        /// While any of the five tagged dialogs exists, nothing on the page reacts. The switch
        /// timer also pauses, because UpdateSwitchFrames is called after this check.
        /// </summary>
        public void Update()
        {
            if (GameObject.FindWithTag("ConnectionDialog") != null ||
                GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null ||
                GameObject.FindWithTag("GeneralDoubleButtonDialog") != null ||
                GameObject.FindWithTag("MaterialDropHintDialog") != null)
            {
                return;
            }
            UpdateSwitchFrames();
            _backButton.CheckButtonDown();
            if (_evoUpPurposeButton != null)
            {
                _evoUpPurposeButton.CheckButtonDown();
            }
            if (_switchEvolveButton != null)
            {
                _switchEvolveButton.CheckButtonDown();
            }
            for (int i = 0; i < _materialFrameLists.Count; i++)
            {
                for (int j = 0; j < _materialFrameLists[i].Count; j++)
                {
                    if (i == _currEvolveIndex)
                    {
                        _materialFrameLists[i][j].CheckButtonDown();
                    }
                }
            }
            _inputEquipFrame.CheckButtonDown();
            _outputEquipFrameLists[_currEvolveIndex].CheckButtonDown();
        }

        /// <summary>
        /// Each frame moves a fraction Time.deltaTime / 0.5 of the total path. The frame that was
        /// at the front travels along the parabola to the back and shrinks by (n-1)*0.1 in total.
        /// Every other frame steps one place forward and grows by 0.1. When the timer expires, the
        /// remainder is not stepped; UpdateEvoUpButtonView snaps everything into place instead.
        /// </summary>
        public void UpdateSwitchFrames()
        {
            // panel number animation
            if (_panelValueStripText != null)
            {
                _panelValueStripText.Update();
            }


            // switch animation
            if (_btnTimer > 0f)
            {
                _btnTimer -= Time.deltaTime;
                if (_btnTimer <= 0f)
                {
                    _btnTimer = 0f;
                    UpdateEvoUpButtonView();
                }
                else
                {
                    float factor = Time.deltaTime / SWITCH_ANIMATION_DURATION;
                    for (int i = 0; i < _outputEquipFrameLists.Count; i++)
                    {
                        if (i == _nextEvolveIndex)
                        {
                            TransformExtension.AddPositionY(_outputEquipFrameLists[i].go.transform, (_maxPosY - _minPosY) * factor);
                            TransformExtension.AddPositionZ(_outputEquipFrameLists[i].go.transform, (_maxPosZ - _minPosZ) * factor);
                            // X is recomputed from the new Y rather than stepped, so the frame
                            // swings out past _maxPosX around the vertex before settling behind
                            // the stack.
                            TransformExtension.SetPositionX(_outputEquipFrameLists[i].go.transform, -Mathf.Pow(_k * _outputEquipFrameLists[i].go.transform.position.y + _a, 2) + _w);
                            _outputEquipFrameLists[i].go.transform.localScale -= (_outputEquipFrameLists.Count - 1) * 0.1f * Vector3.one * factor;
                        }
                        else
                        {
                            _outputEquipFrameLists[i].go.transform.position += new Vector3(-SWITCH_RELATIVE_INTERVAL, -SWITCH_RELATIVE_INTERVAL, -SWITCH_BACKWARD_INTERVAL) * factor;
                            _outputEquipFrameLists[i].go.transform.localScale += 0.1f * Vector3.one * factor;
                        }
                    }
                    for (int i = 0; i < _materialFrameLists[_currEvolveIndex].Count; i++)
                    {
                        // The outgoing and incoming rows each turn 180 degrees over the animation.
                        // The outgoing row goes from 0 to 180 and the incoming one from 180 to
                        // 360.
                        TransformExtension.AddEulerAnglesZ(_materialFrameLists[_currEvolveIndex][i].go.transform, 180f * factor);
                    }
                    for (int i = 0; i < _materialFrameLists[_nextEvolveIndex].Count; i++)
                    {
                        TransformExtension.AddEulerAnglesZ(_materialFrameLists[_nextEvolveIndex][i].go.transform, 180f * factor);
                    }
                }
            }
        }

        /// <summary>
        /// Tears down every view this page created, then destroys its own GameObject. Callers still
        /// read fields afterwards, which works because Unity defers the object's destruction to the
        /// end of the frame.
        /// </summary>
        public void Destroy()
        {
            if (_panelValueStripText != null)
            {
                _panelValueStripText.Destroy();
                _panelValueStripText = null;
            }

            for (int i = 0; i < _materialFrameLists.Count; i++)
            {
                for (int j = 0; j < _materialFrameLists[i].Count; j++)
                {
                    _materialFrameLists[i][j].DestroyView();
                }
            }

            // Clears the shared materials, so anything that needs them must read them before this
            // call, as DoEvoUpCallBack does.
            ResetMaterialsDict();

            _title.ajbw();
            _panel.Dispose();

            _inputEquipFrame.DestroyView();
            for (int i = 0; i < _outputEquipFrameLists.Count; i++)
            {
                _outputEquipFrameLists[i].DestroyView();
            }

            _backButton.Destroy();
            Destroy(_evoUpButton);
            _evoUpPurposeButton = null;
            Destroy(_switchButton);
            _switchEvolveButton = null;
            Destroy(gameObject);
        }

        /// <summary>
        /// Reads _from and the static MID after Destroy and only then zeroes the MID. The detail
        /// page is reopened with the source meta and mode 3 unless one already exists.
        /// </summary>
        public void BackCallBack()
        {
            Destroy();

            switch (_from)
            {
                case FROM_BOX_TO_EVO_UP:
                    if (GameObject.FindWithTag("EquipmentDetailPageManager") == null)
                    {
                        Instantiate(AssetBundleManager.GetInstance().LoadEveryTimeAsset<GameObject>("MenusV2/Equipment/EquipmentDetailPageManager"))
                            .name = "EquipmentDetailPageManager";
                        GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>()
                            .Init(EquipmentGeneralLogic.GetEquipmentMeta(_sourceEquipmentMID), 3);
                    }
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            _sourceEquipmentMID = 0;
        }

        /// <summary>
        /// Ignored mid-switch. With a single evolve type it evolves at once. Otherwise it opens a
        /// confirmation dialog whose confirm action is DoEvoUpCallBack, unless such a dialog
        /// already exists.
        /// </summary>
        public void EvoUpCallBack()
        {
            if (_btnTimer > 0f)
            {
                return;
            }
            if (_evolveTypes.Count == 1)
            {
                DoEvoUpCallBack();
            }
            else if (GameObject.FindWithTag("GeneralDoubleButtonDialog") == null)
            {
                GameObject evoUpAlerter = Instantiate(AssetBundleManager.GetInstance().LoadEveryTimeAsset<GameObject>("MenusV2/General/GeneralDoubleButtonDialog")) as GameObject;
                evoUpAlerter.GetComponent<MonoGeneralDoubleButtonDialog>().Init(10470, 14244, 0, 0, 10006, 10040, DoEvoUpCallBack);
                evoUpAlerter.name = "EvoUpAlertDialog";
                TransformExtension.SetPositionZ(evoUpAlerter.transform, -2f);
            }
        }

        /// <summary>
        /// Chip items send only an evolve status request keyed by the item's UID. Other items send
        /// a packet only when layout recorded at least one material for the current option. In
        /// every case the page is destroyed afterwards.
        /// </summary>
        public void DoEvoUpCallBack()
        {
            if (_meta.GetItemType() == 8)
            {
                RequestStatusManager.RequestEvolveStatus(_meta.GetUID());
            }
            else if (_materialsDict.ContainsKey(_currEvolveIndex))
            {
                EquipmentEvoUpPacket packet = new EquipmentEvoUpPacket(_sourceEquipmentMID, _evolveMIDs[_currEvolveIndex], _materialsDict[_currEvolveIndex]);
                bool isSend = MonoNetworkManagerV2.GetInstance().SendPack(packet);

                // Converts the five recorded ids back to each material's dbID and level for the
                // animation page. Empty slots and ids without a meta give 0. This must run before
                // Destroy resets the dictionary.
                int[] mids = new int[5];
                int[] levels = new int[5];
                for (int i = 0; i < 5; i++)
                {
                    int mid = 0;
                    int level = 0;
                    if (_materialsDict[_currEvolveIndex][i] != 0)
                    {
                        EquipmentMetaBase temp = EquipmentGeneralLogic.GetEquipmentMeta(_materialsDict[_currEvolveIndex][i]);
                        if (temp != null)
                        {
                            mid = temp.dbID;
                            level = temp.Level;
                        }
                    }
                    mids[i] = mid;
                    levels[i] = level;
                }

                MonoEquipmentEvoUpAniPageManager.SetMaterialList(mids, levels);
            }

            Destroy();
            _sourceEquipmentMID = 0;
        }
        
        /// <summary>
        /// Leaves and opens the detail page for the target MID, unless a detail page named
        /// EquipmentDetailPageManager already exists.
        /// </summary>
        public void EquipmentFrameButtonCallBackMeteID(int equipID)
        {
            if (_btnTimer > 0f)
            {
                return;
            }
            if (GameObject.Find("EquipmentDetailPageManager") == null)
            {
                Destroy();

                Instantiate(AssetBundleManager.GetInstance().LoadEveryTimeAsset<GameObject>("MenusV2/Equipment/EquipmentDetailPageManager"))
                    .name = "EquipmentDetailPageManager";
                GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>()
                    .Init(equipID, 1, 0, 12);
            }
        }

        public void EquipmentFrameButtonCallBackUID(int equipID)
        {
            if (_btnTimer > 0f)
            {
                return;
            }
            if (GameObject.Find("EquipmentDetailPageManager") == null)
            {
                Destroy();

                Instantiate(AssetBundleManager.GetInstance().LoadEveryTimeAsset<GameObject>("MenusV2/Equipment/EquipmentDetailPageManager"))
                    .name = "EquipmentDetailPageManager";
                GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>()
                    .Init(0, 0, equipID, 12);
            }
        }

        /// <summary>
        /// Unlike the two handlers above, it destroys the page before checking whether a detail
        /// page already exists.
        /// </summary>
        public void ViewInputEquipmentCallBack(int equipmentMID, int equipmentLevel, int equipmentUID)
        {
            if (_btnTimer > 0f)
            {
                return;
            }

            Destroy();

            if (GameObject.FindWithTag("EquipmentDetailPageManager") == null)
            {
                Instantiate(AssetBundleManager.GetInstance().LoadEveryTimeAsset<GameObject>("MenusV2/Equipment/EquipmentDetailPageManager"))
                    .name = "EquipmentDetailPageManager";
                GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>()
                    .Init(equipmentMID, equipmentLevel, equipmentUID, 12);
            }
        }

        public void ViewOutputEquipmentCallBack(int equipmentMID, int equipmentLevel, int equipmentUID)
        {
            // Drops the UID, so an output frame always opens the detail page by MID and level
            // only.
            ViewInputEquipmentCallBack(equipmentMID, equipmentLevel, 0);
        }

        /// <summary>
        /// Advances with wraparound, so with 3 options index 2 goes to 0. The level number counts
        /// from the old level to the new one over the same half second as the frames. The incoming
        /// row is shown flipped at 180 degrees so the animation can spin it face up.
        /// </summary>
        public void SwitchEvolveCallBack()
        {
            if (_btnTimer > 0f)
            {
                return;
            }
            _nextEvolveIndex = _currEvolveIndex;
            _currEvolveIndex = (_currEvolveIndex + 1) % _evolveMIDs.Count;
            MonoEquipmentEvoUpAniPageManager._sourceEquipmentEvolveIndex = _currEvolveIndex;

            if (_panelValueStripText != null)
            {
                _panelValueStripText.CreateNumIncrementAnimatorFromCurrent(_panel.GetItemT(1), SWITCH_ANIMATION_DURATION, _evolveLevels[_nextEvolveIndex]
                    , _evolveLevels[_currEvolveIndex], LocalizationGeneralLogicData._get(TITLE_NUM_TEXT_ID) + " {0}", CommonMenuUIData.smFontSize22WhiteBlack, true);
            }
            _btnTimer = SWITCH_ANIMATION_DURATION;
            for (int i = 0; i < _materialFrameLists[_currEvolveIndex].Count; i++)
            {
                _materialFrameLists[_currEvolveIndex][i].go.transform.localScale = Vector3.one;
                TransformExtension.SetEulerAnglesZ(_materialFrameLists[_currEvolveIndex][i].go.transform, 180f);
            }
        }
        
        /// <summary>
        /// Four sprites, chosen by two tests: more than one evolve type, and any type equal to 2.
        /// The result is 0 for neither, 1 for a single type that is 2, 2 for several types with
        /// none equal to 2, and 3 for several types including 2.
        /// </summary>
        private int GetArrowSpriteIndex()
        {
            bool isExceedEvolveCostLvl = _evolveTypes.Count > 1;
            bool isInjectOptimizable = false;
            for (int i = 0; i < _evolveTypes.Count; i++)
            {
                if (_evolveTypes[i] == 2)
                {
                    isInjectOptimizable = true;
                    break;
                }
            }
            if (!isExceedEvolveCostLvl && !isInjectOptimizable)
            {
                return 0;
            }
            else if (!isExceedEvolveCostLvl)
            {
                if (isInjectOptimizable)
                {
                    return 1;
                }
            }
            else if (!isInjectOptimizable)
            {
                return 2;
            }
            return 3;
        }
        
        public void MaterialDropHintByUIDCallBack(int equipID)
        {
            if (GameObject.Find("MaterialDropHintDialog") == null)
            {
                Instantiate(AssetBundleManager.GetInstance().LoadEveryTimeAsset<GameObject>("MenusV2/Equipment/MaterialDropHintDialog")).name = "MaterialDropHintDialog";
            }
            // Reuses an open hint dialog, translating the frame's id to its meta's dbID before
            // Init.
            GameObject.Find("MaterialDropHintDialog").GetComponent<MonoMaterialDropHintDialog>().Init(EquipmentGeneralLogic.GetEquipmentMeta(equipID).dbID);
        }

        public void MaterialDropHintByMIDCallBack(int equipID)
        {
            if (GameObject.Find("MaterialDropHintDialog") == null)
            {
                Instantiate(AssetBundleManager.GetInstance().LoadEveryTimeAsset<GameObject>("MenusV2/Equipment/MaterialDropHintDialog")).name = "MaterialDropHintDialog";
            }
            GameObject.Find("MaterialDropHintDialog").GetComponent<MonoMaterialDropHintDialog>().Init(equipID);
        }
        
        public void PetMaterialDropHintByMIDCallBack(int equipID)
        {
        }

        /// <summary>
        /// Creates the option's array on first use and writes the id into the first zero slot. When
        /// all five are taken, the id is dropped. Layout calls this at most five times per option.
        /// </summary>
        private static void InputMaterial(int uid, int evolveIndex)
        {
            if (!_materialsDict.ContainsKey(evolveIndex))
            {
                _materialsDict.Add(evolveIndex, new int[5]);
            }
            for (int i = 0; i < 5; i++)
            {
                if (_materialsDict[evolveIndex][i] == 0)
                {
                    _materialsDict[evolveIndex][i] = uid;
                    break;
                }
            }
        }

        /// <summary>
        /// Has the side effect of creating an empty array for an unseen index. Searching for id 0
        /// on such an index returns true.
        /// </summary>
        public static bool IsExistMaterial(int uid, int evolveIndex)
        {
            if (!_materialsDict.ContainsKey(evolveIndex))
            {
                _materialsDict.Add(evolveIndex, new int[5]);
            }
            for (int i = 0; i < 5; i++)
            {
                if (_materialsDict[evolveIndex][i] == uid)
                {
                    return true;
                }
            }
            return false;
        }

        private static void ResetMaterialsDict()
        {
            _materialsDict = new Dictionary<int, int[]>();
        }

        /// <summary>
        /// Counts matched frames in the current row whose matched meta has the given dbID.
        /// Unmatched and empty slots are skipped.
        /// </summary>
        private int GetMaterialNumInMaterialList(int mid)
        {
            int num = 0;
            for (int i = 0; i < _materialFrameLists[_currEvolveIndex].Count; i++)
            {
                if (_materialFrameLists[_currEvolveIndex][i].GetMasterID() != 0)
                {
                    if (_materialFrameLists[_currEvolveIndex][i].GetMatchType() != null)
                    {
                        if (_materialFrameLists[_currEvolveIndex][i].GetMatchedMeta().dbID == mid)
                        {
                            num++;
                        }
                    }
                }
            }
            return num;
        }
    }
}
