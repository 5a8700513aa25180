/*
 * Shared boss behaviour built on BaseNPC: a four-state machine (0 idle countdown, 1 moving, 2
 * using a spell, 3 interrupted), a two-mesh segmented health bar, and pausing of the animator and
 * sounds. Each frame OnUpdate first shows a boss hidden at zero scale, then freezes or resumes
 * animation and sound. It then runs BossUpdate and either holds position or steps the state
 * machine, which ticks the BaseBossAI before acting on the state. OnUseSpell and CheckInterrupt
 * move the boss into states 2 and 3, and the sheep and shadow handlers return it to 1. Many
 * BaseNPC steps are overridden to throw, and subclasses must supply UIUpdate, InterruptedUpdate
 * and IsIdle.
 */
using UnityEngine;
using System.Collections.Generic;

namespace QuavaVan
{
    public class BaseBoss : BaseNPC
    {
        public const int BOSS_TYPE_KOXIN = 0;
        public const int BOSS_TYPE_FZY = 1;
        public const int BOSS_TYPE_YBNY = 2;
        public const int BOSS_TYPE_YBNY_XL = 3;
        protected const int ANIMATION_LAYER_BASE = 0;

        private int m_bossType;

        /// <summary>
        /// Index 2 is the length of the spell state. OnUseSpell loads it into m_stateTimer, and
        /// SkillMoveUpdate measures elapsed spell time against it.
        /// </summary>
        protected float[] m_bodyLayout = new float[] {.9f, 0, 3.4f};

        protected Animator m_animationController;

        /// <summary>
        /// Ticked at the start of every UpdateStateMachine call, before the boss acts on its own
        /// state.
        /// </summary>
        protected BaseBossAI m_AI;
        /// <summary>
        /// Set by CheckInterrupt. It is cleared back to 0 on init, when state 3 times out, and by
        /// the sheep and shadow handlers.
        /// </summary>
        protected int m_interruptSource;

        protected Vector3 m_MoveTarget;
        protected float m_moveSpeed;

        protected Mesh m_HPBarInner;
        protected float m_hpBarTextPartProgressLast;
        protected float m_hpBarTextPartProgress;

        /// <summary>
        /// Number of segments the health bar is split into. UpdateHPBar divides by this count minus
        /// one, so it reads as two or more.
        /// </summary>
        protected int m_maxDingshuHpBarCount;

        public BaseBoss() {
        }

        protected void Initialize(GameObject _entity, int _id, int _serverid, int _entityId, int _level,
            List<int> boundBoxTransform, List<int> actuatorTransform, List<int> attackTransform,
            List<int> damageTransform, List<int> controllerTransform,
            bool _isFlipped, bool _hpbar, int _targetpole,
            int _bossType) {
            base.Initialize(_entity, _id, _serverid, _entityId, _level,
                boundBoxTransform, actuatorTransform, attackTransform,
                damageTransform, controllerTransform, _isFlipped, _hpbar, _targetpole);
            m_bossType = _bossType;
            // The Animator is fetched only after base.Initialize, then driven to state 0 with the
            // extra layers weighted in.
            m_animationController = animatedModel.GetComponent<Animator>();
            SetAnimationLayerWeight();
            m_animationController.SetInteger("State", 0);

            // Bosses build their bar in InitHpbar, so the NPC layout array is left null here.
            // BaseNPCG fills a six-value one instead.
            m_HPBarLayout = null;
            m_interruptSource = 0;
        }

        /// <summary>Forms of Initialize under the names the bosses call.</summary>
        protected void InitBoss(GameObject entity, int id, int serverId, int entityId, int level, List<int> boundBox, List<int> actuator, List<int> attack, List<int> damage, List<int> controller, bool isFlipped, bool hpBar, int targetPole, int bossType) => Initialize(entity, id, serverId, entityId, level, boundBox, actuator, attack, damage, controller, isFlipped, hpBar, targetPole, bossType);

