/*
 * Keeps every NPC of the running level in one list and drives them from UpdateNPC, which steps by
 * Time.deltaTime and is meant to run once per frame. Each step builds the due entries from a
 * time-sorted creation queue, destroys and releases NPCs that drift beyond the camera bounds,
 * updates the rest in creation order, and narrows a creation window that follows the player. All
 * creation goes through one CreateNPC. It spaces direct requests 0.1 seconds apart by pushing the
 * extra ones into the same queue, moves the spawn point off barriers, picks the concrete NPC class
 * by id and notifies registered callbacks. Generated ids for NPCs and for the dynamic objects
 * built at the end come from one counter. The remaining members are queries and tallies over the
 * living list and the queue, plus short aliases for them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan {

/**
 * 本类用于处理多个NPC的全体性质，包括但不限于NPC的创建删除，具体对某个NPC的处理应该放在NPC本身的类中
 */ 
public class NPCManager {

    /// <summary>
    /// Step added to _nextCreateDelay for each direct creation request in a frame. The first
    /// request brings the sum to exactly this value and is built at once; each later one is queued
    /// this many seconds after the previous.
    /// </summary>
    private const float SINGLE_CREATE_DELAY   = 0.1f;             //单个产生的最小间隔
    
    /// <summary>
    /// Pre-incremented by _GenNPCId, so after construction or Reset the first generated id uses 1.
    /// It only grows between resets.
    /// </summary>
    private int                _npcIdCounter;                     //NPC的计数器,用于给定NPC一个唯一id

    /// <summary>
    /// Order of addition is the order of UpdateSelf calls. An entry leaves only in UpdateNPC, once
    /// IsToBeReleased reports true. GetLivingNPC hands this same list to callers.
    /// </summary>
    private List<BaseNPC>      _listLivingNPCs;                   //存活的NPC

    /// <summary>
    /// Left edge of the dynamic creation window in world x. InitDynamicCreate sets it, and while
    /// the window is active _UpdateCameraPos moves it right each frame.
    /// </summary>
    private float              _cameraMinPos;                     //与相机朝向类似，指NPC的产生点的最小位置，不在范围内的NPC予以屏蔽
    /// <summary>
    /// Right edge of the window. It moves left by the same amount the left edge moves right, so the
    /// window narrows from both sides.
    /// </summary>
    private float              _cameraMaxPos;                     //NPC的有效产生点的最大位置，不在范围内的NPC予以屏蔽
    /// <summary>
    /// Units per second that each edge moves. InitDynamicCreate rejects negative values, and zero
    /// leaves the window fixed.
    /// </summary>
    private float              _cameraMaxSpeed;                   //产生区域移动的最大速度，只能是正，以屏幕最右侧为正方向
    /// <summary>
    /// True only between InitDynamicCreate and either the frame the player steps outside the window
    /// or a Reset. While it is false, _UpdateCameraPos does nothing.
    /// </summary>
    private bool               _enableToChangeCameraPos;          //控制摄像机是否开启
    /// <summary>
    /// Creation requests that are not built yet. The spacing in CreateNPC and the delayed CreateNPC
    /// overload add to it, and UpdateNPC removes an entry once it is built. Reset replaces it with
    /// an empty list, which drops any pending requests.
    /// </summary>
    private List<ToCreateNPCMeta>   _lisToGreateNPCMeta;          //尚未创建的NPC列表
    /// <summary>
    /// Set whenever an entry is added, so the queue is sorted lazily, at most once per UpdateNPC
    /// call, instead of on each insert.
    /// </summary>
    private bool                    _needToSortToCreateNPCList;   //控制待创建NPC表的重新排序
    /// <summary>
    /// Seconds of spacing handed out in the current frame. It grows by SINGLE_CREATE_DELAY per
    /// direct request, and UpdateNPC sets it back to 0 as its last step.
    /// </summary>
    private float                   _nextCreateDelay;             //两个相邻创NPC之间具有的最小间隔
    public delegate void OnCreateNPC (BaseNPC npc);
    /// <summary>
    /// Called in registration order with each NPC that CreateNPC builds. AddNPCCreateCallback also
    /// replays the existing NPCs to a newly added entry.
    /// </summary>
    private List<OnCreateNPC>       _listOnCreateNPCDelegate;     //产生NPC时，当前所存在的所有委托
    /// <summary>
    /// Static, so it is built once, on the first GetRandomLivingCanHitFarwayNPC call, and shared by
    /// all managers instead of being made anew per call.
    /// </summary>
    private static System.Predicate<BaseNPC>    _canHitFarwayDelegate;

    /// <summary>
    /// The living list and the callback list are created only here and never replaced. Reset then
    /// sets the window, queue, counter and spacing, and the special NPC setup runs last.
    /// </summary>
    public NPCManager() {
        _listLivingNPCs              = new List<BaseNPC>();
        _listOnCreateNPCDelegate     = new List<OnCreateNPC>();

        Reset();

        _PreLoadNPC();

    }

    /// <summary>
    /// Zeroes and disables the dynamic window, replaces the creation queue with an empty list, and
    /// restarts the id counter and the spacing. Living NPCs and callbacks are kept. Ids generated
    /// afterward begin again from the first value in the sequence.
    /// </summary>
    private void Reset() {
        
        _cameraMinPos                = 0f;
        _cameraMaxPos                = 0f;
        _cameraMaxSpeed              = 0f;
        _enableToChangeCameraPos     = false;
        _lisToGreateNPCMeta          = new List<ToCreateNPCMeta>();
        _npcIdCounter                = 0;
        _nextCreateDelay             = 0f;
    }

    #region 加载 & 初始化

    
    /**
     * @brief : 加载特殊的NPC
     *
     */ 
    private void _PreLoadNPC() {

        // Static setup for the NPC_380 and NPC_390 types, run once per manager. _UpdateSpecialNPC
        // makes the matching per-frame calls.
        NPC_380.phase3Invoker();
        NPC_390.rmb();
    }


    /**
     * @brief : 加载当前关卡的NPC
     *
     */ 
    public void PreLoadNPC() {

        // Ids of the NPCs that the current level lists. With an empty array, no NPC resource is
        // loaded in the loop below.
        int[]       npcId       = MonoBasicLevel.levelManager.GetLevelData().GetNPCId();

        for (int i = 0; i < npcId.Length; i++) {
            // Loads each listed NPC's resource by its path through the asset bundle manager,
            // before any of these NPCs is created.
            GameObject          o       = AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(npcId[i])) as GameObject;
        }


        //添加枪械名为freeze的，冻身状态所需资源
        List<int>          weaponSets       = null;
        List<int>          costumeSets      = null;
        List<int>          possiveSets      = null;

        string          name        = null;
        bool            isFound     = false;    //该变量用于判断是否已经找到

