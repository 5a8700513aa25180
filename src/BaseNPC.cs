/*
 * Carries one enemy from spawn to removal. A subclass constructor first fills tuning fields such
 * as obb, obc to obm and obq, then calls ogc under one of its many setup names, which spawns the
 * model and builds hit points, elites, face, buffs, markers and flashers; the state-reset chain,
 * when called, picks birth or run. Each frame UpdateSelf runs the target, logic and animation
 * hooks, and a hit travels through the take-hit chain into knockback, gathered in odr and ods and
 * spent by apjh, and damage, ending in TakeDamage. The dying timer or Destroy sets the release
 * flag, and Release tears the model and sounds down.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Base of every enemy (the NPC_* classes). It owns the spawned model, its animation, sounds,
    /// face and hit points, and runs a state code each frame: 0 birth, 1 run, 2 attack, 3 dying,
    /// higher codes for the subclass's own skills. Each frame the logic hook runs first and the
    /// animation hook second. A hit goes through __nccbc7e295b64b8522d1a9776: knockback, then the
    /// damage hook, which takes the hit points and starts the dying state once they are gone.
    /// When the dying timer runs out the NPC asks to be released.
    /// Subclasses written with other names for the same hooks reach them through one-line members
    /// that hand on to the written ones.
    /// </summary>
    public class BaseNPC : ICollision, IEntity, IAttackeeV2, IAttackerV2, IEvader
    {
        /// <summary>Face ids shown through the face manager.</summary>
        public enum ACTION
        {
            /// <summary>
            /// These numbers are the face ids handed to the face manager's kji as ints: TakeDamage
            /// asks for HIT, 3, on every hit that lands, and the dying start asks for DIE, 4.
            /// </summary>
            NORMAL = 1,
            IDLE = 2,
            HIT = 3,
            DIE = 4,
        }

        /// <summary>States an NPC shows through its face: the same ids as ACTION.</summary>
        public enum NPC_STATE
        {
            ACT = 2,
            TAKE_HIT = 3,
            DEATH = 4,
        }

        public enum SKILL_CONSTRAINT
        {
            BORN = 0,
        }

        /// <summary>Indexes into the per-state durations (odo).</summary>
        public enum SUB_SKILL_DEFINITION
        {
            /// <summary>
            /// The names follow the state codes, so odo[(int)SUB_SKILL_DEFINITION.DIE] is the same
            /// slot as odo[STATE_DYING], 3.4 seconds by default, and BORN's slot holds the
            /// 0.6-second birth the state reset uses.
            /// </summary>
            BORN = 0,
            RUN = 1,
            ATTACK = 2,
            DIE = 3,
        }

        /// <summary>A part of the NPC with its own timer, counted down each update.</summary>
        public class TimedPart
        {
            /// <summary>
            /// Seconds left; OnUpdate only counts it down, and nothing in the part acts when it
            /// reaches zero, so its owner reads it.
            /// </summary>
            public float time;

            /// <summary>
            /// The countdown runs only while time is positive and takes off a whole frame at once,
            /// so it can end below zero: 0.05 left with a 0.1-second frame gives -0.05, which then
            /// stays until something sets time again.
            /// </summary>
            public void OnUpdate()
            {
                if (time > 0f)
                    time -= Time.deltaTime;
            }

            public void TimeUpdate() => OnUpdate();
        }

        /// <summary>The boss hit point bar's segment level.</summary>
        public class HpBarPart
        {
            /// <summary>
            /// Only OnChangeLevel changes the level, storing whatever it is given; OnUpdate does
            /// nothing, so calling it each frame has no effect.
            /// </summary>
            public int level;

            public void OnUpdate()
            {
            }

            public void OnChangeLevel(int newLevel) => level = newLevel;
        }

        /// <summary>The NPC's state as others see it: caged or not, its hit point limit.</summary>
        public class StateMachine
        {
            /// <summary>
            /// Each call reads the owner's fields as they are now, so GetMaxHp follows later writes
            /// to obb and GetGuardedAttack later writes to obm; caged changes only when something
            /// sets the public field.
            /// </summary>
            private readonly BaseNPC owner;
            public bool caged;

            public StateMachine(BaseNPC owner)
            {
                this.owner = owner;
            }

            public bool inCage() => caged;

            public float GetMaxHp() => owner.obb;

            public float GetGuardedAttack() => owner.obm;
        }

        /// <summary>Marks a hit for a number of refreshes.</summary>
        public class HitMarker
        {
            /// <summary>
            /// OnHit(3) keeps IsOnHit true through two Refresh calls (3, 2, 1) and false after the
            /// third. A new OnHit overwrites the count instead of adding to it, and a count of 0 or
            /// below clears the mark at once.
            /// </summary>
            private int frames;

            public void OnHit(int count) => frames = count;

            public bool IsOnHit() => frames > 0;

            public void Refresh()
            {
                if (frames > 0)
                    frames--;
            }
        }

        /// <summary>A weapon's base damage.</summary>
        public class WeaponDamage
        {
            /// <summary>
            /// Fixed once built: GetWeaponBaseDamage makes a new one from obm on each call, so a
            /// later change to obm shows in the next object but not in one already handed out.
            /// </summary>
            private readonly float atk;

            public WeaponDamage(float atk)
            {
                this.atk = atk;
            }

            public float GetAtk() => atk;
        }

        /// <summary>
        /// The four codes are also indexes into odo. Codes above 3 belong to subclass skills; odo
        /// has six slots by default, so a code of 6 or more needs a longer array before anything
        /// reads odo at that code.
        /// </summary>
        public const int STATE_BORN = 0;
        public const int STATE_RUN = 1;
        public const int STATE_ATTACK = 2;
        public const int STATE_DYING = 3;

        // The spawned model and its parts.
        public GameObject m_entity;
        /// <summary>
        /// The model's root: position, facing (the sign of localScale.x) and the knockback slide
        /// all go through it. The position getter, the facing check, apjh and the steering move
        /// treat a null root as no model and fall back or return.
        /// </summary>
        protected Transform oar;
        /// <summary>
        /// Found with GetComponent on the spawned root alone, so an Animation placed only on a
        /// child of the model leaves this null; animation and mAnimations read and write this same
        /// field.
        /// </summary>
        protected Animation oaq;
        /// <summary>
        /// ogc starts it as a new empty list; the many List&lt;AudioSource&gt; properties further
        /// down all read and replace this one field, and Release calls Stop on each non-null source
        /// it holds when it runs.
        /// </summary>
        protected List<AudioSource> oax;
        /// <summary>
        /// Built by ogc; the base asks it only for the hit and die faces through kji.
        /// _monsterAction, stateNotifier, faceRoot and the other face-manager properties all read
        /// and replace this one field.
        /// </summary>
        protected CharacterFaceManager odx;
        /// <summary>Hit points; arek() turns true once they are gone.</summary>
        protected XPer oay;

        // Identity.
        protected int entityType;
        /// <summary>
        /// The fifth ogc argument. The instance-id getters return it, and so do
        /// fetchEnemyCollisionCenter, func_bc9 and in_AttackData.
        /// </summary>
        protected int instanceId;
        protected int npcLevel;
        protected bool facingLeft;
        protected bool showHpBar;
        /// <summary>
        /// The last ogc argument, kept as given; m_UniqueID reads and writes it, and it is separate
        /// from ofb, the unique-monster row.
        /// </summary>
        protected int extraSetting;
        /// <summary>
        /// The sixth ogc argument; ogc builds the elite manager from it only when it holds at least
        /// one entry. m_Difficulties reads and writes it, but replacing it later does not rebuild
        /// ocz.
        /// </summary>
        protected List<int> toKillSelectors;
        /// <summary>
        /// The seventh ogc argument: dropItems drops one item per entry and then sets this to null,
        /// so a second death drops nothing. ody and m_DropCoins read and replace this same list.
        /// </summary>
        protected List<int> toKillParams;
        /// <summary>
        /// ogc(List&lt;int&gt;) falls back to this list when given null and returns its first
        /// entry; odz and m_DropItems read and write it.
        /// </summary>
        protected List<int> predefinedSkills;
        /// <summary>
        /// The ninth and tenth ogc arguments, kept as given; oea and m_DropItemByWeights reach
        /// posX, and oeb and m_LevelParamList reach posY.
        /// </summary>
        protected List<int> customPosX;
        protected List<int> customPosY;

        // Values the subclass constructors set before calling ogc.
        /// <summary>Birth time in frames.</summary>
        protected int oba;
        /// <summary>Hit point limit.</summary>
        protected float obb;
        /// <summary>
        /// With obd, the attack state's timing in __nbbd1748549b34a7a5d455ebf, where obc ends the
        /// state. obe is the reach the attack check uses and __ncb51b9fc96b6d21e3933df7e returns.
        /// The properties mAttackTime, mAttackAniTime, mAttackRange, mAttackPhysAdd and
        /// mAttackBaseMul read and write obc, obd, obe, obf and obg.
        /// </summary>
        protected float obc;
        protected float obd;
        protected float obe;
        protected float obf;
        protected float obg;
        /// <summary>How fast a knockback slows, a second.</summary>
        protected float obh;
        /// <summary>
        /// The NPC's own attack value: OwnHit puts it into each AttackData, GetWeaponBaseDamage
        /// wraps it and StateMachine.GetGuardedAttack returns it. attackPower and mAttackFixedNum
        /// are this same field.
        /// </summary>
        protected float obm;
        /// <summary>Knockback force of the NPC's own hits.</summary>
        protected float obq;
        /// <summary>Attack multipliers applied to knockback taken (level and pacifier).</summary>
        protected float obv = 1f;
        /// <summary>
        /// Starts at 1, as obv does; mAttackMulPacifierPercent reads and writes this field and
        /// mAttackMulPercent obv.
        /// </summary>
        protected float obp = 1f;
        protected float odm;
        protected float odn;

        // State.
        /// <summary>State code.</summary>
        protected int odp;
        /// <summary>Time left in the current state.</summary>
        protected float odq;
        /// <summary>Durations of each state, indexed by state code.</summary>
        protected float[] odo = new float[] { 0.6f, 0f, 0f, 3.4f, 0f, 0f };
        /// <summary>Hit this frame; the animation hook plays the flinch and clears it.</summary>
        protected bool oaz;
        /// <summary>
        /// odr and ods are the knockback velocity along x and depth, in units a second: PushBack
        /// adds to them, apjh moves the model by them and slows them, and mSlipForceX and
        /// mSlipForceZ read and write them.
        /// </summary>
        protected float odr;
        protected float ods;
        /// <summary>
        /// odt and odu are read and written only through mAnimPlayingTime and mOutOfControlTime;
        /// the base logic does not change them.
        /// </summary>
        protected float odt;
        protected float odu;
        /// <summary>Unique monster row, or -1.</summary>
        protected int ofb = -1;
        /// <summary>
        /// The current target. updateAttackTarget refreshes it each live frame and keeps the last
        /// value once the NPC is dead; HasMoveTarget, the reach check, the strike and
        /// mMoveTargetPos all read it.
        /// </summary>
        protected ICollision odv;

        protected bool m_initFlag;
        protected float m_size = 1f;
        /// <summary>
        /// Sizes handed out by the collision getters: two of them return bodyRadius, others
        /// blockRadius and attackReach, and one bodyWidth cut to an int, so 90.6 reports 90.
        /// </summary>
        protected int bodyRadius = 45;
        protected int attackReach = 100;
        protected int blockRadius = 30;
        protected float bodyWidth = 90f;
        /// <summary>
        /// Set by Destroy, or by OnUpdate once the dying timer runs out; nothing in this class
        /// clears it, so an NPC marked for release stays marked.
        /// </summary>
        private bool toBeReleased;
        /// <summary>
        /// Once set, UpdateSelf skips every frame and the collision flag reads false. The dying
        /// timer sets only toBeReleased, so an NPC waiting on its release keeps updating until
        /// Destroy or Release sets this.
        /// </summary>
        private bool destroyed;

        /// <summary>
        /// Leaves every part null. Until ogc runs, oay is null, so IsDead is true, a hit through
        /// TakeHit returns false and the NPC takes no part in collisions.
        /// </summary>
        public BaseNPC()
        {
        }

        /// <summary>
        /// Spawns the model at (x, 0, y), sets up animation, sounds, face and hit points from obb.
        /// The values the subclass sets (obb and the rest) must be in place before this call.
        /// </summary>
        protected void ogc(GameObject prefab, int type, int x, int y, int id, List<int> killSelectors, List<int> killParams, List<int> skills, List<int> posX, List<int> posY, bool hpBar, bool customBuff, int extra)
        {
            entityType = type;
            instanceId = id;
            toKillSelectors = killSelectors;
            toKillParams = killParams;
            predefinedSkills = skills;
            customPosX = posX;
            customPosY = posY;
            // Only a non-empty list makes an EliteManager; without one ocz stays null and the
            // null-conditional calls in OnUpdate and Release pass over it.
            ocz = killSelectors != null && killSelectors.Count > 0 ? new EliteManager(this, killSelectors) : null;
            showHpBar = hpBar;
            extraSetting = extra;
            // Instantiate copies the prefab, so each NPC owns its own model, and Release destroys
            // that copy, not the prefab.
            m_entity = Object.Instantiate(prefab) as GameObject;
            oar = m_entity.transform;
            // Height follows depth: the y argument becomes both z and, times LevelConstants.agxh,
            // the height, the same rule apjh keeps when it slides the model.
            oar.position = new Vector3(x, y * LevelConstants.agxh, y);
            oaq = m_entity.GetComponent<Animation>();
            // A new list for each NPC, so sounds added to one never reach another; properties that
            // assign a list later replace it.
            oax = new List<AudioSource>();
            // obb is read once here as the limit, so the subclass must set it before calling ogc;
            // it is a float passed by value, so writing obb later leaves these hit points as
            // built.
            oay = new XPer(obb, true);
            odx = new CharacterFaceManager();
            // A new BuffManager for each NPC; m_Buff and buffManager read and replace this one.
            oec = new BuffManager();
            // The state view and both hit markers exist only after this, so reading
            // m_NPCStateMachine, m_OnHit or m_OnHurt before ogc gives null.
            m_NPCStateMachine = new StateMachine(this);
            m_OnHit = new HitMarker();
            m_OnHurt = new HitMarker();
            // One renderer serves both flashers: GetComponentInChildren checks the root first and
            // then its children, and takes the first it finds.
            Renderer body = m_entity.GetComponentInChildren<Renderer>();
            // The red hit flash on that renderer; OnUpdate advances it each frame.
            oav = new Flasher(body, Color.red, 0.05f, 0.1f, 0.05f, Flasher.PLAYER_FLASH);
            // Six blinks of 0.12 s fill the last 0.72 s of the dying state, when the subclasses start it.
            dieFadeOut = new Flasher(body, new Color(1f, 1f, 1f, 0f), 0.04f, 0.04f, 0.04f, Flasher.SENTROY_FLASH);
            // ogc leaves the NPC running with no time left; the state-reset chain, when called,
            // picks birth or run instead.
            odp = STATE_RUN;
            odq = 0f;
            // The unique-monster row for this type, or -1; __nd06c8c4e25bc1b0d9a54de5e reads it.
            ofb = UniqueIndexOf(type);
        }

        /// <summary>Forms of ogc under the names the subclasses call.</summary>
        protected void SetupNPCData(GameObject prefab, int type, int x, int y, int id, List<int> killSelectors, List<int> killParams, List<int> skills, List<int> posX, List<int> posY, bool hpBar, bool customBuff, int extra) => ogc(prefab, type, x, y, id, killSelectors, killParams, skills, posX, posY, hpBar, customBuff, extra);

        /// <summary>
        /// Like SetupNPCData and the other setup names further down (_init, Ctor, Init, nzn, oia,
        /// quc and the rest), it hands its arguments to ogc by position: whatever the names here
        /// say, ogc reads the second as the entity type, the third and fourth as x and depth, the
        /// fifth as the instance id, the sixth list as elites and the seventh as drops.
        /// </summary>
        protected void Initialize(GameObject prefab, int type, int x, int y, int id, List<int> killSelectors, List<int> killParams, List<int> skills, List<int> posX, List<int> posY, bool hpBar, bool customBuff, int extra) => ogc(prefab, type, x, y, id, killSelectors, killParams, skills, posX, posY, hpBar, customBuff, extra);

        /// <summary>The monster-main value for the level factor: the first predefined skill, or 0.</summary>
        public int ogc(List<int> skills)
        {
            // A null argument falls back to predefinedSkills: with predefinedSkills [7, 3],
            // ogc(null) gives 7, while an empty list passed in gives 0, because a non-null
            // argument is used as it is and the fallback is skipped.
            List<int> list = skills ?? predefinedSkills;
            return list != null && list.Count > 0 ? list[0] : 0;
        }

        protected int GetMonsterMain(List<int> skills) => ogc(skills);

        /// <summary>The pull of a lure buff on the NPC, written each frame while it lasts and 0 at its end.</summary>
        public float lureValue;

        /// <summary>
        /// The float overload of ogc stores the lure value and does nothing else.
        /// </summary>
        public void ogc(float value) => lureValue = value;

        /// <summary>
        /// Searches UniqueNPCData.TypeID from row 1, so row 0 is never matched. A type at row 4
        /// gives 4; a missing table or type gives -1, and the unique check counts any result above
        /// 0.
        /// </summary>
        private static int UniqueIndexOf(int type)
        {
            if (UniqueNPCData.TypeID == null)
                return -1;
            for (int i = 1; i < UniqueNPCData.TypeID.Count; i++)
            {
                if (UniqueNPCData.TypeID[i] == type)
                    return i;
            }
            return -1;
        }

        /// <summary>True for a unique monster (one with a row in UniqueNPCData).</summary>
        public bool __nd06c8c4e25bc1b0d9a54de5e() => ofb > 0;

        // ---- per frame ----

        /// <summary>Called by NPCManager once a frame.</summary>
        public void UpdateSelf()
        {
            // After Destroy or Release nothing at all runs here: no hooks, no flashers, no release
            // check.
            if (destroyed)
                return;
            OnUpdate();
        }

        /// <summary>
        /// One frame: the logic hook, then the animation hook. While the level is paused nothing
        /// moves. Once the dying timer of state 3 has run out the NPC is released.
        /// </summary>
        public virtual void OnUpdate()
        {
            // A pause returns before anything else, so timers, flashers and the oaz reset all
            // wait; a hit taken while paused leaves oaz set until the first unpaused frame ends.
            if (MonoBasicLevel.levelManager != null && MonoBasicLevel.levelManager.arpa())
                return;
            // The target refresh comes first so that this frame's logic and animation hooks see
            // the current target.
            __ne8fbc046b37b15f6f6b27470();
            __n4e399d0536e9eb556ea05e7c();
            __nca6c6588fa01171b20074034();
            // Elites and both flashers advance after the NPC's own hooks, each skipped while null.
            ocz?.Update();
            oav?.Update();
            dieFadeOut?.Update();
            // oaz is cleared only after the animation hook has read it, so a hit taken inside the
            // frame shows in one animation step, and a hit taken outside OnUpdate shows in the
            // next one.
            oaz = false;
            // The release check comes last. After a normal death the logic hook has counted odq
            // down from 3.4 seconds, about 204 frames at 60 a second; after an instant death odq
            // is 0, so the first unpaused frame marks the NPC.
            if (odp == STATE_DYING && odq <= 0f)
                toBeReleased = true;
        }

        /// <summary>
        /// Target hook, run each frame before the logic: the NPC keeps the level's player as its
        /// target while alive. The names after it are the same hook in the subclasses' words.
        /// </summary>
        protected virtual void __ne8fbc046b37b15f6f6b27470() => __n6b7d56ef3c164c0c7c8228fd();
        protected virtual void __n6b7d56ef3c164c0c7c8228fd() => UpdateEnemyTarget();
        protected virtual void UpdateEnemyTarget() => updateAttackTarget();
        /// <summary>
        /// Runs only while alive: once dead the last target is kept rather than cleared, so
        /// HasMoveTarget can still be true for a dying NPC whose target lives. A null level manager
        /// also keeps the old target.
        /// </summary>
        protected virtual void updateAttackTarget()
        {
            if (!IsDead() && MonoBasicLevel.levelManager != null)
                odv = MonoBasicLevel.levelManager.arnk();
        }

        /// <summary>Logic hook: advances the state. The base counts down the dying timer.</summary>
        protected virtual void __n4e399d0536e9eb556ea05e7c() => AnimationLogicManager();

        /// <summary>Animation hook: starts the clips of the state.</summary>
        protected virtual void __nca6c6588fa01171b20074034() => AnimationAttackManager();

        /// <summary>Sets the clip speeds and modes; called from the state reset.</summary>
        public virtual void __n30f3eb204192f8496e6b3b83() => SetupAnimationState();

        /// <summary>Resets the state: birth (false) or straight to run (true).</summary>
        protected virtual void __naf6e7a8f6997348343d9e0e7(bool skipBirth) => InitAnimationState(skipBirth);

        /// <summary>
        /// Clip setup runs first in both cases. Birth sets odq to odo[0], 0.6 seconds by default;
        /// the run branch leaves odq as it was, 0 straight after ogc.
        /// </summary>
        private void ResetStateCore(bool skipBirth)
        {
            __n30f3eb204192f8496e6b3b83();
            if (skipBirth)
            {
                odp = STATE_RUN;
            }
            else
            {
                odp = STATE_BORN;
                odq = odo[STATE_BORN];
            }
        }

        /// <summary>The dying state's step before its timer: the knockback of the last hit slides on.</summary>
        protected void DyingUpdateState() => apjh();

        // ---- hits ----

        /// <summary>
        /// Takes a hit: knockback first when the hit pushes, then the damage hook. Returns false
        /// for a dead NPC or no data.
        /// </summary>
        public virtual bool __nccbc7e295b64b8522d1a9776(ICollision source, AttackData data) => OnHit(source, data);

        /// <summary>
        /// A dead NPC or null data is turned away first, so the killing blow is the last hit
        /// counted. The damage is worked out by DataLogicV2.abif before anything changes, and true
        /// is returned whenever the hit got past that first check.
        /// </summary>
        private bool TakeHit(ICollision source, AttackData data)
        {
            if (data == null || IsDead())
                return false;
            float damage = DataLogicV2.abif(this, data);
            // Knockback is applied only when aqxp is not zero, and before the damage; its force is
            // cut to an int, so 150.9 pushes as 150, with abgr as the angle.
            if (data.aqxp() != 0f)
                __n86b0fd7a0f97f4f4c0be18e2((int)data.aqxp(), data.abgr());
            // The damage hook gets the hit's details in its own parameter order: aqxi as fromLeft,
            // then aqxj, aqxk, aqxo, aqxm and aqxn as feature, type, level, range and mode, and
            // abgp as the attacker.
            __n0b8cdd05938091807dbc06c0(data.aqxi(), damage, data.aqxj(), data.aqxk(), data.aqxo(), data.aqxm(), data.aqxn(), data.abgp());
            return true;
        }

        /// <summary>
        /// Damage hook. The base takes the hit points, shows the hit face and, once they are gone,
        /// starts the dying state. The names after it are the same hook in the subclasses' words;
        /// each hands on to the next, and the last does the work.
        /// </summary>
        protected virtual void __n0b8cdd05938091807dbc06c0(bool fromLeft, float damage, AttackData.AttackFeature feature, AttackData.AttackType type, AttackData.AttackLevel level, AttackData.AttackRange range, AttackData.AttackMode mode, IEntity attacker) => OnAttacked(fromLeft, damage, feature, type, level, range, mode, attacker);

        /// <summary>
        /// Each name in this chain hands on to the next until effectAttack calls TakeDamage.
        /// Overriding any link replaces everything after it: an override of OnBeAttacked that never
        /// calls base leaves the hit points untouched.
        /// </summary>
        protected virtual void OnAttacked(bool fromLeft, float damage, AttackData.AttackFeature feature, AttackData.AttackType type, AttackData.AttackLevel level, AttackData.AttackRange range, AttackData.AttackMode mode, IEntity attacker) => OnBeAttacked(fromLeft, damage, feature, type, level, range, mode, attacker);

        /// <summary>Takes damage from the hit points; the dying state starts when they run out.</summary>
        protected void TakeDamage(float damage)
        {
            // This check makes the dying start and the drop happen once on the hit path; later
            // hits on a dead NPC change nothing.
            if (IsDead())
                return;
            oay.Sub(damage);
            oaz = true;
            // The hit face is asked for on every hit, the killing one included; on a kill the die
            // face is asked for right after, in the same call.
            if (odx != null)
                odx.kji((int)ACTION.HIT);
            // Once arek turns true this hands over to the dying start with byHit true and instant
            // false, so the drops come out and the 3.4-second timer starts.
            if (oay.arek())
                __n2e8646699a09ccbf73a50181(true, false);
        }

        /// <summary>
        /// Starts dying: state 3 with its duration, the die face, and the hit point bar gone. Killed
        /// by a hit, it drops its items; a form that hands them on to its next one (NPC_430's) dies
        /// with byHit false.
        /// </summary>
        public virtual void __n2e8646699a09ccbf73a50181(bool byHit, bool instant)
        {
            // Replaces any state, an attack mid-strike included. Calling it again restarts the
            // timer; with byHit it calls dropItems again, which drops nothing once its list is
            // null.
            odp = STATE_DYING;
            // instant puts 0 on the timer, so the release check at the end of the next unpaused
            // OnUpdate marks the NPC.
            odq = instant ? 0f : odo[STATE_DYING];
            if (odx != null)
                odx.kji((int)ACTION.DIE);
            if (byHit)
                dropItems(byHit);
        }

        /// <summary>Knockback hook.</summary>
        public virtual void __n86b0fd7a0f97f4f4c0be18e2(int force, float angle) => AddForce(force, angle);

        /// <summary>
        /// Forces add up rather than replace: two pushes of 200 at angle 0 leave odr at 400. The
        /// angle is in radians from +x toward +z, so 200 at half pi adds about 200 to ods and next
        /// to nothing to odr.
        /// </summary>
        private void PushBack(int force, float angle)
        {
            // A dying NPC gains no new push, but the slide it already has goes on through the
            // dying step.
            if (odp == STATE_DYING)
                return;
            odr += force * Mathf.Cos(angle);
            ods += force * Mathf.Sin(angle);
        }

        /// <summary>Ends the attack sign.</summary>
        public virtual void __n48a107005a3501ec9657e995() => AttackSignExit();

        /// <summary>
        /// Called as __nbbd1748549b34a7a5d455ebf leaves the attack state, through
        /// __n48a107005a3501ec9657e995; the base has nothing to end.
        /// </summary>
        public virtual void AttackSignExit()
        {
        }

        /// <summary>The NPC's own hit on a target.</summary>
        public virtual AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target) => getAttackData(target);

        /// <summary>
        /// A new AttackData on each call, carrying obm as the attack and obq as the knockback,
        /// which pushes only when obq is not zero. The flag after obm is true when the target
        /// stands left of the NPC, and the angle points from the NPC to the target: NPC at (0, 0,
        /// 0) and target at (-100, 0, 100) give true and atan2(100, -100), three quarters of pi.
        /// </summary>
        private AttackData OwnHit(ICollision target)
        {
            // Both positions come from the collision position getter, which gives Vector3.zero for
            // a missing model.
            Vector3 targetPos = target.__nbd4fc42a21f1f860a1030e6e();
            Vector3 pos = __nbd4fc42a21f1f860a1030e6e();
            return new AttackData(this, obm, targetPos.x < pos.x, obq != 0f, obq, Mathf.Atan2(targetPos.z - pos.z, targetPos.x - pos.x), AttackData.AttackFeature.None, AttackData.AttackType.Normal, AttackData.AttackSource.NPC, AttackData.AttackRange.Normal, AttackData.AttackMode.Normal, AttackData.AttackLevel.Normal);
        }

        // Further names of the damage hook. Each hands on to the next; a subclass overrides the one in its own words.
        protected virtual void OnBeAttacked(bool fromLeft, float damage, AttackData.AttackFeature feature, AttackData.AttackType type, AttackData.AttackLevel level, AttackData.AttackRange range, AttackData.AttackMode mode, IEntity attacker) => DoDamage(fromLeft, damage, feature, type, level, range, mode, attacker);
        protected virtual void DoDamage(bool fromLeft, float damage, AttackData.AttackFeature feature, AttackData.AttackType type, AttackData.AttackLevel level, AttackData.AttackRange range, AttackData.AttackMode mode, IEntity attacker) => OnDamaged(fromLeft, damage, feature, type, level, range, mode, attacker);
        protected virtual void OnDamaged(bool fromLeft, float damage, AttackData.AttackFeature feature, AttackData.AttackType type, AttackData.AttackLevel level, AttackData.AttackRange range, AttackData.AttackMode mode, IEntity attacker) => StartBlink(fromLeft, damage, feature, type, level, range, mode, attacker);
        protected virtual void StartBlink(bool fromLeft, float damage, AttackData.AttackFeature feature, AttackData.AttackType type, AttackData.AttackLevel level, AttackData.AttackRange range, AttackData.AttackMode mode, IEntity attacker) => _NPCOnHit(fromLeft, damage, feature, type, level, range, mode, attacker);
        protected virtual void _NPCOnHit(bool fromLeft, float damage, AttackData.AttackFeature feature, AttackData.AttackType type, AttackData.AttackLevel level, AttackData.AttackRange range, AttackData.AttackMode mode, IEntity attacker) => _lightOnHitted(fromLeft, damage, feature, type, level, range, mode, attacker);
        protected virtual void _lightOnHitted(bool fromLeft, float damage, AttackData.AttackFeature feature, AttackData.AttackType type, AttackData.AttackLevel level, AttackData.AttackRange range, AttackData.AttackMode mode, IEntity attacker) => _onBehaviourTakeDamage(fromLeft, damage, feature, type, level, range, mode, attacker);
        protected virtual void _onBehaviourTakeDamage(bool fromLeft, float damage, AttackData.AttackFeature feature, AttackData.AttackType type, AttackData.AttackLevel level, AttackData.AttackRange range, AttackData.AttackMode mode, IEntity attacker) => dealWithDamage(fromLeft, damage, feature, type, level, range, mode, attacker);
        protected virtual void dealWithDamage(bool fromLeft, float damage, AttackData.AttackFeature feature, AttackData.AttackType type, AttackData.AttackLevel level, AttackData.AttackRange range, AttackData.AttackMode mode, IEntity attacker) => effectAttack(fromLeft, damage, feature, type, level, range, mode, attacker);
        /// <summary>
        /// The last link uses only the amount; the sides, kinds and attacker carried all the way
        /// down are there for overrides that need them.
        /// </summary>
        protected virtual void effectAttack(bool fromLeft, float damage, AttackData.AttackFeature feature, AttackData.AttackType type, AttackData.AttackLevel level, AttackData.AttackRange range, AttackData.AttackMode mode, IEntity attacker) { TakeDamage(damage); }

        // Further names of the knockback hook. Each hands on to the next; a subclass overrides the one in its own words.
        public virtual void AddForce(int force, float angle) => ApplyKnockback(force, angle);
        /// <summary>
        /// As with the damage chain, overriding any link here replaces all later ones; an override
        /// of AddForce that does not call base means no hit pushes this NPC.
        /// </summary>
        public virtual void ApplyKnockback(int force, float angle) => ObjectBeAttacked(force, angle);
        public virtual void ObjectBeAttacked(int force, float angle) => OnHit(force, angle);
        /// <summary>
        /// An overload of the take-hit OnHit further down, told apart only by its parameters: this
        /// one, with a force and an angle, is a knockback link, while OnHit(ICollision, AttackData)
        /// takes the whole hit.
        /// </summary>
        public virtual void OnHit(int force, float angle) => ProcessHurt(force, angle);
        public virtual void ProcessHurt(int force, float angle) => _onStoryTakeDamage(force, angle);
        public virtual void _onStoryTakeDamage(int force, float angle) => beAttacked(force, angle);
        public virtual void beAttacked(int force, float angle) => doHurt(force, angle);
        public virtual void doHurt(int force, float angle) => effectDizzyValue(force, angle);
        public virtual void effectDizzyValue(int force, float angle) => setAttackedState(force, angle);
        public virtual void setAttackedState(int force, float angle) => takeDamage(force, angle);
        /// <summary>
        /// takeDamage with a force and an angle is a knockback link; it takes no hit points, which
        /// only TakeDamage(float) does.
        /// </summary>
        public virtual void takeDamage(int force, float angle) => OnBeAffected(force, angle);
        public virtual void OnBeAffected(int force, float angle) => OnAddBuff(force, angle);
        /// <summary>
        /// The end of the knockback chain and the only link that changes anything.
        /// </summary>
        public virtual void OnAddBuff(int force, float angle) { PushBack(force, angle); }

        // Further names of the logic hook. Each hands on to the next; a subclass overrides the one in its own words.
        protected virtual void AnimationLogicManager() => updateIncludeState();
        /// <summary>
        /// An override partway down that skips base also stops the dying countdown, so the timer
        /// never marks the NPC for release and only Destroy does.
        /// </summary>
        protected virtual void updateIncludeState() => _onStateMachineUpdate();
        protected virtual void _onStateMachineUpdate() => _processActiveStateState();
        protected virtual void _processActiveStateState() => UpdateState();
        protected virtual void UpdateState() => NPCStateMachine();
        protected virtual void NPCStateMachine() => _UpdateCertainThreadAction();
        protected virtual void _UpdateCertainThreadAction() => UpdateAI();
        protected virtual void UpdateAI() => StateUpdate();
        protected virtual void StateUpdate()
        {
            // Only the dying state advances in the base; birth, run and attack change only through
            // overrides of this chain or calls to AttackUpdateState.
            if (odp == STATE_DYING)
            {
                // The knockback slide runs before the countdown on each dying frame, so a corpse
                // keeps sliding and slowing while the timer runs.
                DyingUpdateState();
                // Counts down by frame time and can pass zero, which OnUpdate's check of 0 or
                // below catches.
                odq -= Time.deltaTime;
            }
        }

        // Further names of the animation hook. Each hands on to the next; a subclass overrides the one in its own words.
        protected virtual void AnimationAttackManager() => animationPlayByState();
        /// <summary>
        /// Like the logic chain, each name hands on to the next; UpdateAnimationState at the end is
        /// empty, so the base starts no clips and any flinch on oaz is an override's work.
        /// </summary>
        protected virtual void animationPlayByState() => _onStateUpdate();
        protected virtual void _onStateUpdate() => _processForActiveState();
        protected virtual void _processForActiveState() => UpdateRenderer();
        protected virtual void UpdateRenderer() => IEnumerator_StateUpdator();
        protected virtual void IEnumerator_StateUpdator() => _DoAnimAIAbnormalCertainStates();
        protected virtual void _DoAnimAIAbnormalCertainStates() => UpdateAnimation();
        protected virtual void UpdateAnimation() => UpdateAnimationState();
        protected virtual void UpdateAnimationState() {  }

        // Further names of the state reset. Each hands on to the next; a subclass overrides the one in its own words.
        protected virtual void InitAnimationState(bool skipBirth) => initializeAnimationState(skipBirth);
        /// <summary>
        /// Calling any name of this chain runs the names after it; the base work, ResetStateCore,
        /// happens only at ResetState.
        /// </summary>
        protected virtual void initializeAnimationState(bool skipBirth) => _resetBaseNPC(skipBirth);
        protected virtual void _resetBaseNPC(bool skipBirth) => InitCommonData(skipBirth);
        protected virtual void InitCommonData(bool skipBirth) => InitStatus(skipBirth);
        protected virtual void InitStatus(bool skipBirth) => _NPCInit(skipBirth);
        protected virtual void _NPCInit(bool skipBirth) => Born(skipBirth);
        protected virtual void Born(bool skipBirth) => InitState(skipBirth);
        protected virtual void InitState(bool skipBirth) => OnInit(skipBirth);
        protected virtual void OnInit(bool skipBirth) => ResetState(skipBirth);
        protected virtual void ResetState(bool skipBirth) { ResetStateCore(skipBirth); }

        // Further names of the NPC's own hit. Each hands on to the next; a subclass overrides the one in its own words.
        public virtual AttackData getAttackData(ICollision target) => GetAttackData(target);
        /// <summary>
        /// Built afresh on each call through this chain; nothing is cached between hits, so a
        /// change to obm or obq shows in the next hit.
        /// </summary>
        public virtual AttackData GetAttackData(ICollision target) => monsterAttack(target);
        public virtual AttackData monsterAttack(ICollision target) => _GetAttackData(target);
        public virtual AttackData _GetAttackData(ICollision target) => GetCollideAttackData(target);
        public virtual AttackData GetCollideAttackData(ICollision target) => CreateAttackData(target);
        public virtual AttackData CreateAttackData(ICollision target) => OwnHit(target);

        // Further names of taking a hit. Each hands on to the next; a subclass overrides the one in its own words.
        public virtual bool OnHit(ICollision source, AttackData data) => OnDamaged(source, data);
        /// <summary>
        /// Shares its name with OnDamaged of the damage chain but takes the raw AttackData and
        /// returns whether the hit counted.
        /// </summary>
        public virtual bool OnDamaged(ICollision source, AttackData data) => TakeHit(source, data);

        // Further names of the clip setup. Each hands on to the next; a subclass overrides the one in its own words.
        public virtual void SetupAnimationState() => initAnimation();
        /// <summary>
        /// The clip setup ends in initAnimationParams, which is empty; ResetStateCore calls this
        /// chain before it sets the state, so an override can set clip speeds and modes before the
        /// new state begins.
        /// </summary>
        public virtual void initAnimation() => initAnimations();
        public virtual void initAnimations() => InitAnimations();
        public virtual void InitAnimations() => _loadAnimationState();
        public virtual void _loadAnimationState() => initAnimationParams();
        public virtual void initAnimationParams() {  }

        /// <summary>
        /// True with no hit points yet as well as with none left, so before ogc every check built
        /// on IsDead treats the NPC as dead.
        /// </summary>
        public virtual bool IsDead() => oay == null || oay.arek();

        public virtual bool IsDie() => IsDead();

        public virtual bool IsAlive() => !IsDead();

        /// <summary>
        /// 0 before ogc; afterwards XPer's current value, unrounded.
        /// </summary>
        public virtual float GetHp() => oay == null ? 0f : oay.GetCurrent();

        // ---- collision and entity ----

        public virtual Vector3 __nbd4fc42a21f1f860a1030e6e() => oar == null ? Vector3.zero : oar.position;

        public virtual Vector3 GetPosition() => __nbd4fc42a21f1f860a1030e6e();

        /// <summary>
        /// One of two getters that return bodyRadius; the reach check adds the target's answer from
        /// __n452ba1ddef80246c48be7690 to obe.
        /// </summary>
        public virtual int __nca358758f6d27e6cf4527293() => bodyRadius;

        public virtual int __n452ba1ddef80246c48be7690() => bodyRadius;

        /// <summary>
        /// bodyWidth is cut to an int, so 90.6 reports 90.
        /// </summary>
        public virtual int __ne77b9a9ae9e30b0dbdb6f510() => (int)bodyWidth;

        public virtual int __n2f0fd1e89b8de1d57292742e() => blockRadius;

        public virtual int __n2b4c342f5433ebe591a1da77() => attackReach;

        /// <summary>
        /// The depth scale the reach check multiplies depth by; 1 means a step in depth counts as
        /// much as a step in x.
        /// </summary>
        public virtual float __n01ba4719c80b6fe911b091a7() => 1f;

        /// <summary>
        /// Two getters return entityType, the second ogc argument.
        /// </summary>
        public virtual int __ndbc1b4c900ffe48d575b5da5() => entityType;

        public virtual int GetEntityType() => entityType;

        /// <summary>Takes part in collisions while alive.</summary>
        public virtual bool __ne7cf46a078fed4fafd0b5e3a() => !IsDead() && !destroyed;

        /// <summary>True while facing right (positive x scale).</summary>
        public virtual bool __n1f18d650d205d71d934c3646() => oar == null || oar.localScale.x > 0f;

        /// <summary>
        /// Both read the sign of the root's x scale, and a missing root counts as facing right.
        /// IsFaceToLeft, isFacingLeft and IsFaceLeft further down return false and do not read it.
        /// </summary>
        public virtual bool IsFacingRight() => __n1f18d650d205d71d934c3646();

        public virtual bool IsFacingLeft() => !__n1f18d650d205d71d934c3646();

        public virtual IEntity __n52b8ce9529783f5de541b487() => this;

        /// <summary>
        /// These three getters give the instance id, the fifth ogc argument.
        /// </summary>
        public virtual int __nce43ee4403938454977cd110() => instanceId;

        public virtual int GetInstanceId() => instanceId;

        public virtual int GetInstanceID() => instanceId;

        // ---- removal (NPCManager) ----

        /// <summary>Starts removal: the model is destroyed and the NPC is released on the next check.</summary>
        public virtual void Destroy()
        {
            // A second call returns at once. Destroy only sets the two flags: the model stays
            // until Release, no dying state starts, and nothing drops.
            if (destroyed)
                return;
            destroyed = true;
            toBeReleased = true;
        }

        /// <summary>
        /// Both names read the one flag.
        /// </summary>
        public virtual bool IsToBeReleased() => toBeReleased;

        public virtual bool IsToBeRemoved() => toBeReleased;

        /// <summary>Destroys the model and stops the sounds.</summary>
        public virtual void Release()
        {
            // Sets destroyed first, so UpdateSelf stops even when Release comes without Destroy.
            // Elites are destroyed before the sounds stop and the model goes.
            destroyed = true;
            ocz?.Destroy();
            if (oax != null)
            {
                foreach (AudioSource source in oax)
                {
                    if (source != null)
                        source.Stop();
                }
            }
            // Object.Destroy takes effect at the end of the frame, so the model is still there for
            // the rest of this one.
            if (m_entity != null)
                Object.Destroy(m_entity);
        }

        // ---- members the subclasses and callers use. Those that name a value above are properties over
        // it; the rest the base keeps as plain values and no-op hooks. ----
        public virtual bool __n025988bb70dbf30b6dc64ff8() { return false; }
        protected virtual void __n03b6dc6028b1952dd32c9d44() { }
        public virtual void __n04950f6ebfd8a69f60415b1c(int p0) { }
        public virtual bool __n05646391b345038aa5330b36() { return false; }
        public virtual void __n064b59039fc2d97b04d82933() { }
        /// <summary>The far and near depth bounds a step may not pass: the level's lane.</summary>
        public virtual float __n0dd2f9ec55554533547ccc61() => MonoBasicLevel.levelManager.aroh();
        /// <summary>The strike on the target, with the hit kinds the sword enemies (NPC_30, NPC_390) strike with.</summary>
        protected virtual void __n1151f11ed415c0ac26da23db() => InteractiveManager.apis(this, odv, new int[] { 1, 12, 29, 30, 31, 33, 41 });
        protected virtual void __n1b47e3acf9cd496936430df4() { }
        protected virtual void __n1b74f2257e81bd9d3a82c574() { }
        public virtual void __n22b41171273d13ac2bdb0b96(BaseBossSkill data) { }
        public virtual void __n24255ef5d941493b9978f3aa(string key, int value) { }
        public virtual bool __n25537ca1b3e6d7e7066c7690() { return false; }
        public virtual bool __n26e7f98cfafee5b213726e22() { return false; }
        protected virtual void __n3380453357702bf7b8146128() { }
        public virtual bool __n430c0c4e4652189800774c57() { return false; }
        public virtual void __n4cdcec9c5514b73321b8ae5f(float value) { }
        public virtual bool __n4e94a349ac855273f3075374() { return false; }
        public virtual float __n4fa6a745891da8c465f62189() { return 0; }
        public virtual float __n575c6426fbb4ffcb5b4dc32f() { return 0; }
        public virtual float __n57bfd1cb0adda3d94315053f() { return 0; }
        /// <summary>The renderer of the model.</summary>
        public virtual Renderer __n5aed7c4675fb4d97c356f668() => m_entity.GetComponentInChildren<Renderer>();
        /// <summary>
        /// The lower bound of apjh's depth clamp, as __n0dd2f9ec55554533547ccc61 is the upper; both
        /// ask the level manager on each call.
        /// </summary>
        public virtual float __n5e2cfbf97b97eb5b62f35ad2() => MonoBasicLevel.levelManager.arof();
        protected virtual void __n6052ee2645f7d2efbb0229b5() { }
        public virtual void __n66ccdeadef729277d7d3d36f(float hpBase, float atkBase) { }
        public virtual void __n6ae8e5e931fc9014ac7947e0(float b, AttackData.AttackType p1) { }
        public virtual void __n6aed3d9583fd4a13463ca873(float duration, NPCSheepBuff.SheepType sheepType) { }
        /// <summary>True while the NPC has a target that still takes part.</summary>
        public virtual bool HasMoveTarget() => odv != null && odv.__ne7cf46a078fed4fafd0b5e3a();
        public virtual bool __n6deee4c736ca38568070d985() { return false; }
        public virtual void __n6f6fd8e92a9e76e81324d5db() { }
        public virtual float __n75046585de3d1d05fdf793a3() { return 0; }
        public virtual void __n76041893ded822cad95e7825(float p0, float p1) { }
        public virtual bool __n79cf34b187cf095e3735e2f8() { return false; }
        protected virtual void __n7eddc22b5fb2e3edcb7fbd4f() { }
        protected virtual bool __n7ee0b50516caede857d357cd(int index, float duration) { return false; }
        public virtual float __n80416d354a8d496f8fa74c5b() { return 0; }
        public virtual void __n8f6314042f2a1bd8faa382a8(int SWORD_ATTACK, bool p1) { }
        public virtual bool __n988af319139bfea146ca2abd() { return false; }
        public virtual bool __n9cf3dfc3c7e7762c2089883a() { return false; }
        /// <summary>Whether the NPC may attack: its target lives and stands within its reach (obe, depth scaled as the archer's reach).</summary>
        protected virtual bool __na3dd7964fff3953d5db8b671()
        {
            // No live target, no attack; this also keeps the position read below from running on a
            // null target.
            if (!HasMoveTarget())
                return false;
            // Only x and depth count, depth scaled by __n01ba4719c80b6fe911b091a7, and height is
            // ignored. With d = (120, 0, 50) and scale 1 the distance is 130; obe 100 plus a
            // target radius of 45 gives 145, and since 130 is less the NPC may attack. At exactly
            // 145 it may not.
            Vector3 d = odv.__nbd4fc42a21f1f860a1030e6e() - oar.position;
            return new Vector2(d.x, d.z * __n01ba4719c80b6fe911b091a7()).magnitude < obe + odv.__n452ba1ddef80246c48be7690();
        }
        /// <summary>Moves the model; CollisionManager's steering calls it each step.</summary>
        public virtual void __na54938d7f4161098f0c3961f(Vector3 newPosition)
        {
            // The position is set as given, with no depth-height rule and no lane clamp; the
            // caller supplies all three values.
            if (oar != null)
                oar.position = newPosition;
        }
        public virtual bool __na55d69c8253f3bee6326d2ea() { return false; }
        public virtual bool __naa891924644baa2b5f8d6179() { return false; }
        protected virtual void __nada78395561e5ee056522d60() { }
        public virtual void __nb8bb74ad7ace7895f89696e6(object p0) { }
        public virtual void __nb96ee1721c1195dbddd20a9b() { }
        public virtual float __nba3d722a88cacce18f229626() { return 0; }
        /// <summary>
        /// The attack state's step: the strike lands once obd has passed and the NPC runs again after obc (both in
        /// hundredths of a second, as m_BirthTime's 60 is the birth state's 0.6 s), or at once when its target is gone.
        /// </summary>
        protected virtual void __nbbd1748549b34a7a5d455ebf()
        {
            // Here odq counts up from what it held when the attack began, unlike the dying
            // countdown.
            float before = odq;
            odq += Time.deltaTime;
            // The strike fires when obd is crossed between the last frame and this one, so it
            // fires once per attack even on a long frame: with obd 30, odq going from 0.28 to 0.31
            // gives 28 below 30 and 31 at or above it, so the strike lands.
            if (before * 100f < obd && odq * 100f >= obd)
                __n1151f11ed415c0ac26da23db();
            // A lost target ends the state early, before the strike if obd has not been crossed.
            // With obc 80 and a live target the state lasts until odq reaches 0.8.
            if (odq * 100f >= obc || !HasMoveTarget())
            {
                __n48a107005a3501ec9657e995();
                // Code 1 is STATE_RUN; odo[1] is 0 by default, so the run state starts with no
                // time on it.
                odp = 1;
                odq = odo[1];
            }
        }
        public virtual void __nc62eb9f702c5de92c10120f5() { }
        /// <summary>Walking speed: the value the run clip's speed is scaled by (obe over obd).</summary>
        public virtual float __ncb51b9fc96b6d21e3933df7e() => obe;
        public virtual bool __nd06f5aa956644f69c80b9236() { return false; }
        protected virtual void __nd2e51b03551aa31208530556() { }
        protected virtual void __nd888cef627ee1175f77b7e07() { }
        public virtual void __nd8c50d6282a1ba47f0a23430(float duration) { }
        protected virtual void __nd9ed4910d9606dc2eba9e140() { }
        public virtual void __ndee797400aead4c2408f98cb() { }
        public virtual bool __ndffc5883aeb580c84ea339b2() { return false; }
        public virtual void __ne07b7ccc462a059149c33aed() { }
        public virtual float __ne2c768157fdf9d0fd11f3de2() { return 0; }
        public virtual void __ne3b6962d182b62675d56be8a(float mBaseAttackRatioToLure, float mCoolDown, object p2) { }
        public virtual void __ne7d8059f4dab08d0644e81d8() { }
        protected virtual void __ne888e99ae9652edf96542ce7() { }
        protected virtual void __ne9619023f7ad0507ccc2f44d() { }
        public virtual bool __neb55bbe158f7e0930600c8bc() { return false; }
        /// <summary>The velocity the steering keeps between steps.</summary>
        protected Vector3 moveVelocity;

        /// <summary>
        /// Stores the velocity as given; apix hands it back.
        /// </summary>
        public virtual void __ned804b775aa34afd5d7e38e5(Vector3 velocity) => moveVelocity = velocity;
        public virtual float __nf2a8f1265933826335a2594c() { return 0; }
        public virtual void _activeAudioClip(int p0, bool p1) { }
        public float[] _aiParams;
        public int _aiState;
        public float _AnimationCommandLeftDuration;
        public Animator _animationController;
        public Animator _animator;
        public float[] _animSecond;
        /// <summary>
        /// These List&lt;AudioSource&gt; properties (_audios, audios, mSoundList, m_Sound and the
        /// rest) all read and replace oax: assigning through one name replaces the list for every
        /// name, and Release stops whichever list was set last.
        /// </summary>
        public List<AudioSource> _asList { get => oax; set => oax = value; }
        public List<AudioSource> _audios { get => oax; set => oax = value; }
        public float _baseScale;
        public virtual void _beatBackProcess() { }
        public AudioSource _bloodAudio;
        public float _buffateMulti;
        public float _buffateRadius;
        public float _buffateTime;
        public virtual void _changeDetectionBody() { }
        public bool _changeDieAnimationRandomly;
        public float _chargeSpeed;
        protected virtual void _createKnockedWhenStandOnCheckPoint() { }
        public float[] _DeltaDelay;
        public AudioSource _dieAudio;
        public int _dieHeight;
        public int _endScale;
        public NPC_370_Fox1_AI _entityStateManager;
        public int _favorNum;
        /// <summary>
        /// Each call searches the model again with GetComponentInChildren; it needs the model ogc
        /// spawned.
        /// </summary>
        public virtual Renderer _getBodyMesh() => __n5aed7c4675fb4d97c356f668();
        public virtual int _GetID() { return 0; }
        public virtual float _getMonsterRes(object p0) { return 0; }
        public virtual float _GetNTargetApproachingTime() { return 0; }
        public virtual bool _hasTargetEntity() { return false; }
        public ShadowParticle _healthBar;
        public float _hurtValueMulti;
        public virtual void _idleProcess() { }
        public float _inAirHeight;
        public float _inAirTime;
        /// <summary>
        /// Passes its arguments by position to ogc as the other setup names do; _init2 just below
        /// does the same.
        /// </summary>
        protected void _init(GameObject gameObject, int p1, int id, int type, int dropGroup, List<int> extra_drop_ids, List<int> pvp_extra_drop_ids, List<int> hcoop_extra_drop_ids, List<int> uncondition_drop_ids, List<int> element_drop_ids, bool can_entity_change, bool can_show_hp, int npcId) => ogc(gameObject, p1, id, type, dropGroup, extra_drop_ids, pvp_extra_drop_ids, hcoop_extra_drop_ids, uncondition_drop_ids, element_drop_ids, can_entity_change, can_show_hp, npcId);
        protected void _init2(GameObject gameObject, int p1, int id, int type, int dropGroup, List<int> extra_drop_ids, List<int> pvp_extra_drop_ids, List<int> hcoop_extra_drop_ids, List<int> uncondition_drop_ids, List<int> element_drop_ids, bool can_entity_change, bool can_show_hp, int npcId) => ogc(gameObject, p1, id, type, dropGroup, extra_drop_ids, pvp_extra_drop_ids, hcoop_extra_drop_ids, uncondition_drop_ids, element_drop_ids, can_entity_change, can_show_hp, npcId);
        public virtual void _InitAgent() { }
        public virtual bool _isBeatBack() { return false; }
        public bool _isBossRotate;
        public virtual bool _isDieAnimationPlaying() { return false; }
        public bool _isDizzy;
        public bool _isHited;
        public virtual bool _isStoryMode() { return false; }
        public virtual bool _isTargetPlayer() { return false; }
        public int _jumpHeight;
        public int _lastDiePoint;
        /// <summary>
        /// Reading cuts obb to an int, 150.7 gives 150; writing changes obb only, a float copied
        /// into the hit points when ogc ran, so the hit points already built keep their limit.
        /// </summary>
        public int _maxHP { get => (int)obb; set => obb = value; }
        public Transform _meshTran;
        public CharacterFaceManager _monsterAction { get => odx; set => odx = value; }
        public virtual void _nearAttackHit() { }
        public float _nearAttackSpeed;
        public float _nearDamageRatio;
        public float _nearMaintainTime;
        public float _nearStopTime;
        public float _nearStraightRange;
        public float _nearXRange;
        public float _nearZRange;
        public float _normalActtackTimer;
        /// <summary>
        /// _npctransform, _trans, _transform and transform all read and write oar; setting one
        /// moves position, facing and slide for every name at once.
        /// </summary>
        public Transform _npctransform { get => oar; set => oar = value; }
        public Vector3 _obstacleAvoidOffset;
        public virtual bool _obstacleCheck() { return false; }
        public float _offsetSpeed_x;
        public float _offsetSpeed_z;
        protected virtual void _onEnable(bool push) { }
        public virtual void _onRecoverFromDizzy() { }
        public Vector3 _outAvoidOffset;
        public virtual bool _outCheck() { return false; }
        public int _positionRecord;
        public virtual void _processDying() { }
        protected virtual void _processInActiveStateState() { }
        public float _runtimeFakeDefenseMulti;
        public virtual void _setBeatBackState(int p0, bool p1) { }
        public Animation _skeleton;
        public float _startScale;
        /// <summary>
        /// Writes the state code directly without touching odq: setting STATE_DYING this way keeps
        /// whatever time odq holds and skips the die face and the drops.
        /// </summary>
        public int _state { get => odp; set => odp = value; }
        public float _stateMaintainTimer;
        public float[] _stateMaintainTimerMax;
        public float _stateTimeProcessor;
        /// <summary>
        /// Replacing this array changes state durations for this NPC only, since the field
        /// initializer gives each NPC its own; reading odo at a code past its end throws an
        /// IndexOutOfRangeException.
        /// </summary>
        public float[] _subSkillDefinitions { get => odo; set => odo = value; }
        public virtual void _switchCurAnimationState() { }
        public BasicPlayer _target;
        protected virtual bool _targetCheck() { return false; }
        public BasicPlayer _targetEntity;
        public Transform _trans { get => oar; set => oar = value; }
        public Transform _transform { get => oar; set => oar = value; }
        public int _uniqueId;
        public virtual void _updateTarget() { }
        public Vector3 _wallAvoidOffset;
        public virtual bool _wallCheck() { return false; }
        public virtual void _WhenBornAtPos(Transform posToBirth) { }
        public virtual void _WhenDuplicateBirthOccur(Transform posToBirth) { }
        public virtual void _would_attackProcess() { }
        public float ability_Radius;
        protected virtual void ActBuff() { }
        public Vector3 actionVector;
        /// <summary>
        /// actorObject, animatedModel, bodyGO and mGameObject all read and write m_entity; Release
        /// destroys whatever it holds then.
        /// </summary>
        public GameObject actorObject { get => m_entity; set => m_entity = value; }
        public virtual void ActorReborn(bool forceWave, bool toTryRestoreMaxHp) { }
        public virtual void ActorRebornAtPos(float aimDirctionOnRail, float newPosZ) { }
        public int actState { get => odp; set => odp = value; }
        public float actualStateCooldownOverride;
        public virtual void AddAttrForNPC(int eliteType, int val, float sustainTime) { }
        public virtual void AddFrozenBuff(float sustainTime) { }
        public virtual void AddHp(float healthCurVal, bool p1) { }
        public virtual void addHpRecoverBuff(float p0, float sustainTime) { }
        public float additionalDamage;
        public virtual void AddMimicBuff(float sustainTime) { }
        public virtual void addMorphBuff(float sustainTime, object p1) { }
        public virtual void AddTauntHim(float sustainTime) { }
        public virtual void AddWanderBuff() { }
        public virtual void AddWindBuff(float sustainTime) { }
        public virtual void adjustBossLifeAndScale(float scaleX, float scaleZ) { }
        public BaseBossAI ai;
        public int ai_state;
        public float[] aiLocation;
        public int aimableBodyPartId;
        /// <summary>What the NPC's AI is doing.</summary>
        public enum AIMode
        {
            SLEEP,
            WALK,
            ATTACK,
            DIE,
        }
        public float AISize;
        public Animator ani;
        public GameObject animatedModel { get => m_entity; set => m_entity = value; }
        public Animation animation { get => oaq; set => oaq = value; }
        public float animationCounter;
        public int animationState;
        public Animator animator;
        public int animatorStatus;
        public virtual float apiv() { return 0; }
        public virtual Transform apiw() => oar;
        /// <summary>
        /// apiw and apix return the root and the stored steering velocity.
        /// </summary>
        public virtual Vector3 apix() => moveVelocity;
        public virtual bool apjd() { return false; }
        public virtual Vector3 apje() { return default; }
        /// <summary>
        /// Knockback: the push gathered in odr, ods moves the model each frame, within the lane, and
        /// slows by obh a second until it stops.
        /// </summary>
        public virtual void apjh()
        {
            // No push means nothing to do; this return also keeps the speed division below from
            // dividing by zero.
            if (oar == null || (odr == 0f && ods == 0f))
                return;
            float dt = Time.deltaTime;
            Vector3 pos = oar.position;
            // Depth is clamped to the lane before the height is recomputed from it, so a push
            // toward an edge stops there while x slides on; ods is not reduced at the edge, so the
            // push keeps pressing until it slows away.
            float z = Mathf.Clamp(pos.z + ods * dt, __n5e2cfbf97b97eb5b62f35ad2(), __n0dd2f9ec55554533547ccc61());
            oar.position = new Vector3(pos.x + odr * dt, z * LevelConstants.agxh, z);
            // With odr 300, ods 400 and obh 1000 on a 0.1-second frame, the model moves 30 in x
            // and 40 in depth, the speed 500 falls to 400 and both parts scale by 0.8 to 240 and
            // 320, keeping the direction. A frame that would take the speed below zero leaves both
            // at 0, and with obh 0 the slide never slows.
            float speed = Mathf.Sqrt(odr * odr + ods * ods);
            float slowed = Mathf.Max(0f, speed - obh * dt);
            odr *= slowed / speed;
            ods *= slowed / speed;
        }
        public virtual bool apjk() { return false; }
        public virtual void applyAttack(NPC_50 p0, AttackData attackData) { }
        /// <summary>
        /// archorPos and archorTrans give the collision position and the root.
        /// </summary>
        public virtual Vector3 archorPos() => __nbd4fc42a21f1f860a1030e6e();
        public virtual Transform archorTrans() => oar;
        public float armorValue;
        public virtual bool ArtsAffector() { return false; }
        public string ATK_TRANSITION;
        public float atkElemReactionDmgRatio;
        public int atkInterval;
        public float atkPhase;
        public float atkPhy;
        public int atkRangeAheadPad;
        public float atkRevise;
        public float atkWithdrawRange;
        public float attack_cooldown_timer_set;
        public float attack_mode_end_delta;
        public float attack_mode_start_delta;
        public string ATTACK_NAME;
        public IAttackeeV2 attack_target;
        public float attackCooldown;
        public float attackCount;
        public float attackMoveSpeed;
        public IAttackeeV2 attackObj;
        public float attackPortrayer;
        /// <summary>
        /// attackPower is obm, the attack every hit of the NPC carries.
        /// </summary>
        public float attackPower { get => obm; set => obm = value; }
        public float attackRange;
        public virtual void AttackTarget(IAttackeeV2 target) { }
        /// <summary>
        /// Public name for the attack step; each call advances odq and runs the strike timing in
        /// __nbbd1748549b34a7a5d455ebf.
        /// </summary>
        public virtual void AttackUpdateState() => __nbbd1748549b34a7a5d455ebf();
        public List<AudioSource> audioObjectList { get => oax; set => oax = value; }
        public List<AudioSource> audioObjects { get => oax; set => oax = value; }
        public List<AudioSource> audios { get => oax; set => oax = value; }
        public List<AudioSource> audioSourceDict { get => oax; set => oax = value; }
        public List<AudioSource> audioSources { get => oax; set => oax = value; }
        public float backStage;
        public Vector3 BackUpArrayOffset;
        public virtual bool bailState() { return false; }
        public float baseMoveSpeed;
        protected virtual void BaseUpdate() { }
        /// <summary>
        /// Same field as obh, the speed apjh takes off a knockback each second; mMoveSpeed further
        /// down reads and writes it too.
        /// </summary>
        public float BEATBACK_SPEED_DECREASE_PACE { get => obh; set => obh = value; }
        public float been_attacked_rate;
        public virtual bool beingSmashedControl() { return false; }
        public float blowUpSpeedX;
        public float blowUpSpeedY;
        public Vector3 BlurArrayOffset;
        public GameObject bodyGO { get => m_entity; set => m_entity = value; }
        public float bodyScale;
        public bool bOnHit;
        public bool bOnHitRetreat;
        public float born_left_time;
        public string BORN_NAME;
        public int born_stage;
        public string BORN_TRANSITION;
        public string bornAnimationState;
        protected virtual void BossAdditionalUpdate() { }
        public virtual bool bottomBlock() { return false; }
        public Vector3 bottomVec3;
        public Transform boundBox;
        public virtual bool BreakImmunity() { return false; }
        public virtual bool CanBeFreeze() { return false; }
        public virtual bool CanBeHit() { return false; }
        /// <summary>
        /// The reach check of __na3dd7964fff3953d5db8b671 under another name.
        /// </summary>
        protected virtual bool CanCastSkill() => __na3dd7964fff3953d5db8b671();
        public virtual bool CanChangeState() { return false; }
        protected virtual bool CanStartChase() { return false; }
        protected virtual bool CanUseSkillSingle() { return false; }
        public virtual void CastSkill(BaseBossSkill skill) { }
        public virtual void changeAnimationState() { }
        public virtual void ChangeBornOrDie() { }
        public virtual void changeState(int STATE_NORMAL, bool p1) { }
        protected virtual void ChangeState_FrontEnd() { }
        protected virtual void chargeAttack() { }
        protected virtual bool CheckBornFinished() { return false; }
        public virtual bool checkCTRL_HIT1() { return false; }
        public virtual bool checkCTRL_STEP1() { return false; }
        public virtual bool checkCTRL_THROWDOWN2() { return false; }
        public virtual bool checkCTRL_THROWUP2() { return false; }
        protected virtual void CheckDead() { }
        public virtual bool CheckFriendlyAttackV2() { return false; }
        protected virtual void CheckFunc() { }
        public virtual bool checkGND_AU3() { return false; }
        public virtual bool checkGNDFocus() { return false; }
        public virtual bool CheckIfByleft() { return false; }
        public virtual bool CheckIfByRight() { return false; }
        public virtual bool CheckIfInBattle() { return false; }
        public virtual bool CheckIsEnteringAndContinuePreProcess() { return false; }
        public virtual bool checkIsRightSideOnField() { return false; }
        public virtual bool checkPAUSED() { return false; }
        public virtual void checkShouldWander() { }
        public virtual bool checkUNIQUE_NPC() { return false; }
        public virtual bool checkUNIQUE_NPCData_Classification() { return false; }
        public virtual void Chemical(int p0, int p1) { }
        public virtual void cleanup() { }
        public virtual void clearCallState() { }
        protected virtual void ClearFX() { }
        public virtual void ClearLockMark() { }
        public virtual void clearMoveSpeed() { }
        public virtual BaseNPC Clone() { return default; }
        protected virtual void CommonBuiltIn1(bool isStart) { }
        protected virtual void ConfirmBaseTarget() { }
        public float coolDown;
        public int COUNT_TAKE_HIT;
        public float criticalCoefficient;
        protected void Ctor(GameObject _npcPrefab, int _type, int _campID, int _groupID, int _stateMachineID, List<int> _activeAbilities, List<int> _deadAbilities, List<int> _passiveAbilities, List<int> _commonAbilities, List<int> _defaultActiveAbilities, bool _isColliderAdded, bool _isAutoPop, int _affinityID) => ogc(_npcPrefab, _type, _campID, _groupID, _stateMachineID, _activeAbilities, _deadAbilities, _passiveAbilities, _commonAbilities, _defaultActiveAbilities, _isColliderAdded, _isAutoPop, _affinityID);
        public int curr_take_hit;
        public AIMode current_behavior_mode;
        public float current_hp_rate;
        public float currentMoveSpeedVX;
        public float currentMoveSpeedVY;
        public BasicPlayer currentTarget;
        /// <summary>
        /// curState, _state, actState, state, m_currentState and mState all read and write odp, the
        /// state code.
        /// </summary>
        public int curState { get => odp; set => odp = value; }
        public float curStateDelay;
        public float curStateDelayTime;
        public float curStateTime;
        public float damageRate;
        public float[] deadAnimations;
        public string deathAnimation1State;
        public string deathAnimation2State;
        public string deathAnimation3State;
        public virtual void DEBUGWhenLevelChange() { }
        public float DEFAULT_WALK_SPEED;
        public int defPhy;
        public float depth;
        public virtual void DestroyEntity() { }
        public virtual void destroySelf(bool playDie, bool playDust) { }
        public virtual void Die(bool attacker, bool bully) { }
        public float die_animation_distance;
        public string DIE_NAME;
        public string DIE_TRANSITION_1;
        public string DIE_TRANSITION_2;
        public bool dieAnimationIsPrimary;
        /// <summary>
        /// Built in ogc and advanced each frame in OnUpdate; it is public, so anything holding the
        /// NPC can replace it, and OnUpdate skips it when null.
        /// </summary>
        public Flasher dieFadeOut;
        public float dieTime;
        public float dirX;
        public float dirZ;
        public int[] DisableDissolveEntityGropDetail;
        public float dizzy_scale;
        public int dizzyDecreasePace;
        public float dizzyMax;
        /// <summary>
        /// The items the NPC was created with (its drop list) drop where it stands, through the static
        /// object manager as a container drops its own: one on the spot, several scattered within 100 of
        /// it. They drop once.
        /// </summary>
        public virtual void dropItems(bool isCurPlayer)
        {
            // Nothing drops without a list, and nothing drops a second time, since the list is set
            // to null after the first drop.
            if (toKillParams == null)
                return;
            for (int i = 0; i < toKillParams.Count; i++)
            {
                // One entry lands exactly where the NPC stands; with two or more, each gets its
                // own random point within 100 units on the x-z plane, so drops can fall on each
                // other.
                Vector2 offset = toKillParams.Count == 1 ? Vector2.zero : Random.insideUnitCircle * 100f;
                // The drop point starts from the root position, height included; the offset moves
                // only x and depth.
                MonoBasicLevel.levelManager.arnq().ahip(oar.position + new Vector3(offset.x, 0f, offset.y), toKillParams[i]);
            }
            toKillParams = null;
        }
        public BasicPlayer dummy;
        public float DURATION_DIZZY_ANIM;
        public float DURATION_DIZZY_PARTICLE;
        public float DURATION_ECHO_PARTICLE;
        public float DURATION_TAKE_HIT_ANIM;
        public float effect;
        public ShadowParticle effectCollection;
        protected virtual void EnableAllCollider() { }
        public virtual void enableShieldEffect() { }
        public virtual void endExceptionState(bool killed, bool instantKill) { }
        public BasicPlayer enemy;
        public int energyMax;
        public int energyPerNormalHit;
        public float energyRecoverPerSecond;
        public float enrageCoefficient;
        public float entityFor10PercentDamnageValue;
        public int entityGroupDetail;
        public virtual bool ExecUseSkill(object p0, object p1) { return false; }
        public float faceOppositeCounter;
        public float fAnimationMoveSpeed;
        public string FAR_ATTACK_NAME;
        public float fDebriTimer;
        public virtual int fetchEnemyCollisionCenter() => GetInstanceId();
        protected virtual void FinalHitCalc() { }
        public Flasher flasher;
        protected virtual void FlyUpdate() { }
        public float fMoveSpeed;
        public virtual void ForbitMove(float a) { }
        public virtual void Freeze(float seconds) { }
        public float full_rigidbody_distance;
        public float full_rigidbody_pad;
        public float full_rigidbody_ratio;
        public float full_rigidbody_scale;
        protected virtual void func_abc() { }
        protected virtual void func_ac0() { }
        public virtual float get_strike_recover_speed() { return 0; }
        public virtual float GetActualHpValue() { return 0; }
        public virtual float GetAimingRange() { return 0; }
        public virtual float GetAllMillitaryAbilityRatio() { return 0; }
        /// <summary>The one the NPC counts as belonging to (a bonus target), or null.</summary>
        protected IAttackeeV2 appointedOwner;

        /// <summary>
        /// Null until InitAppointedOwner sets it; nothing here clears it.
        /// </summary>
        public virtual IAttackeeV2 GetAppointedOwner() => appointedOwner;
        public virtual int GetArmourType() { return 0; }
        public virtual float GetArtilleryRangeAbilityRatio() { return 0; }
        public virtual int GetAtkType() { return 0; }
        public virtual bool getAttackerCamp() { return false; }
        public virtual IEntity getAttackerID() { return default; }
        public virtual int GetAttackIdentity() { return 0; }
        /// <summary>The NPC's attack target: the player.</summary>
        public virtual BasicPlayer GetAttackTarget() => MonoBasicLevel.levelManager.GetPlayer();
        public virtual float getBelongToNpcThread() { return 0; }
        public virtual float GetBodyDirection() { return 0; }
        public virtual Vector3 GetBodyPos() { return default; }
        public virtual Vector3 getBorderPos() { return default; }
        public virtual void getBuffData(int p0) { }
        public virtual int getCntTakeHit() { return 0; }
        public virtual Vector3 GetColliderCenter() { return default; }
        public virtual float GetColliderDepth() { return 0; }
        public virtual float GetColliderHeight() { return 0; }
        public virtual float GetColliderWidth() { return 0; }
        public virtual int getControllerChance(List<int> props_config) { return 0; }
        public virtual IEntity GetCreator() { return default; }
        public virtual int GetCurrentHpNum() { return 0; }
        public virtual Vector3 GetCurrentLocation() { return __nbd4fc42a21f1f860a1030e6e(); }
        public virtual float GetDeadEyeOffsetType() { return 0; }
        public virtual float getDepthScale() { return 0; }
        public virtual float getDerivedClassifications(object p0) { return 0; }
        public virtual float getDifficultyLevel(List<int> p0) { return 0; }
        public virtual Renderer GetDrawer() => __n5aed7c4675fb4d97c356f668();
        public virtual float GetElementReaction() { return 0; }
        public virtual IEntity getEntity() { return default; }
        public virtual int GetEntityID() { return 0; }
        public virtual Transform GetEntityTransform() { return default; }
        public virtual float getExtraTags(object p0) { return 0; }
        public virtual float GetFaction() { return 0; }
        public virtual bool GetField() { return false; }
        public virtual int getFinalAttackPower() { return 0; }
        public virtual float getFinalKnockBackforce() { return 0; }
        public virtual IEntity getForceCofactor() { return default; }
        protected virtual float GetHitRadiusScale() { return 0; }
        public virtual int getHP() { return 0; }
        protected virtual Vector3 GetHPBarOffset(Transform _transform = null) { return default; }
        public virtual int GetHpBarSafeRatio() { return 0; }
        public virtual float GetHpValue() { return 0; }
        public virtual float GetId() { return 0; }
        public virtual int GetID() { return 0; }
        public virtual float GetLevelKey(object p0) { return 0; }
        public virtual int GetMaxHpNum() { return 0; }
        public virtual Renderer getMeshRenderer() => __n5aed7c4675fb4d97c356f668();
        public virtual float GetMillitaryRangeAbilityRatio() { return 0; }
        public virtual float getModeId() { return 0; }
        public virtual Transform GetModel() { return default; }
        public virtual float GetModelID() { return 0; }
        public virtual Transform GetModelTransform() { return default; }
        public virtual IEntity getModifiedID() { return default; }
        public virtual float GetModifiedInitId(object p0) { return 0; }
        public virtual int GetNTargetApproachingMaxRange() { return 0; }
        public virtual float GetPartnerID() { return 0; }
        public virtual Vector3 GetPos() => __nbd4fc42a21f1f860a1030e6e();
        public virtual Vector3 getPosition() => __nbd4fc42a21f1f860a1030e6e();
        public virtual float GetPushDepth() { return 0; }
        public virtual float GetPushHeight() { return 0; }
        public virtual float GetPushWidth() { return 0; }
        public virtual float GetRawLife() { return 0; }
        public virtual Renderer GetReferTransform() { return default; }
        public virtual Renderer getRenderer() => __n5aed7c4675fb4d97c356f668();
        public virtual Renderer GetRenderer() { return default; }
        public virtual IEntity GetRuntimeID() { return default; }
        public virtual float GetShadowScale() { return 0; }
        public virtual SkinnedMeshRenderer GetSkinnedMeshRenderer() { return default; }
        public virtual float GetSlaveHpCount() { return 0; }
        public virtual float GetSlowDownRate() { return 0; }
        public virtual int GetSlowDownValue() { return 0; }
        public virtual int GetSortingLayer() { return 0; }
        public virtual float GetStickerRangeAbilityRatio() { return 0; }
        public virtual int GetStrengthenState() { return 0; }
        public virtual float GetSupportRangeAbilityRatio() { return 0; }
        /// <summary>
        /// Asks the level manager on each call, unlike odv, which updateAttackTarget caches once a
        /// frame.
        /// </summary>
        public virtual BasicPlayer GetTarget() => GetAttackTarget();
        public virtual float GetTargetCtr() { return 0; }
        public virtual float GetTotalLifeRate() { return 0; }
        public virtual float getTouchEffectID() { return 0; }
        public virtual int getTrackedRadius() { return 0; }
        public virtual Transform GetTransform() => oar;
        public virtual float GetTypeID() { return 0; }
        protected virtual float getUnderAttackForce() { return 0; }
        public virtual float GetXRetreatRange() { return 0; }
        public virtual int getYOffset() { return 0; }
        public virtual float GetYRetreatRange() { return 0; }
        public bool goAfterTarget;
        public float goAfterTargetRate;
        public virtual void gotoSkillA() { }
        public float h_recoil;
        public virtual void HandleFlowerFlowering(float duration) { }
        public virtual void HandleSheepKillParalyzeStun(float duration, NPCSheepBuff.SheepType type) { }
        public virtual bool Has23() { return false; }
        public virtual bool HasAttackTarget() { return false; }
        public virtual bool HasChaseTarget() { return false; }
        public virtual bool HasCombatTarget() { return false; }
        public virtual bool HasDied() { return false; }
        /// <summary>True while the NPC has a target that still takes part; it moves toward mMoveTargetPos, the target's position.</summary>
        public virtual bool HasSlipF() { return false; }
        public virtual bool HasSlipL() { return false; }
        public virtual bool HasSlipR() { return false; }
        public virtual bool hasTarget() { return false; }
        public virtual bool HasTarget() { return false; }
        public virtual bool HasThunderEffect() { return false; }
        public virtual bool haveFairy() { return false; }
        public virtual bool haveShield() { return false; }
        public virtual bool HeadForward() { return false; }
        public float height;
        public int HEIGHT;
        public virtual void hide() { }
        public virtual void HideModel() { }
        public string HIT_NAME;
        public float hitResetTimer;
        /// <summary>
        /// Reading cuts the current hit points to an int; writing goes through oay.SetCur, so it
        /// needs the hit points ogc built. m_currentHp and mHp are float forms of the same value.
        /// </summary>
        public int HP { get => (int)GetHp(); set => oay.SetCur(value); }
        /// <summary>
        /// HP_MAX, HPLimit, MAX_HEALTH and _maxHP give obb as an int; m_maxHp, maxHp and mMaxHP
        /// give it as a float.
        /// </summary>
        public int HP_MAX { get => (int)obb; set => obb = value; }
        public virtual void HpBarFlow() { }
        public Mesh hpbarInnerMesh;
        public float hpbarInnerWidthEnd;
        public float hpbarInnerWidthStart;
        public int HPLimit { get => (int)obb; set => obb = value; }
        public Vector3 HugArrayOffset;
        public virtual void IEnumeratorStart_State() { }
        public virtual bool IfAlive() { return false; }
        /// <summary>
        /// Returns the instance id.
        /// </summary>
        public int in_AttackData => GetInstanceId();
        protected void Init(GameObject npcVisualObject, int p1, int spawnFlag, int groupId, int featureBits, List<int> globalFeatureBits, List<int> globalFeatureValues, List<int> runEvents, List<int> dieEvents, List<int> onceBornEvents, bool dieOnScreenFar, bool dieOutsideLevel, int dieDelayFrames) => ogc(npcVisualObject, p1, spawnFlag, groupId, featureBits, globalFeatureBits, globalFeatureValues, runEvents, dieEvents, onceBornEvents, dieOnScreenFar, dieOutsideLevel, dieDelayFrames);
        protected void Init_BaseNPC_Fields(GameObject character, int NPC_ID, int instanceID, int depth, int AttackMode, List<int> derivedClassifications, List<int> attackerClassifications, List<int> selfClassifications, List<int> disClassifications, List<int> levelOneClassifications, bool canMove, bool isImmuneSimulationCollider, int blockLayer) => ogc(character, NPC_ID, instanceID, depth, AttackMode, derivedClassifications, attackerClassifications, selfClassifications, disClassifications, levelOneClassifications, canMove, isImmuneSimulationCollider, blockLayer);
        /// <summary>
        /// Stores the owner as given, null included; GetAppointedOwner returns it.
        /// </summary>
        public virtual void InitAppointedOwner(IAttackeeV2 owner) => appointedOwner = owner;
        protected virtual void InitBaseAudio() { }
        protected void initBaseNPC(GameObject actorRef, int p1, int id, int currentTime, int seed, List<int> refreshHPPercentages, List<int> refreshSkillCDPercentages, List<int> refreshHPValues, List<int> refreshSkillCDValues, List<int> refreshAbilities, bool originalSet, bool needRefreshEquipments, int masterID) => ogc(actorRef, p1, id, currentTime, seed, refreshHPPercentages, refreshSkillCDPercentages, refreshHPValues, refreshSkillCDValues, refreshAbilities, originalSet, needRefreshEquipments, masterID);
        protected virtual void InitBehaviour(bool isAlert) { }
        public virtual void InitBornState() { }
        protected virtual void InitEntityControllerRelated() { }
        protected virtual void initializeEntitySwitch(bool isStarter) { }
        protected void initializeState(GameObject prefab, int prefab_NPC_60, int id, int unknown, int npcSecondType, List<int> dropPoolID1, List<int> dropPoolID2, List<int> dropRateFirst, List<int> dropRateSecond, List<int> unknown2, bool isOnNPCDieExist, bool unknown3, int bornMode) => ogc(prefab, prefab_NPC_60, id, unknown, npcSecondType, dropPoolID1, dropPoolID2, dropRateFirst, dropRateSecond, unknown2, isOnNPCDieExist, unknown3, bornMode);
        protected virtual void InitReferences() { }
        public Animator instanceAnimator;
        protected void InternalInitialize(GameObject prefab, int p1, int instanceID, int hp, int weaponStarRank, List<int> attachedWeaponIDList, List<int> buffIDList, List<int> equipmentIDList, List<int> equipmentTypeList, List<int> equipmentStarRankList, bool isStarter, bool isElite, int entityStaminaCompensation) => ogc(prefab, p1, instanceID, hp, weaponStarRank, attachedWeaponIDList, buffIDList, equipmentIDList, equipmentTypeList, equipmentStarRankList, isStarter, isElite, entityStaminaCompensation);
        protected void InternalInitialize_290(GameObject prefab, int p1, int instanceID, int hp, int weaponStarRank, List<int> attachedWeaponIDList, List<int> buffIDList, List<int> equipmentIDList, List<int> equipmentTypeList, List<int> equipmentStarRankList, bool isStarter, bool isElite, int entityStaminaCompensation) => ogc(prefab, p1, instanceID, hp, weaponStarRank, attachedWeaponIDList, buffIDList, equipmentIDList, equipmentTypeList, equipmentStarRankList, isStarter, isElite, entityStaminaCompensation);
        public virtual void interruptAttack(bool mode, bool isNormalAttack) { }
        public int iObjectState;
        public bool is_retreat_hurt;
        public bool is_take_hit;
        public bool is_take_widely;
        public bool is_working;
        public virtual bool IsActionProcessing() { return false; }
        public virtual bool isActive() { return false; }
        public virtual bool IsActive() { return false; }
        public bool isActiveChangeDying;
        public virtual bool isAnimationPlaying() { return false; }
        public bool isArmorHostility;
        public virtual bool isBackingUp() { return false; }
        public bool isBeHit;
        public bool isBeingBlowAway;
        public virtual bool IsBeingHit() { return false; }
        protected virtual bool IsBeyondRailEndLimit() { return false; }
        public virtual bool isBlurred() { return false; }
        public bool isBodyShow;
        public virtual bool IsBoss() { return false; }
        public virtual bool IsCharging() { return false; }
        public virtual bool IsCharmed() { return false; }
        public virtual bool isChasingPlayer() { return false; }
        public virtual bool isCollisionWithTarget(object p0, object p1) { return false; }
        public virtual bool isDead() { return false; }
        public virtual bool isDeadState() { return false; }
        public virtual bool isDieAnimationState() { return false; }
        public virtual bool isDirRight() { return false; }
        public virtual bool isDisAppear() { return false; }
        protected virtual bool IsDormant() { return false; }
        public virtual bool isDummy() { return false; }
        public virtual bool isDying() { return false; }
        public virtual bool IsDying() { return false; }
        public virtual bool isElite() { return false; }
        protected virtual bool IsElite() { return false; }
        public virtual bool IsEnemy() { return false; }
        public virtual bool IsEnhancedBoss() { return false; }
        public virtual bool isEnlarged() { return false; }
        public virtual bool IsEnlarged() { return false; }
        public virtual bool IsEscape() { return false; }
        public virtual bool IsFaceToLeft() { return false; }
        public virtual bool isFacingLeft() { return false; }
        public virtual bool IsFeverActive() { return false; }
        public virtual bool isFiring() { return false; }
        public virtual bool IsFirstPhase() { return false; }
        public virtual bool isFreezing() { return false; }
        public virtual bool isFrozen() { return false; }
        public bool isHitSuccess;
        public virtual bool IsHpLocked() { return false; }
        public virtual bool isHugging() { return false; }
        public virtual bool isIdle() { return false; }
        public virtual bool IsIdle() { return false; }
        public virtual bool isImmobilized() { return false; }
        public virtual bool IsInAction() { return false; }
        public virtual bool IsInAttack() { return false; }
        public virtual bool IsInBattle() { return false; }
        public virtual bool IsInBorn() { return false; }
        public virtual bool IsInGuide() { return false; }
        public virtual bool IsInited() { return false; }
        public virtual bool IsLastDyingTimeTooShort() { return false; }
        public virtual bool IsLocatedAtBarrier() { return false; }
        public bool isMini;
        public virtual bool isMoveBlocked() { return false; }
        public virtual bool IsNeedToRemoveNoExternalTrigger() { return false; }
        protected virtual bool IsNoCrash() { return false; }
        public virtual bool isNormalDead() { return false; }
        public virtual bool isNotActive() { return false; }
        public virtual bool IsNoteworthy() { return false; }
        public virtual bool IsObjectBanned() { return false; }
        public virtual bool isOnRemainAnimationTime() { return false; }
        public virtual bool isOnRetreat() { return false; }
        public virtual bool IsParentPlayer() { return false; }
        public virtual bool IsPet() { return false; }
        public virtual bool isPetrified() { return false; }
        public virtual bool isPhase3() { return false; }
        public virtual bool IsPlayer() { return false; }
        public virtual bool IsPlayerDead() { return false; }
        public virtual bool IsPlayerSide() { return false; }
        public virtual bool IsPushable() { return false; }
        public virtual bool IsPushBackDisabled() { return false; }
        public virtual bool IsRestrainingA3() { return false; }
        public virtual bool isRetreat() { return false; }
        public virtual bool IsShielded() { return false; }
        public virtual bool isSkillLocked() { return false; }
        public virtual bool IsSkillOnCooldown(object p0, object p1) { return false; }
        public virtual bool IsSlowedDown() { return false; }
        public bool isSTAYED;
        public virtual bool isTauntingState() { return false; }
        public virtual bool IsThunderBlocked() { return false; }
        public virtual bool IsToDisplayed() { return false; }
        public virtual bool IsToKnockback() { return false; }
        public virtual bool isUnique() { return false; }
        public virtual bool IsUnique() { return false; }
        public virtual bool isUniqueNPC() { return false; }
        public virtual bool IsVisible() { return false; }
        public virtual bool isWorking() { return false; }
        public bool item_param_toggle;
        public float item_param_value;
        public float item_uv_value;
        protected virtual void JumpUpdate() { }
        public float keepTime;
        public virtual void KillPotionFromKillPotion() { }
        public virtual void KillSelf() { }
        public virtual void KnockBack(float a, float b) { }
        public float knockBackForce;
        protected virtual void LayerUpdate() { }
        public virtual bool leftBlock() { return false; }
        public float leftRight;
        public Vector3 leftVec3;
        public float lod_distance_ratio;
        /// <summary>
        /// m_BirthTime reads and writes oba; the base state reset times birth with odo[0] in
        /// seconds and does not read oba.
        /// </summary>
        public int m_BirthTime { get => oba; set => oba = value; }
        public BuffManager m_Buff { get => oec; set => oec = value; }
        public bool m_cantChangeStateFlag;
        public TimedPart m_Challenge;
        public float m_currentHp { get => GetHp(); set => oay.SetCur(value); }
        public int m_currentState { get => odp; set => odp = value; }
        public List<GameObject> m_damagePopups = new List<GameObject>();
        public float m_damageReduction;
        public int m_entityId;
        public GameObject m_HpBar;
        public float[] m_HPBarLayout;
        public HpBarPart m_hpBarPart;
        public object m_hpBarSys;
        public bool m_isActive;
        public bool m_isAttackableFlag;
        public float m_level;
        public float m_lowestEffectHeight;
        public float m_maxHp { get => obb; set => obb = value; }
        public GameObject m_MonoData;
        public int m_moveSlowPercent;
        public bool m_normalFaced;
        /// <summary>
        /// m_NPCStateMachine, m_OnHit and m_OnHurt are built by ogc; the base hit path neither
        /// marks nor refreshes the two markers.
        /// </summary>
        public StateMachine m_NPCStateMachine;
        public HitMarker m_OnHit;
        public HitMarker m_OnHurt;
        public bool m_overBoard;
        public int m_phase;
        public float m_pushX;
        public float m_pushZ;
        public TimedPart m_Shield;
        public List<AudioSource> m_Sound { get => oax; set => oax = value; }
        public float m_stateTimer;
        public TimedPart m_statusEffect;
        public BaseBossAI mAI;
        public float maintainTime_max;
        public float mAlarmRange;
        public NPCAniEvent mAniEvent;
        public Animation mAnimations { get => oaq; set => oaq = value; }
        public Animator mAnimator;
        public float mAnimPlayingTime { get => odt; set => odt = value; }
        public AniParamControl mAniParamControl = new AniParamControl();

        /// <summary>Whether the animation parameters were reset, and to which state.</summary>
        public class AniParamControl
        {
            /// <summary>
            /// Once reset it stays reset: ResetAniParam only sets the flag to true and overwrites
            /// state, and nothing turns it back.
            /// </summary>
            private bool reset;
            public int state;

            public bool HasAniReset() => reset;

            public void ResetAniParam(int toState)
            {
                reset = true;
                state = toState;
            }
        }
        public Transform masterEntity;
        public float materialAttenuation;
        public virtual void MateSkillDamage(bool p0) { }
        public float mAttack;
        public float mAttackAniTime { get => obd; set => obd = value; }
        public float mAttackBaseMul { get => obg; set => obg = value; }
        public float mAttackFixedNum { get => obm; set => obm = value; }
        public float mAttackMulPacifierPercent { get => obp; set => obp = value; }
        public float mAttackMulPercent { get => obv; set => obv = value; }
        public float mAttackPhysAdd { get => obf; set => obf = value; }
        /// <summary>
        /// obe, the reach the attack check adds the target's radius to, and the value
        /// __ncb51b9fc96b6d21e3933df7e returns.
        /// </summary>
        public float mAttackRange { get => obe; set => obe = value; }
        public float mAttackSignExitTime;
        public float mAttackStopTime;
        public float mAttackTime { get => obc; set => obc = value; }
        public List<AudioSource> mAudioSources { get => oax; set => oax = value; }
        public float MAX_BEATBACK_SPEED;
        public int MAX_DIZZY_VALUE;
        public int MAX_HEALTH { get => (int)obb; set => obb = value; }
        public float max_retreatmode_time;
        public float maxHp { get => obb; set => obb = value; }
        public int maxMp;
        public float maxRunSpeed;
        public float maxStraightRange;
        public float maxYearningFlyRange;
        public int mBaseArmorLevel;
        public int mBaseAttackInterval;
        public float mBaseBodyHeight;
        public float mBaseBodyRadius;
        public float mBaseBreakPower;
        public float mBaseHPValue;
        public float mBaseMassRatio;
        public int mBaseMoveSpeed;
        public float mBodyRadius;
        protected virtual void MeleeAttack() { }
        public virtual void MessageQueueUpdate() { }
        public GameObject mGameObject { get => m_entity; set => m_entity = value; }
        public int mHitHeight;
        public int mHitRadius;
        public float mHp { get => GetHp(); set => oay.SetCur(value); }
        public int mHpBarNum;
        public float mHurtTime;
        public float mIdleTime;
        public float min_retreatmode_time;
        public float minYearningFlyRange;
        public bool mIsOnHit;
        public float mixingWeight_Walk;
        /// <summary>
        /// Reads the level manager afresh on each access.
        /// </summary>
        public LevelManagerV2 mLevelMgr => MonoBasicLevel.levelManager;
        public float mMaxHP { get => obb; set => obb = value; }
        public float mModelHeight;
        /// <summary>
        /// Same field as obh and BEATBACK_SPEED_DECREASE_PACE: setting it changes how fast a
        /// knockback slows, not how fast the NPC walks.
        /// </summary>
        public float mMoveSpeed { get => obh; set => obh = value; }
        /// <summary>
        /// Reads odv with no null check and asks it again on each read, so check HasMoveTarget
        /// first.
        /// </summary>
        public Vector3 mMoveTargetPos => odv.__nbd4fc42a21f1f860a1030e6e();
        public float mMoveTime;
        public CharacterFaceManager mNPCMonoControl { get => odx; set => odx = value; }
        public BattleData monsterDataBattle = new BattleData();

        /// <summary>The battle environment the NPC is in.</summary>
        public class BattleData
        {
            /// <summary>True where allies attack the enemies for the player; the NPC then takes no hits.</summary>
            public bool superAllyAttackEnemy;

            /// <summary>
            /// Returns the flag as set; the base hit path does not read it.
            /// </summary>
            public bool isSuperAllyAttackEnemyEnvironment() => superAllyAttackEnemy;
        }
        public float monsterPortrayer;
        public float mOutOfControlTime { get => odu; set => odu = value; }
        public Vector3 moveBlockedDir;
        public virtual float moveSpeed() { return 0; }
        // FIXME moveSpeed also used as field
        public float MoveSpeed;
        /// <summary>The knockback slide of the run state (apjh).</summary>
        public virtual void MoveTowardSetManual() => apjh();
        public float movingSpeed;
        public float mp;
        public float mRadius;
        public float mRunSpdThreshold;
        public ShadowParticle mShadow;
        public float mSkillCd;
        public float[] mSkillInterval;
        public Vector3 mSlipFDelta;
        /// <summary>
        /// mSlipForceX and mSlipForceZ are the knockback velocity apjh spends; writing them starts
        /// or cancels a slide directly.
        /// </summary>
        public float mSlipForceX { get => odr; set => odr = value; }
        public float mSlipForceZ { get => ods; set => ods = value; }
        public Vector3 mSlipLDelta;
        public Vector3 mSlipRDelta;
        public int mState { get => odp; set => odp = value; }
        public float mSubTimer { get => odq; set => odq = value; }
        /// <summary>
        /// mTryAttack is oaz, the hit-this-frame flag: TakeDamage sets it and OnUpdate clears it.
        /// </summary>
        public bool mTryAttack { get => oaz; set => oaz = value; }
        public bool mTryExitAttackSign;
        public CharacterFaceManager mValueFaces { get => odx; set => odx = value; }
        public float mViewAngle;
        public float mViewRange;
        public float mWalkSpdThreshold;
        public float mWeight;
        public string NEAR_ATTACK_NAME;
        protected virtual bool NeedFaceTarget() { return false; }
        protected virtual bool NeedSwitchAiToAttack() { return false; }
        public Transform npc;
        public Vector3 npc_to_player_offset;
        public Vector3 npc_to_player_offset_firing;
        public Vector3 npc_to_player_offset_retreat;
        public Transform npcBody;
        public virtual float NPCEntityType() { return 0; }
        public float NPCName;
        /// <summary>
        /// npcStatus, life, _xPer and GetLife all give oay, null before ogc.
        /// </summary>
        public XPer npcStatus { get => oay; set => oay = value; }
        public float npcType;
        public float nzd;
        public float nzf;
        public float nzg;
        public float nzk;
        public float nzl;
        public float nzm;
        public bool oam { get => isArmorHostility; set => isArmorHostility = value; }
        public GameObject oap;
        /// <summary>
        /// The hit flasher ogc builds; OnUpdate steps it each frame.
        /// </summary>
        public Flasher oav;
        public float obs;
        public float obx;
        public float ode;
        public float odf;
        public float odg;
        public bool odh;
        public float odi;
        public float odj;
        public float odk;
        public float odl;
        /// <summary>The NPC's buffs.</summary>
        protected BuffManager oec;
        public bool oem;
        public Vector3 oex;
        public Vector3 oez;
        public Vector3 ofa;
        public virtual void offset_blinkForOneFrame() { }
        public virtual float ogd() { return 0; }
        public virtual float oge() { return 0; }
        public virtual float ogf() { return 0; }
        public virtual float ogg() { return 0; }
        public virtual float ogh() { return 0; }
        public virtual float ogi() { return 0; }
        public virtual float ogl() { return 0; }
        public virtual float ogm() { return 0; }
        public Animator ohs;
        public string oht;
        public string ohu;
        public string ohv;
        public string ohw;
        public string ohx;
        public Animator oih;
        public float[] oii;
        public BaseBossAI oij;
        public int oiq;
        public virtual void OnBeShadowed(float time) { }
        public virtual void OnBeSheeped(float _time, NPCSheepBuff.SheepType _type) { }
        public virtual void OnBlowAwayEnd() { }
        protected virtual void OnBornStateEnter() { }
        public virtual void OnBornStateExit(bool deleteCorpse, bool isClearField) { }
        public virtual void OnChangeAIState(bool enterBattle, bool isCollide) { }
        public virtual void OnCheckStateMachine() { }
        public virtual void OnDestroy() { }
        public virtual void OnDie(bool immediate, bool byPlayer) { }
        public virtual void OnDirectControl(IAttackeeV2 withTarget) { }
        public bool onHitRetreat;
        protected virtual void OnHitRetreatUpdate() { }
        public float only_animation_distance;
        public float only_animation_pad;
        protected virtual void onMDead() { }
        protected virtual void OnNormalBirth(bool _forceWave) { }
        public virtual void OnReceiveMessage(int _type, int _value, float _time) { }
        public virtual void OnRecycle() { }
        public virtual void OnRelease() { }
        public virtual void OnSpawn() { }
        public virtual void OnTakeDamage(bool isNormalAttack, bool isMeleeDamage) { }
        public virtual void OnTheTaskOfDie() { }
        public virtual void OnUseSkill(bool _isClearAutoRecoverSpellTime) { }
        public virtual void OnUseSpell(bool _isClearAutoRecoverSpellTime, bool _isForced) { }
        public float OPACITY_DIE;
        public virtual void OtherEffectUpdate() { }
        public virtual void PlayAudio(int p0, bool p1) { }
        public virtual void PlayAudioSource(int p0, bool p1) { }
        public virtual void playBornAnimation() { }
        public virtual void PlayBornEffect() { }
        protected virtual void PlayDieSE() { }
        public BasicPlayer player_instance;
        public virtual bool playerAvailable() { return false; }
        public Vector3 playerDieVector;
        public Vector3 playerHitVector;
        public virtual bool PlayerIfDie() { return false; }
        public virtual bool PlayerIfHit() { return false; }
        protected virtual void PlaySound(int a, bool b = false) { }
        public float proficiency;
        public float PROFICIENCY;
        public int qsy;
        public string qsz;
        public string qta;
        public string qtb;
        public string qtc;
        public string qtd;
        public string qte;
        public string qtf;
        public float qti;
        public bool qtj;
        public bool qtk;
        public bool qtl;
        public float qtn;
        public float qto;
        public float qtp;
        public float qtq;
        public float qtr;
        public float qts;
        public float qtt;
        public Vector3 qua;
        public float qub;
        public string qut;
        public string quu;
        public string quv;
        public string quw;
        public string qux;
        public float qve;
        public float qvf;
        public float qvg;
        public float qvh;
        public Flasher qvm;
        public Color qvn;
        public GameObject qvo;
        public ParticleEmitter qvp;
        public int[] qvq;
        public int qwh;
        public string qwi;
        public string qwj;
        public string qwk;
        public string qwl;
        public string qwm;
        public string qwn;
        public float qwu;
        public float qwv;
        public float qww;
        public Flasher qxb;
        public Color qxc;
        public GameObject qxd;
        public ParticleEmitter qxe;
        public int radiusForDetect;
        protected virtual void RangeAttack() { }
        public float raw_atk_value;
        public float raw_def_value;
        public int rds;
        public string rdt;
        public string rdu;
        public string rdv;
        public string rdw;
        public string rdx;
        public string rdy;
        public string rdz;
        public virtual void ReacquireTarget() { }
        public virtual void realDead() { }
        public virtual void Rebirth() { }
        public float[] recover;
        public float refreshCounter;
        public virtual void RefreshLife() { }
        public float reg;
        protected virtual void RegisterCollision() { }
        public float reh;
        public float rei;
        protected virtual void ReInitGameObject(bool isIdleState) { }
        public float rej;
        public float rek;
        public float rel;
        public float rem;
        public virtual void RemoveNPCAura() { }
        public float ren;
        public float Research_Atk_Ceil;
        public float Research_Atk_Floor;
        public float Research_Def_Ceil;
        public float Research_Def_Floor;
        public float Research_Hp_Ceil;
        protected virtual void Reset(bool activated) { }
        public virtual void ResetNPC() { }
        public virtual void ResetPosition() { }
        public virtual void ResetSkill(bool _isClearAutoRecoverSpellTime) { }
        public virtual void ResetTimer() { }
        public virtual void resetYearning() { }
        public virtual void ResumeAudioWithPitch(int i, bool p1) { }
        public float retreat_move_dir_x;
        public float retreat_move_dir_y;
        public float rewardValue;
        public int rgx;
        public string rha;
        public string rhb;
        public string rhk;
        public string rhl;
        public string rhm;
        public float rhn;
        public float rho;
        public GameObject rhp;
        public XPer rhq;
        public float rhr;
        public int rhs;
        public Material rht;
        public float rhu;
        public string rhv;
        public float rhw;
        public GameObject rhx;
        public GameObject rhz;
        public float ria;
        public virtual bool rightBlock() { return false; }
        public Vector3 rightVec3;
        public float rigid_animation_distance;
        public float rigid_animation_pad;
        public float rigid_rigidbody_distance;
        public float rigid_rigidbody_pad;
        public float rigid_rigidbody_ratio;
        public float rigid_rigidbody_scale;
        public Transform role;
        public string RUN_NAME;
        public float run_speed;
        public string RUN_TRANSITION;
        public string runAnimationState;
        public float runSpeed;
        public virtual void SaveLastState() { }
        public int score;
        public float searchMeleeRange;
        public float searchRange;
        public float searchRangeY;
        public virtual void SendBreakMessage() { }
        public virtual void SetAnimatorInteger(string name, int value) { }
        public virtual void SetAttackType(string paramType, int paramAttack) { }
        protected virtual void SetCommonEffect() { }
        protected virtual void setDefaultState(bool is_default) { }
        public virtual void setDieState() { }
        public virtual void setDisplayState(int p0, bool p1) { }
        public virtual void SetLockMark() { }
        public virtual void setStuck(bool isStuck, bool area) { }
        public virtual void SetVisible(bool p0) { }
        public float ShapeOffsetX;
        public float ShapeOffsetY;
        public int shield;
        public int shield_vel;
        public bool shieldEnraged;
        public GameObject shieldObject;
        public int shieldThresh;
        public virtual void showHintDieDustCloud(int p0, bool p1) { }
        protected virtual void ShowHpBar() { }
        public float showHPBarHeight;
        public string skillAnimationState;
        public int skillLevel;
        protected virtual void SkillMoveUpdate() { }
        protected virtual void SkillOrMoveFinder() { }
        public int slapMp;
        public float specialAtkFactor;
        public string sPlayerBirth;
        public string sPlayerDie1;
        public string sPlayerDie2;
        public string sStateAtk;
        public string sStateRun;
        public int stabMp;
        public virtual void startFlee() { }
        public int state { get => odp; set => odp = value; }
        public float stateCountdown;
        public float[] stateDelayArray { get => odo; set => odo = value; }
        public CharacterFaceManager stateNotifier { get => odx; set => odx = value; }
        public virtual void stateToAction(string str, int target) { }
        public float status;
        public float stayCounter;
        public virtual void StopAttack() { }
        public virtual void stopSkillA() { }
        public float stopTime_max;
        public virtual void Stun(float a) { }
        protected virtual void SubscribeInteractiveEvents() { }
        public bool suffered_hurt;
        public virtual void SwitchStatus(int Action_Status, bool p1) { }
        public int sync_timeout;
        public float take_dizzy_x;
        public float take_dizzy_y;
        public int take_hit_timeout;
        public string TAKEARROW_NAME;
        public float[] TakeHit_Times;
        public IAttackeeV2 targetEntity;
        public virtual void taunt() { }
        public Vector3 tauntBlockedDir;
        public Vector3 tauntPower;
        public Vector3 tauntPower1;
        public Vector3 tauntPower2;
        public float ticket_uv_value;
        public float[] timingData;
        public List<AudioSource> transferred_audio_source_list { get => oax; set => oax = value; }
        public Transform transform { get => oar; set => oar = value; }
        public virtual void TriggerTauntEffect() { }
        public int trueFormID;
        public virtual void TryCastSkill(BaseBossSkill skill) { }
        public virtual void TryToClone() { }
        public virtual void turnNPCOrYawByItemMovement() { }
        public virtual void underAttack(float underSpeed) { }
        public virtual void UnderAttack(float a, NPCSheepBuff.SheepType b) { }
        public virtual void underBlast(float underSpeed, NPCSheepBuff.SheepType sheepType) { }
        public virtual void underBlastForce(float force, float xsp) { }
        public virtual void underCharge(float underSpeed) { }
        public virtual void underPurify(BaseBossSkill _skill) { }
        public virtual void underSlip(float underSpeed) { }
        public virtual void UnfreezeFrozenAnimation() { }
        public int UNIQUE_NPCId;
        public int uniqueId;
        protected virtual void updateAI() { }
        protected virtual void UpdateAnimator() { }
        protected virtual void UpdateAnimatorState() { }
        public virtual void updateBase() { }
        protected virtual void UpdateChase() { }
        public virtual void UpdateClone() { }
        public virtual void UpdateColliderAreaTransform() { }
        public virtual void UpdateConstraint(int p0, bool p1) { }
        protected virtual void updateCurrentAnimation() { }
        public virtual void updateDie() { }
        protected virtual void updateFindAttackTarget() { }
        protected virtual void UpdateFlasher() { }
        protected virtual void UpdateHPBar() { }
        protected virtual void UpdateMinion() { }
        protected virtual void UpdateMove() { }
        public virtual void UpdateMovement(float deltaTime) { }
        public virtual void UpdatePlayerLoc() { }
        protected virtual void UpdateRadar() { }
        protected virtual bool updateStateActually() { return false; }
        protected virtual void UpdateStateCountdown() { }
        protected virtual void UpdateTarget() { }
        protected virtual void UpdateTimer() { }
        public virtual void UpdateTimerForDield() { }
        protected virtual void UpdateVisualMode() { }
        public virtual void UseSkill(BaseBossSkill a) { }
        protected virtual void useSkillVirtualFunc() { }
        public float v_recoil;
        public float visionChangedRatio;
        public float visionRange;
        public virtual void WakeUpNPC() { }
        public float walk;
        public int walk_speed;
        public int weight;
        public virtual void WhenLevelChange() { }
        public virtual void willBeBeatenForSureAudio() { }
        public float xRange;
        protected virtual bool yearningAttackAvailable() { return false; }
        public bool yearningRefreshed;
        public float zConstraint_Lowerbound;
        public float zRange;
        public virtual void __n0ad8e0b335efc1a90ca24b03(Vector3 p0) { }
        public virtual bool __n58e19a2d939dc4bbd0cebf51() { return false; }
        public virtual float __n63423999811162719c22b4c7() { return 0; }
        public virtual void __n641ef384dbbd35bbdb32e748() { }
        public virtual bool __n817a8eb3e78d86de4f46ae08() { return false; }
        public virtual bool __n9b72cde5046c103643401df8() { return false; }
        public virtual void __n9c8da284a123a4581f1a382a() { }
        public virtual void __nae965099cdcae8a879067353(Transform p0) { }
        public virtual void __naec2c7763994784a0e7b98e6() { }
        public virtual float __nd243d708714f4b44c7bcd4db() { return 0; }
        public virtual void __nd7fc808ff16cc2c88d1d4116() { }
        public virtual void __ne6ee04203ed8830f5f46564c(Vector3 p0) { }
        public virtual bool __nfc0cd1c95f1e3e68be2e3669() { return false; }
        public GameObject __ring;
        public CharacterFaceManager _actorBrainState { get => odx; set => odx = value; }
        public Animator _AnimatorPara;
        public float _attackAtkValue;
        public float _attackKnockOff;
        public float[] _attackStateSpeedArr;
        public float _aW;
        public float _aX;
        public float _aY;
        public float _aZ;
        public Transform _body;
        public int _bodyAtkValue;
        public bool _bodyBeingHit;
        public GameObject _bodyScaleRoot;
        public string _bornStateStringHashName;
        public virtual bool _CanPlaySkillAnim(int p0, float p1) { return false; }
        public virtual bool _DeadDelayCounter() { return false; }
        public float _deltaTime;
        public string _dieStateStringHashName;
        public float _dynamicSpeedFactor;
        public SafeFloat _earthKnockUpGravity;
        public virtual IAttackeeV2 _Enemy() => GetAttackTarget();
        public ShadowParticle _eventBaseNPCSizeDynamics;
        public List<AudioSource> _extraAudioSources { get => oax; set => oax = value; }
        public float _extraBuffId;
        public virtual IEntity _GetAttackerElementConstraintMask() { return default; }
        public int _globalCalm;
        public float _gravity;
        /// <summary>
        /// Both ask the level manager for the player on each call, unlike HasMoveTarget, which
        /// checks the cached odv; _HasEnemyTarget is true for any non-null player, alive or not.
        /// </summary>
        public virtual bool _HasEnemyTarget() => GetAttackTarget() != null;
        public float _hitResistanceFactor;
        public float _hp;
        public int _HPPointMax;
        public virtual void _InitBornStateCondition() { }
        public int _initState;
        /// <summary>
        /// True only in state code 0, the birth state.
        /// </summary>
        public virtual bool _IsBorning() => odp == STATE_BORN;
        public bool _isInjured;
        public virtual bool _IsNPCDead() => IsDead();
        /// <summary>
        /// True from the dying start until removal, by state code alone, even after odq has run
        /// out.
        /// </summary>
        public virtual bool _IsNPCDying() => odp == STATE_DYING;
        public virtual bool _IsToTheLeft() { return false; }
        public List<AudioSource> _m_aAudioSource { get => oax; set => oax = value; }
        public float _modelScale;
        public GameObject _monoModel;
        public Transform _monoModelTransform;
        public int _monsterId;
        public int _monsterLvlId;
        public BasicPlayer _npcTarget;
        public BaseShurikenParticle _onHit;
        public bool _onHitDirectionRetreat;
        public float _onHitFixedCounterSpeedFactor;
        public bool _onHitHasNoDirection;
        public float _onHitImpactEnergyLoseSpeed;
        public float _onHitImpulseX;
        public float _onHitImpulseY;
        public float _onHitResistance;
        public BaseShurikenParticle _onKill;
        public float _onScreenFarDistance;
        public BasicPlayer _player;
        public virtual void _PlayOneShotSfx(int p0, bool p1) { }
        public float[] _rotateScaleDuration;
        public float _runMaxSpeed;
        public string _runStateStringHashName;
        public float _runTorque;
        public float _runTorqueCurVal;
        public float _runTorqueCurValZ;
        public int _smallMonsterFaceOffset;
        public float _trackingMaxSpeed;
        public float _trackingMaxSpeedScale;
        public int _visualMode;
        public float _visualModeMaxDuration;
        public float actEffectLevel;
        public virtual IAttackeeV2 apiy() { return default; }
        /// <summary>
        /// Returns ocz, null for an NPC made without elites.
        /// </summary>
        public virtual EliteManager apja() { return ocz; }
        public virtual bool apji() { return false; }
        public virtual float apjp() { return 0; }
        public virtual bool apki() { return false; }
        public virtual float aplq() { return 0; }
        public virtual void Attack() { }
        public float attackEnterDistance;
        public float attackExitDistance;
        public float attackForce;
        public float attackInterval;
        public Vector3 attackMove;
        public float attackRadius;
        public float attackTimer;
        public ShadowParticle audioEngineLoop;
        public List<AudioSource> audioList { get => oax; set => oax = value; }
        public int baseAtk;
        public float baseHp;
        public Vector3 basePointBackUp;
        public Vector3 basePointFrontUp;
        public Vector3 basePointRight;
        public bool bHeavyDeath;
        public Vector3 birthMove;
        public float bodyDepth;
        public float bodyHeight;
        public string bornStateName;
        public BuffManager buffManager { get => oec; set => oec = value; }
        public virtual void CalcAgentPath() { }
        public virtual bool CanHitSummons() { return false; }
        public virtual bool CanNotExecuteCalcMove() { return false; }
        public virtual bool CanNotSwitchAiToAttack() { return false; }
        public virtual bool CanNotSwitchAiToDying() { return false; }
        public virtual bool CanNotSwitchAiToDyingV2() { return false; }
        public virtual bool CheckSkillCondition(object p0, object p1) { return false; }
        public int coins;
        public int curHurtState;
        public int curUniqueNPCID;
        public virtual void CutIntoSegments(bool isLeaderNpc) { }
        public float damageDone;
        public List<GameObject> damageNumbers = new List<GameObject>();
        public float damageNumberSpacing;
        public string deadStateName;
        public float depthScale;
        public string dieStateName;
        public virtual void DoAutoAttack() { }
        public virtual void DoReplicate() { }
        public virtual void DoShoot() { }
        public float[] effect_box;
        public virtual void EnterGoodState(int p0, bool p1) { }
        public float experience;
        public CharacterFaceManager faceRoot { get => odx; set => odx = value; }
        public float fAttackRange;
        public float fCatchTime;
        public float fDebriDelayTime;
        public float fDebriDis;
        public float fDebriForce;
        public float fDebriMaxSpeed;
        public float fDebriXZScale;
        public float fHitSpeedX;
        public float fHitSpeedY;
        public float fightIdleTimer;
        public float firepower;
        public float flyingSpeed;
        public float fObjectStateTimer;
        public virtual void FollowPlayer(bool isClient) { }
        public bool forbidAttack;
        public float forceRate;
        public float forceResistance;
        public float forceX;
        public float forceZ;
        public float freezeModifier;
        public float freezeTimeRate;
        public float fRunSpeed;
        protected void func_aa7(GameObject npcPrefab, int p1, int levelCreationIndex, int npcCreationIndex, int entityId, List<int> battleEventIdList, List<int> battleEvent2IdList, List<int> attrIdList, List<int> attrModifierIdList, List<int> attrModifier2IdList, bool is_limit, bool is_limit_x, int limit_xxx) => ogc(npcPrefab, p1, levelCreationIndex, npcCreationIndex, entityId, battleEventIdList, battleEvent2IdList, attrIdList, attrModifierIdList, attrModifier2IdList, is_limit, is_limit_x, limit_xxx);
        public virtual bool func_bc6() { return false; }
        public virtual int func_bc9() => GetInstanceId();
        public float fWeight;
        public virtual float GetAttackIndex() { return 0; }
        public virtual IEntity GetAttackType() { return default; }
        public virtual Vector3 GetAvatarPosition() { return default; }
        public virtual float GetBulletStiffTime() { return 0; }
        public virtual int GetDifficulty(List<int> p0) { return 0; }
        public virtual int GetDifficultyLevel(List<int> p0) { return 0; }
        public virtual IEntity GetEntityId() { return default; }
        public virtual float GetHitImpactEnergy() { return 0; }
        public virtual float GetHorizontalImpactPower() { return 0; }
        public virtual int GetIncomeIndex(object p0) { return 0; }
        public virtual XPer GetLife() => oay;
        /// <summary>The damage of the NPC's weapon: its own attack.</summary>
        public virtual WeaponDamage GetWeaponBaseDamage() => new WeaponDamage(obm);
        public float globalSpeedScale;
        public float groundDamage;
        public virtual bool HasStrongerForceV2Processing() { return false; }
        public bool hitLastFrame;
        public int iAttack;
        public float iDefense;
        public int iExp;
        protected void initFromTargetObject(GameObject target, int p1, int rank, int tid, int randseed, List<int> props_config, List<int> order_config, List<int> deco_config, List<int> controller_params, List<int> shield_params, bool controlled, bool dummy, int uid) => ogc(target, p1, rank, tid, randseed, props_config, order_config, deco_config, controller_params, shield_params, controlled, dummy, uid);
        public virtual bool IsAnimatorLocked() { return false; }
        public virtual bool IsAnimatorPaused() { return false; }
        public virtual bool IsAttackBlocked() { return false; }
        public virtual bool IsBlownAway() { return false; }
        public virtual bool IsBodyOnLadder() { return false; }
        public virtual bool IsBusy() { return false; }
        public virtual bool isClosedDistanceWithMeleeForward() { return false; }
        public virtual bool isClosedDistanceWithMeleeRage() { return false; }
        public virtual bool isClosedDistanceWithRange() { return false; }
        public bool IsCloseRaged;
        public bool isDebriHitter;
        public virtual bool IsFaceLeft() { return false; }
        public virtual bool IsFleeing() { return false; }
        public virtual bool IsFrozen() { return false; }
        public bool isHit;
        public bool isHitCritical;
        public bool isHitRetreat;
        public virtual bool IsImmobile() { return false; }
        public bool isInAttackRange;
        public virtual bool IsInBirthStage() { return false; }
        public virtual bool IsInDieState() { return false; }
        public virtual bool IsInDyingStage() { return false; }
        public virtual bool IsInNormalBirthingStage() { return false; }
        public virtual bool IsInTide() { return false; }
        public virtual bool IsMovable() { return false; }
        public virtual bool IsMovementLocked() { return false; }
        public virtual bool IsOnLevelDoor() { return false; }
        public virtual bool IsOutOfBackUpBound() { return false; }
        public virtual bool IsOutOfFrontUpBound() { return false; }
        public virtual bool IsOutOfRightBound() { return false; }
        public virtual bool IsPaused() { return false; }
        public virtual bool IsPlayerValid() { return false; }
        public virtual bool IsPositionLocked() { return false; }
        public virtual bool IsPowerObjectLock() { return false; }
        public virtual bool IsRage() { return false; }
        public virtual bool IsRemoved() { return false; }
        public virtual bool isStatic() { return false; }
        public virtual bool IsStopByFreeze() { return false; }
        public virtual bool IsStunned() { return false; }
        public virtual bool IsSubDummyInited() { return false; }
        public virtual bool IsTargetAvailable() { return false; }
        public virtual bool IsTargetOnRoad() { return false; }
        public virtual bool IsTriggerDieState() { return false; }
        public virtual bool IsUltra() { return false; }
        public bool isUniqueMonster;
        public virtual bool IsWandering() { return false; }
        public virtual void Kill() { }
        public float killDelay;
        public float laserCooldown;
        public XPer life { get => oay; set => oay = value; }
        public Vector3 lockedOffsetRawVectorFromTarget;
        public float lootLevel;
        public float m_AcceleratedSpeed;
        public float m_ActivateMoveLimit;
        public Vector3 m_aimOffsetMelee;
        public Vector3 m_aimOffsetMeleeTeleport;
        public Vector3 m_aimOffsetRapid;
        public float m_AimRange;
        public IAttackeeV2 m_AimTarget;
        public Animator m_Animator;
        public List<AudioSource> m_AudioSourceList { get => oax; set => oax = value; }
        public string m_BornStateName;
        public CharacterFaceManager m_CharacterFaces { get => odx; set => odx = value; }
        public float m_Countdown;
        public int m_DamageDropCoin;
        public string m_DieStateName;
        public string m_DieStateName2;
        public string m_DieStateName3;
        // The lists and setting that NPC_410's Init hands to ogc, under the names it reads them by.
        public List<int> m_Difficulties { get => toKillSelectors; set => toKillSelectors = value; }
        public List<int> m_DropCoins { get => toKillParams; set => toKillParams = value; }
        public List<int> m_DropItemByWeights { get => customPosX; set => customPosX = value; }
        public List<int> m_DropItems { get => predefinedSkills; set => predefinedSkills = value; }
        public Vector3 m_FleeOffset;
        public bool m_FrozenFlag;
        public string m_HitStateName;
        public bool m_IsOnHit;
        public float m_JumpForce;
        public List<int> m_LevelParamList { get => customPosY; set => customPosY = value; }
        public float m_MassCoefficient;
        public float m_MaterialCoefficientByLevel;
        public float m_MaxHp;
        public GameObject m_ModelController;
        public int m_MoveSpeed;
        public float m_OnHitAddSpeedX;
        public float m_OnHitAddSpeedZ;
        public bool m_OnHitRetreat;
        public float m_Radius;
        public Transform m_RigidTransform;
        public float m_RootMaterial;
        public float m_RunMoveLimit;
        public float m_RunMoveSpeed;
        public string m_RunStateName;
        public float m_SkillSheild;
        public float m_SkillShieldLimit;
        public int m_State;
        public float[] m_TimeOffsetForStateInfo;
        public int m_UniqueID { get => extraSetting; set => extraSetting = value; }
        public Vector3 m_WanderOffset;
        public float mAccelerationX;
        public float mAccelerationZ;
        public Transform mainRoot;
        public float mAnimNextState;
        public float[] mAnimPlayingStateList;
        public int mAnimState;
        public float mass;
        public float mAttackFuryMul;
        public float mAttackVariChange;
        public float maxHP;
        public float maxLife;
        public int maxSpeed;
        public int mCurrentSkillState;
        public float metal_attack;
        public bool mHasHitEffectFeedback;
        public float minOnHitTheta;
        public Animator mNPCAnimator;
        public Transform mNPCTransform;
        public BasicPlayer moveDestNodePostbirth;
        public IAttackeeV2 moveDestTarget;
        public float moveSpeedCoef;
        public float mResistanceAdd;
        public List<AudioSource> mSoundList { get => oax; set => oax = value; }
        public float mSpeed;
        public float mSpeedMulVari;
        public float mVelocityX;
        public float mVelocityZ;
        public virtual bool NeedBeyondRailEndCheck() { return false; }
        public Vector3 noBirthMove;
        public float normalLife;
        protected void nzn(GameObject gameObject, int p1, int id, int group, int index, List<int> listA, List<int> listB, List<int> listC, List<int> listD, List<int> listE, bool flagA, bool flagB, int option) => ogc(gameObject, p1, id, group, index, listA, listB, listC, listD, listE, flagA, flagB, option);
        public virtual void nzs() { }
        public float obi;
        public float obk;
        public float obl;
        public float obu;
        public float obz;
        public float oct;
        /// <summary>The NPC's elites, made from the elite ids it was created with (null without any).</summary>
        public EliteManager ocz;
        public List<int> ody { get => toKillParams; set => toKillParams = value; }
        public List<int> odz { get => predefinedSkills; set => predefinedSkills = value; }
        public List<int> oea { get => customPosX; set => customPosX = value; }
        public List<int> oeb { get => customPosY; set => customPosY = value; }
        public Object oed;
        public string ohy;
        public bool ohz;
        protected void oia(GameObject a, int p1, int b, int g, int r, List<int> w, List<int> x, List<int> y, List<int> z, List<int> p9, bool by, bool p11, int go) => ogc(a, p1, b, g, r, w, x, y, z, p9, by, p11, go);
        public int oik;
        public virtual int oit() { return 0; }
        public virtual void OnDodgeStageUpdate() { }
        public virtual void OnStateReset() { }
        public virtual void opl(float shakeTime) { }
        public virtual void opm(int clawID) { }
        public virtual void opn() { }
        public virtual void opn(int soundID) { }
        public virtual void opo() { }
        public virtual void opp() { }
        public virtual void opq() { }
        public virtual void opr() { }
        public virtual void oqz(float shakeTime) { }
        public virtual void oqz() { }
        public virtual void ora(int clawID) { }
        public virtual void ora() { }
        public virtual void orb() { }
        public virtual void orb(int soundID) { }
        public virtual void pcw(float over) { }
        public int pd;
        public float physical_defence;
        public virtual void PlayBirthEffect() { }
        public virtual bool PlayerIsGod() { return false; }
        protected void quc(GameObject NPCModel, int p1, int entityId, int Level, int _deadeffect, List<int> resID, List<int> animID, List<int> latestID, List<int> forgeID, List<int> drawing, bool _animatorenable, bool _rotate180, int _NPCWeapid) => ogc(NPCModel, p1, entityId, Level, _deadeffect, resID, animID, latestID, forgeID, drawing, _animatorenable, _rotate180, _NPCWeapid);
        protected void qvr(GameObject NPCModel, int p1, int entityId, int Level, int _deadeffect, List<int> resID, List<int> animID, List<int> latestID, List<int> forgeID, List<int> drawing, bool _animatorenable, bool _rotate180, int _NPCWeapid) => ogc(NPCModel, p1, entityId, Level, _deadeffect, resID, animID, latestID, forgeID, drawing, _animatorenable, _rotate180, _NPCWeapid);
        protected void qxf(GameObject NPCModel, int p1, int entityId, int Level, int _deadeffect, List<int> resID, List<int> animID, List<int> latestID, List<int> forgeID, List<int> drawing, bool _animatorenable, bool _rotate180, int _NPCWeapid) => ogc(NPCModel, p1, entityId, Level, _deadeffect, resID, animID, latestID, forgeID, drawing, _animatorenable, _rotate180, _NPCWeapid);
        public virtual bool ready() { return false; }
        public virtual void RecoverPercentHP(float _ResPercent, bool p1) { }
        public virtual void RemoveSwirl(BossElectSwirl p0) { }
        public virtual void ReportEvent(int p0, int p1) { }
        public virtual void ResetHitDirection() { }
        public virtual void ResetHitState() { }
        public virtual void RetreatDuringBattle() { }
        /// <summary>
        /// Static, so each value is shared by every NPC of every type.
        /// </summary>
        public static float rhc;
        public static float rhd;
        public static float rhe;
        public static float rhf;
        public static float rhh;
        public static float rhi;
        public static float rhj;
        public GameObject ring0;
        public Transform rootTransform;
        public string runStateName;
        public virtual void SetNPCState(int p0, bool p1) { }
        public virtual void SetState(int p0, bool p1) { }
        public GameObject showRoot;
        public float sightRange;
        public int stage;
        public float[] STAGE_COUNTDOWN;
        public virtual void StartAttack() { }
        public virtual void StartBirthWave() { }
        public virtual void StartBorn() { }
        public float[] stateDurations;
        public float stateTimer;
        public virtual void StopPushing() { }
        public virtual void StopSound(int p0) { }
        public string TAG_BIRTH_STAGE;
        public string TAG_DIE_LOOP;
        public string TAG_DIE_START;
        public string TAG_PREPARE_STAGE;
        public ICollision targetInterface;
        public float triggerRadius;
        public virtual void TryImprovingMovingWeight() { }
        public virtual void TryStopRootMotion(int p0) { }
        public virtual void UpdateDeath() { }
        public virtual void UpdateDieEffect() { }
        public virtual void UpdateHitMove() { }
        public virtual void UpdateInAttackArea() { }
        public virtual void UpdateTowardRatioZ(int p0) { }
        public float validRadius;
        public List<AudioSource> var_1b1 { get => oax; set => oax = value; }
        public float var_388;
        public float var_390;
        public float var_394_118;
        public float var_3A0;
        public float var_3B0;
        public string var_3d8;
        public string var_3dc;
        public string var_3e0;
        public float var_3e4;
        public float var_3ec;
        public float var_3fc;
        public float var_404;
        public float var_40c;
        public float var_410_86;
        public float var_418;
        public float var_424_89;
        public string var_468;
        public string var_484;
        public string var_488;
        public Vector3 vBlownSpeed;
        public float velocity;
        public float velocityX;
        public float velocityZ;
        public Vector3 vPowerObjectSpeed;
        public Vector3 vTideSpeed;
        public float waveCountdown;
        public virtual float __ne049042885f55a69bb497828() { return 0; }
        public BaseBossAI _AI;
        public virtual void _ArmorBreakLeaveStage() { }
        public virtual bool _ArmorBreakUseSkill() { return false; }
        public virtual void _ArmorBreakUseSkillAdditive(BaseBossSkill p0) { }
        public virtual float _ConditionPercent() { return 0; }
        public virtual int _GetLevel() { return 0; }
        public string _petUnitEmoteNode;
        public float _runtimeHpCoefficient;
        public virtual void _SetCommandPos(Vector3 position) { }
        public virtual void _SetCommandSpeed(float p0) { }
        public GameObject _shieldFX;
        public XPer _xPer { get => oay; set => oay = value; }
        public float BossHpRemain;
        public virtual int CurrSkillId() { return 0; }
        public virtual int GetDeathSkillID() { return 0; }
        public virtual BaseNPC GetNpcTarget() { return null; }
        public virtual bool IsTargetNotNull() { return false; }
        public virtual int oiu() { return 0; }
        public virtual bool playerIsInBigSkillRange() { return false; }
        public virtual void propGuardType(int guardType) { }
        public BaseBossAI theAI;
    }
}