        /// <summary>
        /// Each alias passes its arguments to Initialize by position, so the parameter names in
        /// _Created and InitBase do not describe what each slot becomes. The slot after the
        /// GameObject is always the id, and the last is always the boss type.
        /// </summary>
        protected void oir(GameObject entity, int id, int serverId, int entityId, int level, List<int> boundBox, List<int> actuator, List<int> attack, List<int> damage, List<int> controller, bool isFlipped, bool hpBar, int targetPole, int bossType) => Initialize(entity, id, serverId, entityId, level, boundBox, actuator, attack, damage, controller, isFlipped, hpBar, targetPole, bossType);

        protected void CommonBuiltIn2(GameObject entity, int id, int serverId, int entityId, int level, List<int> boundBox, List<int> actuator, List<int> attack, List<int> damage, List<int> controller, bool isFlipped, bool hpBar, int targetPole, int bossType) => Initialize(entity, id, serverId, entityId, level, boundBox, actuator, attack, damage, controller, isFlipped, hpBar, targetPole, bossType);

        protected void Init(GameObject entity, int id, int serverId, int entityId, int level, List<int> boundBox, List<int> actuator, List<int> attack, List<int> damage, List<int> controller, bool isFlipped, bool hpBar, int targetPole, int bossType) => Initialize(entity, id, serverId, entityId, level, boundBox, actuator, attack, damage, controller, isFlipped, hpBar, targetPole, bossType);

        protected void _Created(GameObject theNPCPrefab, int p1, int npcId, int weaponId, int sublevelId, List<int> list1, List<int> list2, List<int> list3, List<int> list4, List<int> list5, bool canRotAppearance, bool hasNeighBorLink, int aiType, int level) => Initialize(theNPCPrefab, p1, npcId, weaponId, sublevelId, list1, list2, list3, list4, list5, canRotAppearance, hasNeighBorLink, aiType, level);

        protected void InitBase(GameObject gameObject, int p1, int eliteRank, int initWayPath, int birthType, List<int> prefixTypeList, List<int> eliteLevelList, List<int> mstTypeList, List<int> mstLevelList, List<int> mstTalentList, bool isActived, bool isDead, int uniqueId, int levelID) => Initialize(gameObject, p1, eliteRank, initWayPath, birthType, prefixTypeList, eliteLevelList, mstTypeList, mstLevelList, mstTalentList, isActived, isDead, uniqueId, levelID);



        #region - Message -