        //读取当前场景冻身状态所需资源
        weaponSets       = new List<int>(EquipmentGeneralLogic.GetEquipmentSet(PlayerGeneralLogicV2.GetEquippedWeaponIdsInList()));
        // The player's costume id, taken from aabp(), is the first entry, and the level's costume
        // is added below. This list therefore holds exactly two ids, while the weapon and passive
        // lists can hold any number.
        costumeSets      = new List<int> {EquipmentGeneralLogic.GetCostumeId(PlayerGeneralLogicV2.aabp()) };
        possiveSets      = new List<int>(EquipmentGeneralLogic.GetEquipmentSet(PlayerGeneralLogicV2.GetEquippedMachineIdsInList()));
        
        //把所有状态放在一起，便于读取
        weaponSets.AddRange(EquipmentGeneralLogic.GetEquipmentSet(LevelGeneralLogicV2.GetWeaponSet()));
        costumeSets.Add(EquipmentGeneralLogic.GetCostumeId(LevelGeneralLogicV2.GetCostumeSet()));
        possiveSets.AddRange(EquipmentGeneralLogic.GetEquipmentSet(LevelGeneralLogicV2.GetPossiveSet()));

        //判定武器是否有freeze属性
        for (int i = 0; i < weaponSets.Count && !isFound; i++) {
            
            // Only ids above 0 and below the length of the count table are scanned. 0, negative
            // ids and ids past the table are skipped rather than used as indexes.
            if (weaponSets[i] > 0 && weaponSets[i] < WeaponGeneralLogicV2.BaseAddCount.Length) {
                // BaseAddCount gives how many entries of the id's BaseAddID row to read, so that
                // row must have at least that many entries.
                for (int j = 0; j < WeaponGeneralLogicV2.BaseAddCount[weaponSets[i]]; j++) {
                    
                    name = EquipmentGeneralLogicData.GetEquipmentName(WeaponGeneralLogicV2.BaseAddID[weaponSets[i]][j]);
                    // An exact, case-sensitive string comparison. The first match ends this inner
                    // loop and, through !isFound, the outer one too.
                    if (name == "freeze") {
                        isFound = true;
                        break;
                    }
                }
            }
        }

        // Once a weapon has matched, isFound is already true, so this loop and the passive loop
        // run no iterations. The costume check accepts two names.
        for (int i = 0; i < costumeSets.Count && !isFound; i++) {
            
            if (costumeSets[i] > 0) {
                // The same bounds rule as for weapons: ids from 1 up to one below the length of
                // yng. yng gives the count and ynh the entries.
                if (costumeSets[i] < CostumeGeneralLogicV2.yng.Length) {
                    for (int j = 0; j < CostumeGeneralLogicV2.yng[costumeSets[i]]; j++) {
                        
                        name = EquipmentGeneralLogicData.GetEquipmentName(CostumeGeneralLogicV2.ynh[costumeSets[i]][j]);
                        if (name == "ice_shield" || name == "ice_halo") {
                            isFound = true;
                            break;
                        }
                    }
                }
            }
        }

        for (int i = 0; i < possiveSets.Count && !isFound; i++) {
            
            if (possiveSets[i] > 0) {
                // Passive ids use _possiveEquipment for the count and _possiveEquipmentSet for the
                // entries, under the same bounds rule. Only one name counts here.
                if (possiveSets[i] < PossiveGeneralLogicV2._possiveEquipment.Length) {
                    for (int j = 0; j < PossiveGeneralLogicV2._possiveEquipment[possiveSets[i]]; j++) {
                        
                        name = EquipmentGeneralLogicData.GetEquipmentName(PossiveGeneralLogicV2._possiveEquipmentSet[possiveSets[i]][j]);
                        if (name == "ice_shield") {
                            isFound = true;
                            break;
                        }
                    }
                }
            }
        }
        
        // If any of the three scans matched, one instance of the variant prefab is created now,
        // ahead of play.
        if (isFound) {
            GameObject          o       = GameObject.Instantiate(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCVariantPath(805306624, 0))) as GameObject;