        /// <summary>
        /// The first call only raises m_initFlag. After that, a boss left at zero scale (as
        /// WhenLevelChange leaves it) is shown again at m_size once it is not charging. X is
        /// mirrored from the Z scale when the boss is not normally faced.
        /// </summary>
        public override void OnUpdate()
        {
            if (!m_initFlag)
            {
                m_initFlag = true;
            }
            else
            {
                //Spawning
                if (m_entity.transform.localScale == Vector3.zero)
                {
                    if (!IsCharging())
                    {
                        m_entity.transform.localScale = Vector3.one*m_size;
                        if (!m_normalFaced)
                        {
                            TransformExtension.SetLocalScaleX(m_entity.transform, -m_entity.transform.localScale.z);
                        }
                    }
                }
            }
            // While the level is paused, the animator speed goes to 0 and playing sounds pause,
            // and nothing else in the frame runs. The speed check makes the pausing happen once
            // rather than on every paused frame.
            if (MonoBasicLevel.levelManager.IsPause())
            {
                if (m_animationController.speed != 0)
                {
                    m_animationController.speed = 0;
                    for (int i = 0; i < m_Sound.Count; i++)
                    {
                        if (m_Sound[i].isPlaying)
                        {
                            m_Sound[i].Pause();
                        }
                    }
                }
            }
            else
            {
                // Animation runs only when the boss is alive, not charging and not attacking;
                // otherwise it is frozen the same way as on pause. Resuming restores the layer
                // weights and resumes only sounds whose play position is not zero.
                if (!IsDie() && !IsCharging())
                {
                    if (!IsInAttack())
                    {
                        //Resume Animation
                        if (m_animationController.speed == 0)
                        {
                            m_animationController.speed = 1;
                            SetAnimationLayerWeight();
                            for (int i = 0; i < m_Sound.Count; i++)
                            {
                                if (m_Sound[i].time != 0)
                                {
                                    ResumeAudioWithPitch(i, false);
                                }
                            }
                        }
                    }
                    else
                    {
                        //Pause Animation
                        if (m_animationController.speed != 0)
                        {
                            m_animationController.speed = 0;
                            for (int i = 0; i < m_Sound.Count; i++)
                            {
                                if (m_Sound[i].isPlaying)
                                {
                                    m_Sound[i].Pause();
                                }
                            }
                        }
                    }
                }
                else
                {
                    //Pause Animation
                    if (m_animationController.speed != 0)
                    {
                        m_animationController.speed = 0;
                        for (int i = 0; i < m_Sound.Count; i++)
                        {
                            if (m_Sound[i].isPlaying)
                            {
                                m_Sound[i].Pause();
                            }
                        }
                    }
                }

                BossUpdate();
                // A charging, dead or attacking boss is reset to its position, if active, instead
                // of stepping the state machine. An overboard boss gets neither.
                if (IsCharging() || IsDie() || IsInAttack())
                {
                    if (m_isActive)
                        ResetPosition();
                }
                else if (!m_overBoard)
                {
                    UpdateStateMachine();
                }

                UIUpdate();

                if (m_hpBarPart != null)
                {
                    m_hpBarPart.OnUpdate();
                }
                m_Buff.Update();
                if (m_Challenge != null)
                {
                    m_Challenge.OnUpdate();
                }

                UpdateHPBar();

                // float.MinValue works as a sentinel. Positive values count down each frame, the
                // sentinel becomes 0.5, and any other value stays as it is.
                if (keepTime > 0)
                {
                    keepTime -= Time.deltaTime;
                }
                else if (keepTime == float.MinValue)
                {
                    keepTime = .5f;
                }

                if (m_hpBarSys != null)
                {
                    HpBarFlow();
                }

                OtherEffectUpdate();

                // Drops popups that compare equal to null, as Unity reports destroyed objects.
                // Stepping i back after RemoveAt keeps the element that slid into slot i from
                // being skipped.
                for (int i = 0; i < m_damagePopups.Count; i++)
                {
                    if (m_damagePopups[i] == null)
                    {
                        m_damagePopups.RemoveAt(i);
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// The boss is shown at full size while the bar is rebuilt and parented, then hidden at
        /// zero scale. OnUpdate brings it back once it is no longer charging.
        /// </summary>
        public override void WhenLevelChange()
        {
            m_entity.transform.localScale = Vector3.one*m_size;
            if (m_hpBarPart != null)
            {
                m_hpBarPart.OnChangeLevel(1);
            }
            //Initialize health bar
            InitHpbar();
            m_entity.transform.localScale = Vector3.zero;
        }

        /// <summary>
        /// Loads the bar prefab and reads the X of UVs 0 and 1 on each inner mesh. These give the
        /// texture X range that UpdateHPBar later interpolates across.
        /// </summary>
        protected virtual void InitHpbar()
        {
            //Health bar sprite initialize
            m_HpBar = Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/Elite/BossHPBar")) as GameObject;
            hpbarInnerMesh = m_HpBar.transform.Find("BigHPBarInner").GetComponent<MeshFilter>().mesh;
            hpbarInnerWidthStart = hpbarInnerMesh.uv[0].x;
            hpbarInnerWidthEnd = hpbarInnerMesh.uv[1].x;
            m_HPBarInner = m_HpBar.transform.Find("SmallHPBarInner").GetComponent<MeshFilter>().mesh;
            m_hpBarTextPartProgressLast = m_HPBarInner.uv[0].x;
            m_hpBarTextPartProgress = m_HPBarInner.uv[1].x;
            m_HpBar.transform.parent = this.m_entity.transform;
            // GetHPBarOffset is a fixed 300 units up for bosses, whatever transform is passed.
            m_HpBar.transform.position = m_entity.transform.position + GetHPBarOffset();
        }

        #endregion

        #region - HP Bar -

        protected override Vector3 GetHPBarOffset(Transform _transform = null) {
                return new Vector3(0, 300, 0);
        }

        /// <summary>
        /// Draws the bar as whole segments plus the current partial one, rewriting vertex X and UV
        /// X on both inner meshes each frame. With 5 segments and a ratio of 0.5, the segment count
        /// is 2, innerPart is 0.5 and the text offset is 2/4 = 0.5, so both moving vertices sit at
        /// -0.5*210+105 = 0. A fraction of 0 puts a vertex at 105, and 1 puts it at -105.
        /// </summary>
        protected override void UpdateHPBar()
        {
            m_OnHurt.Refresh();
            m_OnHit.Refresh();

            // Skipped while caged or once the bar is gone; OnUseSpell destroys and nulls it.
            if (!m_NPCStateMachine.inCage() && (m_HpBar != null))
            {
                int dingshuHpBarCount = GetCurrentDingshuHpBarCount();
                float innerPart = GetHpBarSafeRatio()*m_maxDingshuHpBarCount - dingshuHpBarCount;
                float dingshuHpBarTextOffset = (float) dingshuHpBarCount/(m_maxDingshuHpBarCount - 1);
                Vector3[] verticesTemp = hpbarInnerMesh.vertices;
                verticesTemp[1].x = -dingshuHpBarTextOffset*210 + 105;
                // Language setting 1 moves index 3 instead of index 2 together with index 1. The
                // same choice repeats for each array below.
                if (GlobalVars.LANGUAGE == 1)
                {
                    verticesTemp[3].x = -dingshuHpBarTextOffset*210 + 105;
                }
                else
                {
                    verticesTemp[2].x = -dingshuHpBarTextOffset*210 + 105;
                }
                // Mesh.vertices and Mesh.uv hand back copies, so each array is edited and then
                // assigned back for the change to show.
                hpbarInnerMesh.vertices = verticesTemp;

                Vector2[] uvTemp = hpbarInnerMesh.uv;
                uvTemp[1].x = hpbarInnerWidthStart + (hpbarInnerWidthEnd - hpbarInnerWidthStart)*dingshuHpBarTextOffset;
                if (GlobalVars.LANGUAGE == 1)
                {
                    uvTemp[3].x = hpbarInnerWidthStart + (hpbarInnerWidthEnd - hpbarInnerWidthStart)*dingshuHpBarTextOffset;
                }
                else
                {
                    uvTemp[2].x = hpbarInnerWidthStart + (hpbarInnerWidthEnd - hpbarInnerWidthStart)*dingshuHpBarTextOffset;
                }
                hpbarInnerMesh.uv = uvTemp;

                verticesTemp = m_HPBarInner.vertices;
                verticesTemp[1].x = -innerPart*210 + 105;
                if (GlobalVars.LANGUAGE == 1)
                {
                    verticesTemp[3].x = -innerPart*210 + 105;
                }
                else
                {
                    verticesTemp[2].x = -innerPart*210 + 105;
                }
                m_HPBarInner.vertices = verticesTemp;

                uvTemp = m_HPBarInner.uv;
                uvTemp[1].x = m_hpBarTextPartProgressLast + (m_hpBarTextPartProgress - m_hpBarTextPartProgressLast)*innerPart;
                if (GlobalVars.LANGUAGE == 1)
                {
                    uvTemp[3].x = m_hpBarTextPartProgressLast + (m_hpBarTextPartProgress - m_hpBarTextPartProgressLast)*innerPart;
                }
                else
                {
                    uvTemp[2].x = m_hpBarTextPartProgressLast + (m_hpBarTextPartProgress - m_hpBarTextPartProgressLast)*innerPart;
                }
                m_HPBarInner.uv = uvTemp;

                // Keeps the bar's X sign matching the boss's facing, using the bar's Z scale as
                // the unsigned size. A boss X scale of exactly 0 changes nothing.
                Vector3 tempScale = m_entity.transform.localScale;
                if (tempScale.x < 0) {
                    if (m_HpBar != null) {
                        TransformExtension.SetLocalScaleX(m_HpBar.transform, -m_HpBar.transform.localScale.z);
                    }
                } else if (m_entity.transform.localScale.x > 0) {
                    if (m_HpBar != null) {
                        TransformExtension.SetLocalScaleX(m_HpBar.transform, m_HpBar.transform.localScale.z); 
                    }
                }
            }
        }

        /// <summary>
        /// Counts the completed segments below the current one. A ratio exactly on a boundary
        /// counts as a full lower segment: ratio 0.4 with 5 segments gives 2.0 and innerPart 0, so
        /// the count drops to 1 and UpdateHPBar draws innerPart 1. A ratio of 1 gives 4.
        /// </summary>
        protected int GetCurrentDingshuHpBarCount()
        {
            int dingshuHpBarCount = (int) (GetHpBarSafeRatio()*m_maxDingshuHpBarCount);
            float innerPart = GetHpBarSafeRatio()*m_maxDingshuHpBarCount - dingshuHpBarCount;
            if (innerPart == 0)
            {
                dingshuHpBarCount--;
            }
            return dingshuHpBarCount;
        }

        protected float GetCurrentBarHp()
        {
            // Health inside the current segment. With ratio 0.5, 5 segments and count 2, this is
            // (0.5 - 0.4) times max HP, so 100 of 1000.
            return (GetHpBarSafeRatio() - (float) GetCurrentDingshuHpBarCount()/(float) m_maxDingshuHpBarCount)*m_NPCStateMachine.GetMaxHp();
        }

        protected float GetCurrentBarLostHp()
        {
            // Health missing from the current segment: 1000/5 - 100 = 100 for the example above.
            return m_NPCStateMachine.GetMaxHp()/m_maxDingshuHpBarCount - GetCurrentBarHp();
        }

        public override bool IsIdle()
        {
            // Bosses must override this; the base body only throws.
            throw new MoleExceptions.AbstractFunctionException();
        }

        public override int GetCurrentHpNum()
        {
            return (int) m_currentHp;
        }

        public override int GetMaxHpNum()
        {
            return (int) m_maxHp;
        }

        public override int GetEntityID()
        {
            return m_entityId;
        }

        #endregion

        #region - Spells -

        /// <summary>
        /// Only a moving boss (state 1) collects push. The force is first scaled by the difficulty
        /// level factor and truncated to int: force 10 with factor 1.5 and angle 0 adds 15 to
        /// m_pushX. The angle goes to Mathf.Cos and Mathf.Sin, so it is in radians.
        /// </summary>
        public override void OnBeAffected(int _force, float _angle)
        {
            if (m_NPCStateMachine.inCage())
            {
                return;
            }
            _force = (int) (_force*NPCData.GetLevelFactor(MonoBasicLevel.levelManager.GetDifficulty(), GetLevelKey(null)));
            if (m_currentState == 1)
            {
                m_pushX += _force*Mathf.Cos(_angle);
                m_pushZ += _force*Mathf.Sin(_angle);
            }
        }

        /// <summary>
        /// Enters the spell state for m_bodyLayout[2] seconds and drops the health bar. It then
        /// finishes the boss if it was charging, or revives it and resets its skills. The break
        /// message and the statistics entry follow in both cases.
        /// </summary>
        public override void OnUseSpell(bool _isClearAutoRecoverSpellTime, bool _isForced)
        {
            m_isAttackableFlag = false;
            if (!IsCharging())
            {
                m_animationController.SetInteger("State", 2);
                if (m_hpBarPart != null)
                {
                    m_hpBarPart.OnChangeLevel(4);
                }
            }
            m_currentState = 2;
            m_stateTimer = m_bodyLayout[2];
            if (m_HpBar != null) GameObject.Destroy(m_HpBar);
            m_HpBar = null;
            ResumeAudioWithPitch(0, false);
            OnUseSkill(_isClearAutoRecoverSpellTime);
            if (IsCharging())
            {
                OnTheTaskOfDie();
            }
            else
            {
                Rebirth();
                ResetSkill(_isClearAutoRecoverSpellTime);
            }
            SendBreakMessage();
            MonoBasicLevel.levelManager.GetStatistics().OnEnemyTypeSkill(GetEntityID(), _isForced);
        }

        /// <summary>
        /// Called on every unpaused frame from OnUpdate, so each boss subclass must override it or
        /// the update throws.
        /// </summary>
        protected virtual void UIUpdate()
        {
            throw new MoleExceptions.AbstractFunctionException();
        }

        #endregion
        #region - Boss Helper Func -
        /// <summary>
        /// Layers 1 and 2 get full weight when the controller has them; layer 0 is the base.
        /// OnUpdate calls this again whenever animation resumes.
        /// </summary>
        protected void SetAnimationLayerWeight() {
            if (m_animationController.layerCount >= 2) {
                m_animationController.SetLayerWeight(ANIMATION_LAYER_BASE + 1, 1.0f);//base是0
            }
            if (m_animationController.layerCount >= 3) {
                m_animationController.SetLayerWeight(2, 1.0f);
            }
        }
        #endregion

        #region - Boss State Machine -

        protected virtual void UpdateStateMachine() {
            // The AI ticks first, so state or movement settings it changes are acted on in this
            // same frame.
            m_AI.OnUpdate();
            switch (m_currentState) {
                // State 0 counts m_stateTimer down, then switches to moving and tells the
                // animator.
                case 0: {
                        m_stateTimer -= Time.deltaTime;
                        if (m_stateTimer <= 0) {
                            m_currentState = 1;
                            m_animationController.SetInteger("State", 1);
                        }
                        break;
                    }
                case 1: {
                        ResetPosition();
                        MoveForBoss();
                        break;
                    }
                // During a spell the boss drifts in SkillMoveUpdate. Once 0.72 or less remains
                // (2.68 s into the default 3.4 s), a type-6 hit reaction starts if none is
                // running. Nothing here leaves state 2; CanChangeState turns true once the timer
                // reaches 0.
                case 2: {
                        SkillMoveUpdate();
                        m_stateTimer -= Time.deltaTime;
                        if (m_stateTimer <= 0.71999997f) {
                            if (!m_OnHit.IsOnHit()) {
                                m_OnHit.OnHit(6);
                            }
                        }
                        break;
                    }
                // An interruption ends back in moving, not idle, with its source cleared.
                case 3: {
                        InterruptedUpdate();
                        m_stateTimer -= Time.deltaTime;
                        if (m_stateTimer <= 0) {
                            m_currentState = 1;
                            m_interruptSource = 0;
                        }
                        break;
                    }
                default: {
                        throw new MoleExceptions.InvalidStateException();
                    }
            }
        }

        #endregion

        #region - Special Semantics -

        public override bool CanChangeState() {
            // && binds tighter than ||, so the expired-timer test applies only in state 2, while
            // the flag alone is enough in any state.
            if (m_cantChangeStateFlag || m_currentState == 2 && m_stateTimer <= 0) {
                return true;
            }
            return false;
        }

        public override bool IsAlive() {
            // Idle at state 0 and mid-spell at state 2 both count as not alive, as do caged or
            // entity-less bosses. CanBeInterrupted relies on this.
            if (m_currentState == 2 || m_currentState == 0 || m_NPCStateMachine.inCage() || m_entity == null) {
                return false;
            }
            return true;
        }

        protected override void SkillMoveUpdate() {
            // Elapsed spell time is m_bodyLayout[2] - m_stateTimer, so the drift along X at dirX
            // units a second lasts only the first 0.127 s of the spell.
            if (m_bodyLayout[2] - m_stateTimer <= 0.127f) {
                TransformExtension.TranslateX(m_entity.transform, dirX*Time.deltaTime);
            }
        }

        // Short forms the AIs use for the two setters below.
        public void oir(Vector3 _target) { SetMoveTarget(_target); }
        public void oir(float _speed) { SetMoveSpeed(_speed); }

        public void SetMoveTarget(Vector3 _target) {
            m_MoveTarget = _target;
        }

        /// <summary>
        /// Zero is accepted and stops movement; a negative speed throws.
        /// </summary>
        public void SetMoveSpeed(float _speed) {
            if (_speed < 0) {
                throw new MoleExceptions.InvalidStateException();
            }
            m_moveSpeed = _speed;
        }

        /// <summary>
        /// Heads for m_MoveTarget unless one of the three closeness checks holds, tested in the
        /// order melee range, melee forward, range. In that case the target becomes an offset from
        /// the current position. When bailState is true, the whole step is skipped.
        /// </summary>
        protected virtual void MoveForBoss() {
            if (bailState()) {
                return;
            }

            Vector3 _targetPosition = this.m_MoveTarget;
            if (this.isClosedDistanceWithMeleeRage()) {
                _targetPosition = m_entity.transform.position + this.m_aimOffsetMelee;
            }
            else if (this.isClosedDistanceWithMeleeForward()) {
                _targetPosition = m_entity.transform.position + this.m_aimOffsetMeleeTeleport;
            }
            else if (this.isClosedDistanceWithRange()) {
                _targetPosition = m_entity.transform.position + this.m_aimOffsetRapid;
            }
            // Direction is normalised on the XZ plane and scaled by speed: dx 3 and dz 4 with
            // speed 10 give dirX 6 and dirZ 8. A zero distance gives zero direction instead of
            // dividing by zero.
            float _xDistance = _targetPosition.x - m_entity.transform.position.x;
            float _zDistance = _targetPosition.z - m_entity.transform.position.z;
            float _distance = Mathf.Sqrt(_xDistance*_xDistance + _zDistance*_zDistance);
            if (_distance == 0) {
                dirX = 0;
                dirZ = 0;
            }
            else {
                dirX = _xDistance*m_moveSpeed/_distance;
                dirZ = _zDistance*m_moveSpeed/_distance;
            }
            int[] disabled_bits = {
                271581184,
                269484032
            };
            // The collision manager returns the step allowed for the wanted direction, and that
            // step replaces dirX and dirZ.
            Vector3 _moveStep = CollisionManager.kjt(this, disabled_bits, new Vector3(dirX, 0, dirZ));
            dirX = _moveStep.x;
            dirZ = _moveStep.z;
            // Slowdown multiplies the step by (1 - (1 - value) * rate) * (1 - m_moveSlowPercent).
            // Value 0.5, rate 1 and a 0.2 slow leave 0.5 * 0.8 = 0.4 of the step.
            float _finalDx = dirX*Time.deltaTime*(1 - (1 - GetSlowDownValue())*GetSlowDownRate())*(1 - m_moveSlowPercent);
            float _finalDz = dirZ*Time.deltaTime*(1 - (1 - GetSlowDownValue())*GetSlowDownRate())*(1 - m_moveSlowPercent);
            // Facing follows X movement, with the Z scale as the size. Heading to +X makes scale X
            // negative, and heading to -X makes it positive.
            if (_xDistance > 0) {
                if (m_entity.transform.localScale.x > 0) {
                    TransformExtension.SetLocalScaleX(m_entity.transform, -m_entity.transform.localScale.z);
                }
            }
            else if (_xDistance < 0) {
                if (m_entity.transform.localScale.x < 0) {
                    TransformExtension.SetLocalScaleX(m_entity.transform, m_entity.transform.localScale.z);
                }
            }

            // Clamped so a single frame never carries the boss past the target on either axis.
            if (Mathf.Abs(_finalDx) > Mathf.Abs(_xDistance)) {
                _finalDx = _xDistance;
            }

            if (Mathf.Abs(_finalDz) > Mathf.Abs(_zDistance)) {
                _finalDz = _zDistance;
            }

            // Y is derived from the new Z times the lane scale, keeping height tied to depth.
            m_entity.transform.position = new Vector3((m_entity.transform.position.x + _finalDx), (m_entity.transform.position.z + _finalDz)*LevelConstants.LANE_SCALE, m_entity.transform.position.z + _finalDz);
            //Apply Limits
            {
                Vector3 vector5 = this.m_entity.transform.position;
                // Z is then held between the map's southern and northern limits.
                if (vector5.z > MonoBasicLevel.levelManager.GetMapNorthernLimit()) {
                    TransformExtension.SetLocalPositionZ(m_entity.transform, (float) MonoBasicLevel.levelManager.GetMapNorthernLimit());
                }
                else if (this.m_entity.transform.position.z < MonoBasicLevel.levelManager.GetMapSouthernLimit()) {
                    TransformExtension.SetLocalPositionZ(m_entity.transform, (float) MonoBasicLevel.levelManager.GetMapSouthernLimit());
                }
            }
        }

        protected virtual void InterruptedUpdate() {
            throw new MoleExceptions.AbstractFunctionException();
        }

        protected virtual void BossUpdate() {
            // base reaches BaseNPC's LayerUpdate and bypasses this class's own override, which
            // throws.
            base.LayerUpdate();
        }

        #endregion

        #region - Getter & Setter -

        public int GetBossState() {
            return m_currentState;
        }

        /// <summary>
        /// False when not alive or while an interrupt still has time left (state 3 with a timer of
        /// 0 or more), so a running interrupt is never restarted.
        /// </summary>
        public virtual bool CanBeInterrupted() {
            if (!IsAlive()) {
                return false;
            }
            if (m_currentState == 3 && m_stateTimer >= 0) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// On success the boss switches to state 3 for the given number of seconds and records the
        /// type. UpdateStateMachine then counts it down and returns to state 1.
        /// </summary>
        protected virtual bool CheckInterrupt(int type, float time) {
            if (!CanBeInterrupted()) {
                return false;
            }
            m_currentState = 3;
            m_stateTimer = time;
            m_interruptSource = type;
            return true;
        }

        public int GetInterruptSource() {
            return m_interruptSource;
        }

        #endregion

        #region - Disabled Behaviours -

        public override bool IsBoss() {
            return true;
        }

        public override bool IsPushable() {
            return false;
        }

        public override void OnReceiveMessage(int _type, int _value, float _time) {
        }

        /// <summary>
        /// After the base handling, the boss is forced into moving and any interrupt record is
        /// dropped, whatever state it was in.
        /// </summary>
        public override void OnBeSheeped(float _time, NPCSheepBuff.SheepType _type) {
            base.OnBeSheeped(_time, _type);
            m_currentState = 1;
            m_interruptSource = 0;
        }

        public override void OnBeShadowed(float time) {
            base.OnBeShadowed(time);
            m_currentState = 1;
            m_interruptSource = 0;
        }

        /// <summary>
        /// The BaseNPC update steps below throw for bosses. OnUpdate here calls none of them and
        /// uses BossUpdate and UpdateStateMachine instead.
        /// </summary>
        protected override void LayerUpdate() {
            throw new MoleExceptions.ForbiddenedFunctionException();
        }

        protected override void BossAdditionalUpdate() {
            throw new MoleExceptions.ForbiddenedFunctionException();
        }

        protected override void BaseUpdate() {
            throw new MoleExceptions.ForbiddenedFunctionException();
        }

        public void AttackPlayer(bool _isPlayer, float _value, BasicPlayer _player) {
            throw new MoleExceptions.ForbiddenedFunctionException();
        }

        protected override void MeleeAttack() {
            throw new MoleExceptions.ForbiddenedFunctionException();
        }

        protected override void RangeAttack() {
            throw new MoleExceptions.ForbiddenedFunctionException();
        }

        public void StartJump() {
            throw new MoleExceptions.ForbiddenedFunctionException();
        }

        public void EndJump() {
            throw new MoleExceptions.ForbiddenedFunctionException();
        }

        public override void DEBUGWhenLevelChange() {
        }

        protected virtual void ChangeForm() {
            throw new MoleExceptions.ForbiddenedFunctionException();
        }

        protected override bool NeedFaceTarget() {
            return false;
        }

        protected override void JumpUpdate() {
            throw new MoleExceptions.ForbiddenedFunctionException();
        }

        protected override void FlyUpdate() {
            throw new MoleExceptions.ForbiddenedFunctionException();
        }

        public override bool IsFirstPhase() {
            // Phase 0 or below counts as the first phase.
            return m_phase < 1;
        }

        public int GetBossType() {
            return m_bossType;
        }

        public virtual void OnSkillUsed(BaseBossSkill _skill) {
        }

        public virtual void OnAnimationEvent(string _name, int _value) {
        }

        #endregion
    }
}