            // Only the world y is set; x and z stay where Instantiate put them.
            o.transform.SetWorldPositionY(-10000);
        }
    }

    #endregion


    #region 主循环

    
    /// <summary>
    /// One step of the NPC loop, in a fixed order. It sorts and builds the due queued NPCs,
    /// destroys and releases those out of range, collects garbage if any were released, and updates
    /// the rest. It then moves the creation window and steps the special NPC types. The spacing
    /// reset comes last, so every creation made during this step counts against the same spacing,
    /// whether it comes from a queued entry or from UpdateSelf.
    /// </summary>
    public void UpdateNPC() {

        // 延迟NPC创建
        if (_needToSortToCreateNPCList == true) {
            // The flag is cleared before sorting. Entries that this step's creations push back
            // into the queue set it again and are sorted on the next call.
            _needToSortToCreateNPCList = false;
            // Sorting with _NPCCreateCompare happens only here, so entries added since the last
            // call sit unsorted at the end until then. The scan below checks every entry either
            // way.
            _lisToGreateNPCMeta.Sort(ToCreateNPCMeta._NPCCreateCompare);

        }

        // creating time
        for (int i = 0; i < _lisToGreateNPCMeta.Count; i++) {

            // The due test is strictly earlier than the current time. An entry queued with zero
            // delay in this same frame has a time equal to Time.time and waits for a later frame.
            // For example, an entry queued at 10.0 with delay 0.5 is built on the first step where
            // Time.time passes 10.5.
            if (_lisToGreateNPCMeta[i].GetCreatedTime() < UnityEngine.Time.time) {
                ToCreateNPCMeta   toCreate   = _lisToGreateNPCMeta[i];
                // The low 8 bits of the stored id are cleared before dispatch, because the switch
                // in CreateNPC matches exact ids. The queued instance id is passed on as the NPC's
                // id. Passing false keeps the spacing, so a second entry due in the same step is
                // queued again 0.2 seconds later instead of being built.
                int                 npcId       = CreateNPC(toCreate.GetNPCId() & ~0xFF, (int)toCreate.GetPosX(), (int)toCreate.GetPosY(), toCreate.GetIsFacingLeft(), toCreate.GetNPCInstanceId(), toCreate.GetToKillTypeSelectors(), toCreate.GetToKillParams(), toCreate.GetPredefinedSkills(), toCreate.GetCustomNPCPosX(), toCreate.GetCustomNPCPosY(), false, toCreate.GetEnableCreatedBuff(), toCreate.GetExtraSetting());
                // Removing shifts the later entries down, so i-- makes the next pass read the
                // element that moved into this slot. Entries that a re-queue appends during this
                // loop carry a later time and fail the due test.
                _lisToGreateNPCMeta.RemoveAt(i);
                i--;
            }
        }

        // The kept band reaches 480 units beyond each camera boundary. With boundaries at 0 and
        // 1920, an NPC is kept for x from -480 to 2400 inclusive.
        float           levelLeftBound      = MonoBasicLevel.levelManager.GetCameraXLeftBoundary() - 480;
        float           levelRightBound     = MonoBasicLevel.levelManager.GetCameraXRightBoundary() + 480;

        bool            hasNPCDestroyed     = false;
        for (int i = 0; i < _listLivingNPCs.Count; i++) {
            
            bool            isToDestroy        = false;

            // NPCs in the family of this id are judged only by distance and the band, without the
            // battle, guide and removal checks of the branch below. They are destroyed whenever
            // they fail both tests.
            if (EntityClassifier.IsNPCFamilyByType(_listLivingNPCs[i].GetEntityType(), 805308160)) {      //先行商的回收条件和玩家的距离，和其他的不一样
                // Vector3.Distance is the full 3D distance. With the player at x 0 and a band of
                // -480 to 2400, an NPC at x 2000 is kept by the band even though it is beyond
                // 1800; at x 3000 it fails both tests and is destroyed.
                if (Vector3.Distance(MonoBasicLevel.levelManager.GetPlayer().GetPosition(), _listLivingNPCs[i].GetPosition()) <= 1800f || _listLivingNPCs[i].GetPosition().x >= levelLeftBound && _listLivingNPCs[i].GetPosition().x <= levelRightBound) {
                    isToDestroy        = false;
                } else {
                    isToDestroy        = true;
                }
            }
            
            // && binds tighter than ||, so this reads: needs removal without external trigger, or
            // (not in battle and not in guide). It applies only to NPCs outside the family checked
            // above.
            else if (_listLivingNPCs[i].IsNeedToRemoveNoExternalTrigger() || !_listLivingNPCs[i].IsInBattle() && !_listLivingNPCs[i].IsInGuide()) {      //不触发外力无条件去除NPC的情况是：非战斗，或者没有向导
                
                // Inclusive at both ends. An NPC that meets the removal condition but is still
                // inside the band is left alone and checked again on the next step.
                if (_listLivingNPCs[i].GetPosition().x >= levelLeftBound && _listLivingNPCs[i].GetPosition().x <= levelRightBound) {

                    isToDestroy        = false;

                } else {

                    isToDestroy        = true;
                }
            }

            // Destroy is called on every step for which the conditions hold. Release is decided
            // separately below, from the NPC's own IsToBeReleased state.
            if (isToDestroy) {
                _listLivingNPCs[i].Destroy();
            }

            // Checked for every NPC, whether or not it was destroyed here, so NPCs that end
            // themselves are removed the same way.
            if (_listLivingNPCs[i].IsToBeReleased()) {
                // Release is called before the entry is dropped, and i-- keeps the scan on the
                // element that moves into this slot.
                _listLivingNPCs[i].Release();
                _listLivingNPCs[i]      = null;
                _listLivingNPCs.RemoveAt(i);
                hasNPCDestroyed         = true;
                i--;
            }
        }
        
        //如果有NPC去除，进行GC操作 (GC With NPC remove)
        if (hasNPCDestroyed) {
            // A forced full collection, run at most once per step however many NPCs were released.
            System.GC.Collect();
        }

        //先产生的先更新
        for (int i = 0; i < _listLivingNPCs.Count; i++) {
            // Runs after culling, so released NPCs are not updated. Count is read on each
            // iteration, so NPCs that CreateNPC adds during this loop land at the end and are
            // updated in the same pass.
            _listLivingNPCs[i].UpdateSelf();
        }

        // The window and the special NPC steps run only after all NPC updates of this step.
        _UpdateCameraPos();
        _UpdateSpecialNPC();
        _nextCreateDelay        = 0f;        //一个固定的时间段内，最多产生一个NPC，多个会按照顺序延后产生
    }


    /// <summary>
    /// Per-frame counterparts of the static setup done in _PreLoadNPC.
    /// </summary>
    private void _UpdateSpecialNPC() {

        NPC_380.phase3InvokerUpdate();
        NPC_390.rmc();
    }


    /**
     * @brief : 相机移动，该函数按照给定的运动模型，动态地调整相机的位置
     *
     */ 
    private void _UpdateCameraPos() {

        // Inactive until InitDynamicCreate enables it. It turns itself off once the player leaves
        // the window.
        if(!_enableToChangeCameraPos) {
            return;
        }

        // Both edges close in by speed * deltaTime each frame. For example, min 0, max 1000, speed
        // 100 at dt 0.02 gives 2 and 998. If the edges have crossed before the player leaves
        // the window, this throws.
        if (_cameraMinPos <= _cameraMaxPos) {
            // Continuing the example above: a player standing at x 500 stays inside until the
            // edges pass it. At 100 units per second per side, starting from 0 and 1000, that
            // takes about 5 seconds.
            _cameraMinPos        += _cameraMaxSpeed * UnityEngine.Time.deltaTime;
            _cameraMaxPos        -= _cameraMaxSpeed * UnityEngine.Time.deltaTime;
        } else {        //误差导致没有检测到移动终止
            throw new MoleExceptions.InvalidStateException();
        }

        // Only the player's x is compared. Leaving past the right edge reports TurnHead(true) and
        // past the left edge TurnHead(false). Either one stops further narrowing until
        // InitDynamicCreate is called again.
        Vector3     rolePos     = MonoBasicLevel.levelManager.GetPlayer().GetPosition();
        if (rolePos.x > _cameraMaxPos) {                            //相机越界终止移动
            _enableToChangeCameraPos        = false;
            MonoBasicLevel.levelManager.GetLevelData().TurnHead(true);
        } else if (rolePos.x < _cameraMinPos) {                     //相机越界终止移动
            _enableToChangeCameraPos        = false;
            MonoBasicLevel.levelManager.GetLevelData().TurnHead(false);
        }
    }

    #endregion
    




    #region DEBUGGING 相关

    /// <summary>
    /// Draws the two window edges as red vertical lines at z 0, from y 0 up to the screen height.
    /// Unity Gizmos only render when called during OnDrawGizmos or OnDrawGizmosSelected, so this
    /// has to be called from one of those.
    /// </summary>
    public void PrintMinMaxPos() {
        Gizmos.color = Color.red;
        Gizmos.DrawLine(new Vector3(_cameraMaxPos, 0, 0), new Vector3(_cameraMaxPos, (float)GlobalVars.GetScreenHeight(), 0));
        Gizmos.DrawLine(new Vector3(_cameraMinPos, 0, 0), new Vector3(_cameraMinPos, (float)GlobalVars.GetScreenHeight(), 0));
    }

    #endregion




    #region 产生NPC相关

    /// <summary>
    /// The overloads below all reach the full CreateNPC. They differ in whether a new id is
    /// generated, whether the 0.1 second spacing applies (false passed as enableDelayedCreate), and
    /// the buff flag. This one generates an id, applies spacing, and passes no skills or custom
    /// positions.
    /// </summary>
    public int CreateNPC(int npcId, int xPos, int yPos, bool isFacingLeft, List<int> toKillSelectors, List<int> toKillParams, int extraSetting) {

        return CreateNPC(npcId, xPos, yPos, isFacingLeft, _GenNPCId(), toKillSelectors, toKillParams, null, null, null, false, false, extraSetting);
    }

    public int CreateNPC(int npcId, int xPos, int yPos, bool isFacingLeft, List<int> toKillSelectors, List<int> toKillParams, bool enableCustomBuff, int extraSetting) {

        // The one flag is passed both as enableDelayedCreate and as enableCustomBuff. Asking for
        // the buff therefore also makes the request skip the spacing and be built at once.
        return CreateNPC(npcId, xPos, yPos, isFacingLeft, _GenNPCId(), toKillSelectors, toKillParams, null, null, null, enableCustomBuff, enableCustomBuff, extraSetting);
    }

	/// <summary>
	/// Takes the instance id from the caller and passes true, so the request is built immediately,
	/// without spacing.
	/// </summary>
	protected int CreateNPC(int npcId, int xPos, int yPos, bool isFacingLeft, int npcIdSetting, List<int> toKillSelectors, List<int> toKillParams, bool enableCustomBuff, int extraSetting) {

        return CreateNPC(npcId, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, null, null, null, true, enableCustomBuff, extraSetting);
    }

    /// <summary>
    /// Same arguments as the overload above, but passes false. The request is subject to spacing
    /// and may be queued, in which case the return is the queued entry's id.
    /// </summary>
    protected int CreateNPCQueued(int npcId, int xPos, int yPos, bool isFacingLeft, int npcIdSetting, List<int> toKillSelectors, List<int> toKillParams, bool enableCustomBuff, int extraSetting) {

        return CreateNPC(npcId, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, null, null, null, false, enableCustomBuff, extraSetting);
    }

    /// <summary>
    /// Caller-supplied id; spacing applies and the buff is off.
    /// </summary>
    protected int CreateNPC(int npcId, int xPos, int yPos, bool isFacingLeft, int npcIdSetting, List<int> toKillSelectors, List<int> toKillParams, int extraSetting) {
        
        return CreateNPC(npcId, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, null, null, null, false, false, extraSetting);
    }

    /// <summary>
    /// Generates an id and forwards skills and custom positions; spacing applies and the buff is
    /// off.
    /// </summary>
    public int CreateNPC(int npcId, int xPos, int yPos, bool isFacingLeft, List<int> toKillSelectors, List<int> toKillParams, List<int> predifinedSkills, List<int> customNPCPosX, List<int> customNPCPosY, int extraSetting) {

        return CreateNPC(npcId, xPos, yPos, isFacingLeft, _GenNPCId(), toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, false, false, extraSetting);
    }

    /// <summary>
    /// Lets the caller choose: true builds at once, and false goes through spacing.
    /// </summary>
    public int CreateNPC(int npcId, int xPos, int yPos, bool isFacingLeft, List<int> toKillSelectors, List<int> toKillParams, List<int> predifinedSkills, List<int> customNPCPosX, List<int> customNPCPosY, bool enableDelayedCreate, int extraSetting) {

        return CreateNPC(npcId, xPos, yPos, isFacingLeft, _GenNPCId(), toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, enableDelayedCreate, false, extraSetting);
    }


    /**
     * @brief   : NPC创建
     * @param   : npcId     - NPCId
     * @param   : xPos      - NPC的x坐标
     * @param   : yPos      - NPC的y坐标
     * @param   : isFacingLeft   - NPC的朝向
     * @param   : extraSetting   - 为扩展设置的位
     * @return  : NPC's instance id
     */ 
	protected int CreateNPC(int npcId, int xPos, int yPos, bool isFacingLeft, int npcIdSetting, List<int> toKillSelectors, List<int> toKillParams, List<int> predifinedSkills, List<int> customNPCPosX, List<int> customNPCPosY, bool enableDelayedCreate, bool enableCustomBuff, int extraSetting) {

        //创建延迟处理
        if (!enableDelayedCreate) {

            // The += runs before the comparison. Take three direct requests in one frame. The
            // first takes the sum to 0.1, which is not greater than 0.1, so it falls through and
            // is built now. The second makes 0.2 and is queued for Time.time + 0.2, and the third
            // makes 0.3 and is queued for Time.time + 0.3. Passing true for enableDelayedCreate
            // skips this block and adds nothing to the sum.
            if ((_nextCreateDelay += SINGLE_CREATE_DELAY) > SINGLE_CREATE_DELAY) {     // delta time type comparassion

                // The queued entry keeps every argument, including npcIdSetting, so UpdateNPC can
                // replay the same request later.
                ToCreateNPCMeta     toCreate       = new ToCreateNPCMeta(Time.time + _nextCreateDelay, npcId, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, enableCustomBuff, extraSetting);

                _lisToGreateNPCMeta.Add(toCreate);
                _needToSortToCreateNPCList      = true;

                // Returns the id the queued entry reports, before any NPC object exists. Meanwhile
                // HasLivingOrWillBeLivingNPCWithNPCId finds that id in the queue.
                return toCreate.GetNPCInstanceId();
            }
        }

        // While kjt reports a hit at the position, the spawn point jumps by a random offset of up
        // to 100 units. The loop has no retry count and ends only when kjt returns false.
        while (CollisionManager.kjt(xPos, yPos)) {            //如果出生在ObjectBarrier
            // insideUnitCircle gives a point within radius 1, which is scaled to radius 100 and
            // truncated toward zero. An offset of (0.734, -0.412) moves the point by 73 and -41,
            // and a component smaller than 0.01 in size moves nothing.
            Vector2       offset      = UnityEngine.Random.insideUnitCircle * 100;
            xPos += (int)offset.x;
            yPos += (int)offset.y;

            if (GlobalVars.debugMode) {
                SuperDebug.Log(9, "***********************RePick***********************");
            }
        }
        
        // The final position is tested again before building. If the test hits, the else branch
        // logs a warning and the method returns 0.
        if (!CollisionManager.kjt(xPos, yPos)) {
            BaseNPC created = null;

            // Dispatch by exact id; any id outside these cases reaches default.
            switch (npcId) {

                // Every case follows one pattern. It loads the prefab for the same id through
                // NPCData.GetNPCPath and casts it to GameObject. That prefab is passed to the
                // type's constructor with the position, facing, instance id, kill data, skills,
                // custom positions, a fixed true, and the buff and extra settings.
                case 805306624: {
                    created     = new NPC_01(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805306624)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805306880: {
                    created     = new NPC_10(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805306880)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805307136: {
                    created     = new NPC_20(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805307136)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805307392: {
                    created     = new NPC_30(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805307392)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805307648: {
                    created     = new NPC_40(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805307648)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805307904: {
                    created     = new NPC_50(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805307904)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                // Besides being built, each NPC of this id makes the ground manager call
                // GenerateNextMerchantID once.
                case 805308160: {       //先行商
                    created     = new NPC_60(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805308160)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);

                    MonoBasicLevel.levelManager.GetGroundManager().GenerateNextMerchantID();
                }
                    break;

                case 805308416: {
                    created     = new NPC_70(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805308416)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 806355200: {
                    created     = new NPC_80(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(806355200)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 806355456: {
                    created     = new NPC_90(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(806355456)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805308672: {
                    created     = new NPC_100(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805308672)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805308928: {
                    created     = new NPC_110(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805308928)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805309184: {
                    created     = new NPC_120(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805309184)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805309440: {
                    created     = new NPC_130(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805309440)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805309696: {
                    created     = new NPC_140(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805309696)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805309952: {
                    created     = new NPC_150(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805309952)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805310208: {
                    created     = new NPC_160(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805310208)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805310464: {
                    created     = new NPC_170(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805310464)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805310720: {
                    created     = new NPC_180(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805310720)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805310976: {
                    created     = new NPC_190(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805310976)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805311232: {
                    created     = new NPC_200(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805311232)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805311488: {
                    created     = new NPC_210(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805311488)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805311744: {
                    created     = new NPC_220(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805311744)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805312000: {
                    created     = new NPC_230(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805312000)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805312256: {
                    created     = new NPC_240(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805312256)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805312512: {
                    created     = new NPC_250(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805312512)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805312768: {
                    created     = new NPC_260(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805312768)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805313024: {
                    created     = new NPC_270(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805313024)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805313280: {
                    created     = new NPC_280(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805313280)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805313536: {
                    created     = new NPC_290(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805313536)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 806362368: {
                    created     = new NPC_300(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(806362368)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805314048: {
                    created     = new NPC_310(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805314048)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805314304: {
                    created     = new NPC_320(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805314304)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805314560: {
                    created     = new NPC_330(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805314560)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805314816: {
                    created     = new NPC_340(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805314816)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805315072: {
                    created     = new NPC_350(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805315072)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805315328: {
                    created     = new NPC_360(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805315328)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;
                    
                case 806364160: {
                    created     = new NPC_370_Girl(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(806364160)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 806364416: {
                    created     = new NPC_370_Fox0(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(806364416)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 806364672: {
                    created     = new NPC_370_Fox1(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(806364672)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }   
                    break;

                case 806364928: {
                    created     = new NPC_370_Fox2(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(806364928)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }   
                    break;

                case 805316608: {
                    created     = new NPC_380(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805316608)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805316864: {
                    created     = new NPC_390(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805316864)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 806365696: {
                    created     = new NPC_400(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(806365696)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);

                }
                    break;

                case 805317376: {
                    created     = new NPC_410(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805317376)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805317632: {
                    created     = new NPC_420(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805317632)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805317888: {
                    created     = new NPC_430Life1(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805317888)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805318144: {
                    created     = new NPC_430Life2(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805318144)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805318400: {
                    created     = new NPC_440(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805318400)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805318656: {
                    created     = new NPC_450(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805318656)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805319680: {
                    created     = new NPC_470(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805319680)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 805319936: {
                    created     = new NPC_480(AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(805319936)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                // These three stage types take their own id as an extra first constructor
                // argument, ahead of the prefab.
                case 806367488: {
                    created     = new NPC_460_Stage0(806367488, AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(806367488)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 806367744: {
                    created     = new NPC_460_Stage1(806367744, AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(806367744)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                case 806368000: {
                    created     = new NPC_460_Stage2(806368000, AssetBundleManager.GetInstance().LoadResource(NPCData.GetNPCPath(806368000)) as GameObject, xPos, yPos, isFacingLeft, npcIdSetting, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, true, enableCustomBuff, extraSetting);
                }
                    break;

                // An unlisted id throws InvalidStateException. For a queued entry, this happens
                // inside UpdateNPC when the entry comes due.
                default: {
                    throw new MoleExceptions.InvalidStateException();
                }
            }

            // Life is refreshed before the NPC gets a health display or is handed to anyone.
            created.RefreshLife();

            // With the global flag on, the gizmo manager attaches a health display to the new NPC.
            if (GlobalVars.showNPCHealth) {
                MonoGizmoManager.GetInstance().StickNPCHealth(created);
            }

            if (created != null) {
                // Added at the end of the list, so it updates after every older NPC.
                _listLivingNPCs.Add(created);

                // Callbacks run synchronously, in registration order, after the NPC is in the
                // living list, so a callback that queries the manager already sees it.
                for (int i = 0; i < _listOnCreateNPCDelegate.Count; i++) {          //对存在的委托调用回调
                    _listOnCreateNPCDelegate[i](created);
                }

                // Kill count tuning is redone for the new population size.
                _NPCHasCreatedDynamically();

                return created.GetInstanceId();
            }
        } else {
            SuperDebug.Log(9, "Warning , npc create ignored due to barrier collision");
        }

        // 0 tells the caller that no NPC was built.
        return 0;
    }

    /// <summary>
    /// Chooses a recount by the number of living NPCs after the addition. Fewer than 4 recalculates
    /// the low kill count, more than 5 the heavy one, and exactly 4 or 5 does neither. Adding a
    /// third NPC gives 3 and the low recount; adding a sixth gives 6 and the heavy one.
    /// </summary>
    private void _NPCHasCreatedDynamically() {

        if (_listLivingNPCs.Count <= 0) {
            return;
        }

        if (_listLivingNPCs.Count < 4) {
            MonoBasicLevel.levelManager.GetPlayer().GetHittedPackage().RecalcLowKillCount();
        } else if (_listLivingNPCs.Count > 5) {
            MonoBasicLevel.levelManager.GetPlayer().GetHittedPackage().RecalcHeavyKillCount();
        }
    }

	/// <summary>
	/// Always queues, at Time.time + delay with a freshly generated id, whatever the spacing. When
	/// the entry comes due, UpdateNPC builds it through the spacing path, so two entries due in the
	/// same step still end up 0.1 seconds apart. A delay of 0 still waits for a later frame,
	/// because the due test is strictly earlier.
	/// </summary>
	public int CreateNPC(int npcId, int xPos, int yPos, float delay, bool isFacingLeft, List<int> toKillSelectors, List<int> toKillParams, List<int> predifinedSkills, List<int> customNPCPosX, List<int> customNPCPosY, bool enableCustomBuff, int extraSetting) {

        ToCreateNPCMeta     toCreate        = new ToCreateNPCMeta(Time.time + delay, npcId, xPos, yPos, isFacingLeft, _GenNPCId(), toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, enableCustomBuff, extraSetting);

        _lisToGreateNPCMeta.Add(toCreate);
        _needToSortToCreateNPCList      = true;

        return toCreate.GetNPCInstanceId();
    }
    #endregion

    #region Public 接口

    
    /**
     * @brief       : 初始化动态产生参数
     * @param       : minPos        - 最小值
     * @param       : maxPos        - 最大值
     * @param       : speed         - 移动速度
     * 
     * @attention   : maxPos >= minPos, speed >= 0.0f
     */ 
    public void InitDynamicCreate(float minPos, float maxPos, float speed) {
        // Rejects an inverted window or a negative speed with InvalidStateException before
        // touching any state, so a failed call leaves the previous window as it was. Equal edges
        // are allowed.
        if (minPos > maxPos || speed < 0) {
            throw new MoleExceptions.InvalidStateException();
        }

        _cameraMinPos                   = minPos;
        _cameraMaxPos                   = maxPos;
        _cameraMaxSpeed                 = speed;
        _enableToChangeCameraPos        = true;
    }


    /**
     * @brief : 得到所有存活的NPC
     *
     */ 
    public List<BaseNPC> GetLivingNPC() {
        // Hands out the manager's own list. Adding or removing through it changes the living set,
        // and a creation or release during a caller's foreach over it makes that enumeration
        // throw.
        return _listLivingNPCs;
    }


    /// <summary>
    /// A shallow copy: the list is new, the NPC objects are shared. Use this when the caller may
    /// create or remove NPCs while iterating.
    /// </summary>
    /// <summary>
    /// The NPCs still held back: queued to be created and not yet in the level.
    /// </summary>
    public int GetToCreateNPCCount() {
        // Counts only queued requests, whatever their due time; living NPCs are not included.
        return _lisToGreateNPCMeta.Count;
    }

    public List<BaseNPC> GetLivingNPCCopy() {

        // The copy holds references, so an NPC released after this call stays in it.
        List<BaseNPC>       copy        = new List<BaseNPC>();
        for (int i = 0; i < _listLivingNPCs.Count; i++) {
            copy.Add(_listLivingNPCs[i]);
        }

        return copy;
    }
    /// <summary>
    /// Linear scan by instance id that returns the first match, including NPCs that are dying or
    /// about to be removed, or null when none matches. Queued requests are not searched.
    /// </summary>
    public BaseNPC GetLivingNPCById(int npcId) {
        for (int i = 0; i < _listLivingNPCs.Count; i++) {
            if (_listLivingNPCs[i].GetInstanceId() == npcId) {
                return _listLivingNPCs[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Picks uniformly among NPCs that are displayed and are not noteworthy, dying or being knocked
    /// back. Returns null when none qualify.
    /// </summary>
    public BaseNPC GetRandomLivingNPC() {
        List<BaseNPC>           selectedNPCs        = new List<BaseNPC>();

        for (int i = 0; i < _listLivingNPCs.Count; i++) {
            if (_listLivingNPCs[i].IsToDisplayed()) {
                if (!_listLivingNPCs[i].IsNoteworthy()) {
                    if (!_listLivingNPCs[i].IsDying()) {
                        if (!_listLivingNPCs[i].IsToKnockback()) {
                            selectedNPCs.Add(_listLivingNPCs[i]);
                        }
                    }
                }
            }
        }

        if (selectedNPCs.Count > 0) {

            // Random.Range with int arguments excludes the upper bound, so the index runs from 0
            // to Count - 1.
            int     tryCount = UnityEngine.Random.Range(0, selectedNPCs.Count);

            while (!selectedNPCs[tryCount].IsToDisplayed()) {
                tryCount        = UnityEngine.Random.Range(0, selectedNPCs.Count);
            }

            return selectedNPCs[tryCount];
        } else {
            return null;
        }
        

    }


    /// <summary>
    /// The displayed, not dying NPC nearest to the current player (on x and z); null when none.
    /// </summary>
    public BaseNPC GetNearestNPC() {
        Vector3                 from                = MonoBasicLevel.levelManager.currentPlayer.GetPosition();
        BaseNPC                 nearest             = null;
        // Starts at float.MaxValue, so any eligible NPC at a finite distance replaces it. With no
        // eligible NPC the result stays null.
        float                   nearestDistance     = float.MaxValue;

        for (int i = 0; i < _listLivingNPCs.Count; i++) {
            if (_listLivingNPCs[i].IsToDisplayed() && !_listLivingNPCs[i].IsDying()) {
                Vector3     position    = _listLivingNPCs[i].GetPosition();
                // Squared distance on x and z, with y ignored and no square root, which keeps the
                // same ordering. An NPC 3 along x and 4 along z scores 25 and beats one at 6 and
                // 0, which scores 36. The test is strict, so ties keep the earlier NPC.
                float       distance    = (position.x - from.x) * (position.x - from.x) + (position.z - from.z) * (position.z - from.z);
                if (distance < nearestDistance) {
                    nearestDistance     = distance;
                    nearest             = _listLivingNPCs[i];
                }
            }
        }
        return nearest;
    }

    /// <summary>
    /// Picks uniformly among NPCs that are displayed and not being knocked back, using the cached
    /// static predicate.
    /// </summary>
    public BaseNPC GetRandomLivingCanHitFarwayNPC() {

        if (_canHitFarwayDelegate == null) {
            _canHitFarwayDelegate        = new System.Predicate<BaseNPC>(_IsCanHitFarway);
        }

        return GetRandomLivingNPC(_canHitFarwayDelegate);
    }

    /// <summary>
    /// The npcId argument is compared with each NPC's GetArmourType, together with the displayed
    /// and not-to-be-removed checks. A new lambda capturing the argument is made on each call.
    /// </summary>
    public BaseNPC GetRandomLivingNPCWithArmorType(int npcId) {

        return GetRandomLivingNPC((BaseNPC npc) => npc.IsToDisplayed() && !npc.IsToBeRemoved() && npc.GetArmourType() == npcId);
    }

    public BaseNPC GetRandomLivingNPC(System.Predicate<BaseNPC> pCondition) {
        // FindAll builds a new list of the matches in living order, and one of them is picked
        // uniformly. Returns null when nothing matches.
        List<BaseNPC>           selectedNPCs        = _listLivingNPCs.FindAll(pCondition);
        BaseNPC                 returnData          = null;

        if (selectedNPCs.Count > 0) {

            returnData        = selectedNPCs[UnityEngine.Random.Range(0, selectedNPCs.Count)];
        }

        return returnData;
    }

    /// <summary>
    /// Pre-increments the counter and ORs in the constant. The first call after construction or
    /// Reset returns 805306369 and the next one 805306370. NPCs, queued requests, and the thrown
    /// objects, ray lines, prisms and mirrors all draw from this one sequence.
    /// </summary>
    private int _GenNPCId() {
        return ++(_npcIdCounter) | 805306368;
    }

    /// <summary>
    /// The first living NPC with the id decides the answer: false if it is to be removed or being
    /// knocked back, true otherwise. Only when no living NPC has the id is the queue searched, and
    /// there any entry with the id counts.
    /// </summary>
    public bool HasLivingOrWillBeLivingNPCWithNPCId(int npcId) {

        for (int i = 0; i < _listLivingNPCs.Count; i++) {
            
            if (_listLivingNPCs[i].GetInstanceId() == npcId) {

                if (_listLivingNPCs[i].IsToBeRemoved() || _listLivingNPCs[i].IsToKnockback()) {      //可能是一个已经死亡的NPC，这样的情况要排除掉
                    return false;
                }

                return true;
            }
        }

        for (int i = 0; i < _lisToGreateNPCMeta.Count; i++) {
            if (_lisToGreateNPCMeta[i].GetNPCInstanceId() == npcId) {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// The first living NPC with the id decides the answer by IsToDisplayed. Queued requests count
    /// as not visible.
    /// </summary>
    public bool HasVisibleNPCWithNPCId(int npcId) {
        for (int i = 0; i < _listLivingNPCs.Count; i++) {
            if (_listLivingNPCs[i].GetInstanceId() == npcId) {
                
                if (_listLivingNPCs[i].IsToDisplayed()) {           //有可能该NPC是死亡状态，或者消失状态
                    return true;
                }

                return false;
            }
        }

        return false;
    }

    /**
     * @brief : 开始场景中的所有可视NPC
     *
     */ 
    public void InitLivingNPCs() {
        // For every living NPC: it is shown, its aura is removed, and its appointed owner is set
        // to the current player.
        foreach (BaseNPC npc in _listLivingNPCs) {
            npc.SetVisible(true);
            npc.RemoveNPCAura();
            npc.InitAppointedOwner(MonoBasicLevel.levelManager.GetPlayer());
        }
    }

    /**
     * @brief : 设置某个NPC死后的主人为null，让死亡的NPC不再是玩家的加成对象
     *
     */ 
    public void ResetAppointedOwnerToNull(int npcId) {
        // Clears the owner on every living NPC whose appointed owner has the given instance id.
        // NPCs without an owner are skipped before any id is read.
        foreach (BaseNPC npc in _listLivingNPCs) {
            if (npc.GetAppointedOwner() != null) {
                if (npc.GetAppointedOwner().GetInstanceId() == npcId) {
                    npc.InitAppointedOwner(null);
                }
            }
        }
    }


    /**
     * @brief : 返回当前未死亡总个数
     *
     */ 
    public int GetAliveNPCNetCount() {
        // Counts living NPCs that are not to be removed, not of a state indication type and not
        // located at a barrier, then adds every queued request unconditionally. With 5 living
        // NPCs, one of them to be removed and one at a barrier, plus 2 queued, the result is 3 + 2
        // = 5.
        int             netCount        = 0;

        int             livingProgress   = 0;
        while(livingProgress < _listLivingNPCs.Count) {

            if (!_listLivingNPCs[livingProgress].IsToBeRemoved()) {

                if (!EntityClassifier.IsStateIndicationNPC(_listLivingNPCs[livingProgress].GetEntityType())) {        //是可以攻击的怪才有参考对象

                    if (!_listLivingNPCs[livingProgress].IsLocatedAtBarrier()) {

                        netCount++;
                        
                    }
                }
            }

            livingProgress++;
        }


        int       createdProgress       = 0;
        while(createdProgress < _lisToGreateNPCMeta.Count) {

            netCount++;

            createdProgress++;
        }

        return netCount;
    }

    /**
     * @brief : 获取当前所有怪物血量的总和
     *
     */ 
    public int GetAliveNPCLifeSum() {
        // Sums raw life over living NPCs that are not to be removed, not being knocked back and
        // not at a barrier; queued requests add nothing. Each life is truncated before it is
        // added, so two NPCs at 10.7 give 20, not 21.
        int         lifeSum     = 0;

        int         livingProgress      = 0;
        while(livingProgress < _listLivingNPCs.Count) {
            if (!_listLivingNPCs[livingProgress].IsToBeRemoved()) {

                if (!_listLivingNPCs[livingProgress].IsToKnockback()) {

                    if (!_listLivingNPCs[livingProgress].IsLocatedAtBarrier()) {
                        lifeSum         += (int)_listLivingNPCs[livingProgress].GetRawLife();
                    }

                }
            }
            
            livingProgress++;
        }

        return lifeSum;
    }

    /// <summary>
    /// Only NPC_40 and NPC_340 instances contribute, each through its weapon's base damage, under
    /// the same three filters as the life sum; other types add 0. Each value is truncated to int
    /// before it is added.
    /// </summary>
    public int GetNPCBulletAtkSum() {

        int      bulletAtk      = 0;

        int      livingProgress         = 0;
        while(livingProgress < _listLivingNPCs.Count) {
            if (!_listLivingNPCs[livingProgress].IsToBeRemoved()) {

                if (!_listLivingNPCs[livingProgress].IsToKnockback()) {
                        
                    if (!_listLivingNPCs[livingProgress].IsLocatedAtBarrier()) {

                        // The NPC_40 test comes first, so an object that passes both tests is
                        // counted once, as NPC_40.
                        if (_listLivingNPCs[livingProgress] is NPC_40) {
                            bulletAtk       += (int)(_listLivingNPCs[livingProgress] as NPC_40).GetWeaponBaseDamage().GetAtk();
                        } else if ((_listLivingNPCs[livingProgress] is NPC_340)) {
                            bulletAtk       += (int)(_listLivingNPCs[livingProgress] as NPC_340).GetWeaponBaseDamage().GetAtk();
                        }
                    }
                }
            }
            
            livingProgress++;
        }

        return bulletAtk;
    }

    /// <summary>
    /// Registers the callback, then calls it at once for every NPC already living, so it covers
    /// current NPCs as well as future ones. Registering the same delegate twice makes it run twice
    /// per creation.
    /// </summary>
    public void AddNPCCreateCallback(OnCreateNPC callback) {

        _listOnCreateNPCDelegate.Add(callback);

        for (int i = 0; i < _listLivingNPCs.Count; i++) {           //新的回调函数加入，所有存活的怪物进行一次调用
            callback(_listLivingNPCs[i]);
        }
    }

    /// <summary>
    /// Removes the first matching registration and returns whether one was found. A delegate
    /// registered twice needs two calls to remove.
    /// </summary>
    public bool RemoveNPCCreateCallback(OnCreateNPC callback) {

        return _listOnCreateNPCDelegate.Remove(callback);
    }

    /**
     * @brief : 复位全部的流程运动机制（影响操控和攻击频率）
     *
     */
    public void RestartFlowMachine() {
        // For each living NPC in list order: PossessObject runs at its position, the first five
        // also run KillPotionFromKillPotion, and then each one has its life refreshed and is
        // woken. With 7 NPCs, indices 0 to 4 get the potion call and 5 and 6 do not.
        int             showLimit        = 5;
        

        for (int i = 0; i < _listLivingNPCs.Count; i++) {
            MonoBasicLevel.levelManager.GetEnvironmentManager().PossessObject(_listLivingNPCs[i].GetPosition());

            if (showLimit > 0) {
                _listLivingNPCs[i].KillPotionFromKillPotion();
                showLimit--;
            }

            _listLivingNPCs[i].RefreshLife();
            _listLivingNPCs[i].WakeUpNPC();
        }
    }

    /// <summary>
    /// Condition for GetRandomLivingCanHitFarwayNPC: displayed and not being knocked back.
    /// </summary>
    private static bool _IsCanHitFarway(BaseNPC npc) {
        return npc.IsToDisplayed() && !npc.IsToKnockback();
    }
    /// <summary>An NPC throws a snowball from (x, z) to (targetX, targetZ).</summary>
    public NPCThrow Throw(BaseNPC thrower, int x, int z, int targetX, int targetZ) {
        // The prefab comes from the ID_NPC152_MERCENARY path. The new NPCThrow gets a fresh id
        // from the shared counter and is handed to arnr().Add, whose return value is passed back.
        GameObject prefab = AssetBundleManager.GetInstance().LoadResource(DynamicObjectData.GetObjPathByID(DynamicObjectData.ID_NPC152_MERCENARY)) as GameObject;
        return MonoBasicLevel.levelManager.arnr().Add(new NPCThrow(prefab, x, z, targetX, targetZ, _GenNPCId()));
    }

    /// <summary>One ray of NPC_460's ray set, from pos toward firstPos, kept by the dynamic objects.</summary>
    public NPC460RayLine CreateNPC460RayLine(BaseNPC npc, NPC460RaySet raySet, float atkV, float atkPro, Vector3 pos, Vector3 firstPos, NPC460RayLine.RAY_PARTICLE_TYPE rayType, bool hasDoubleSide, bool isNeedCastAudio) {
        // The prefab path is looked up by the numeric object id. Every argument is forwarded
        // unchanged along with a fresh id, and the object is added through arnr().
        GameObject prefab = AssetBundleManager.GetInstance().LoadResource(DynamicObjectData.GetObjPathByID(536890368)) as GameObject;
        return MonoBasicLevel.levelManager.arnr().Add(new NPC460RayLine(prefab, npc, raySet, atkV, atkPro, pos, firstPos, rayType, hasDoubleSide, isNeedCastAudio, _GenNPCId()));
    }

    /// <summary>The prism of NPC_460's ray set at position, kept by the dynamic objects.</summary>
    public NPC460Prism CreateNPC460Prism(BaseNPC npc, Vector3 position, float power, float startRotateY) {
        // The same ID_NPC460_ATTACK1_PRISM constant selects the prefab and is passed to the
        // constructor.
        GameObject prefab = AssetBundleManager.GetInstance().LoadResource(DynamicObjectData.GetObjPathByID(DynamicObjectData.ID_NPC460_ATTACK1_PRISM)) as GameObject;
        return MonoBasicLevel.levelManager.arnr().Add(new NPC460Prism(prefab, DynamicObjectData.ID_NPC460_ATTACK1_PRISM, position, power, startRotateY, _GenNPCId()));
    }

    /// <summary>A mirror of NPC_460's ray set at position, kept by the dynamic objects.</summary>
    public NPC460Mirror CreateNPC460Mirror(BaseNPC npc, Vector3 position, float power, float startRotateY) {
        // As with the prism, one constant selects the prefab and also goes to the constructor.
        GameObject prefab = AssetBundleManager.GetInstance().LoadResource(DynamicObjectData.GetObjPathByID(DynamicObjectData.ID_NPC460_ATTACK1_MIRROR)) as GameObject;
        return MonoBasicLevel.levelManager.arnr().Add(new NPC460Mirror(prefab, DynamicObjectData.ID_NPC460_ATTACK1_MIRROR, position, power, startRotateY, _GenNPCId()));
    }

    // Short forms the callers use for the members above.
    public void ahez() { InitLivingNPCs(); }
    // A level design starts its NPC generation over: the spawn queue, window and id counter.
    public void ahfg() { Reset(); }
    /// <summary>
    /// Both of these return the live list itself, exactly as GetLivingNPC does.
    /// </summary>
    public List<BaseNPC> GetValidNpcs() { return GetLivingNPC(); }
    public List<BaseNPC> getAllMonsterCreatureList() { return GetLivingNPC(); }
    /// <summary>
    /// Lookups by instance id over living NPCs; null when the id is absent.
    /// </summary>
    public BaseNPC GetEntity(int npcId) { return GetLivingNPCById(npcId); }
    public BaseNPC GetEntityByID(int npcId) { return GetLivingNPCById(npcId); }
    /// <summary>
    /// ahex is overloaded on argument type: an int does an id lookup and a predicate does a random
    /// pick.
    /// </summary>
    public BaseNPC ahex(int npcId) { return GetLivingNPCById(npcId); }
    public BaseNPC ahex(System.Predicate<BaseNPC> condition) { return GetRandomLivingNPC(condition); }
    /// <summary>
    /// These three ahex overloads forward to the public CreateNPC overloads with the same parameter
    /// lists, so the spacing rules of those overloads apply.
    /// </summary>
    public int ahex(int npcId, int xPos, int yPos, bool isFacingLeft, List<int> toKillSelectors, List<int> toKillParams, int extraSetting) { return CreateNPC(npcId, xPos, yPos, isFacingLeft, toKillSelectors, toKillParams, extraSetting); }
    public int ahex(int npcId, int xPos, int yPos, bool isFacingLeft, List<int> toKillSelectors, List<int> toKillParams, List<int> predifinedSkills, List<int> customNPCPosX, List<int> customNPCPosY, int extraSetting) { return CreateNPC(npcId, xPos, yPos, isFacingLeft, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, extraSetting); }
    public int ahex(int npcId, int xPos, int yPos, bool isFacingLeft, List<int> toKillSelectors, List<int> toKillParams, List<int> predifinedSkills, List<int> customNPCPosX, List<int> customNPCPosY, bool enableDelayedCreate, int extraSetting) { return CreateNPC(npcId, xPos, yPos, isFacingLeft, toKillSelectors, toKillParams, predifinedSkills, customNPCPosX, customNPCPosY, enableDelayedCreate, extraSetting); }

    // A level design's stable random choices: the ids below the design's choice count have a
    // setting, and a choice is used once a living or queued NPC carries it in its extra setting,
    // where the design's generate call puts it.
    public bool arqz(int choice) { return choice >= 0 && choice < MonoBasicLevel.levelManager.arng().GetStableRandomChoiceNum(); }
    /// <summary>
    /// Living NPCs are matched by their m_UniqueID field and queued requests by their extra
    /// setting. The first match returns true.
    /// </summary>
    public bool ahez(int choice) {
        for (int i = 0; i < _listLivingNPCs.Count; i++) {
            if (_listLivingNPCs[i].m_UniqueID == choice) {
                return true;
            }
        }
        for (int i = 0; i < _lisToGreateNPCMeta.Count; i++) {
            if (_lisToGreateNPCMeta[i].GetExtraSetting() == choice) {
                return true;
            }
        }
        return false;
    }
    // The danger radar spans the window that dynamic creation keeps NPCs in.
    public int arqw() { return (int)_cameraMinPos; }
    /// <summary>
    /// Truncated toward zero, like arqw: an edge at 1234.9 reports 1234 and one at -12.7 reports
    /// -12.
    /// </summary>
    public int arqx() { return (int)_cameraMaxPos; }

        #endregion

}

}
