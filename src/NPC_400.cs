/*
 * Runs one boss enemy. The constructor loads its tuning for the current level node, then
 * ReInitGameObject resets it and builds its AI. Each update, useSkillVirtualFunc reads the
 * base-layer animator state hash and, from that hash, sets animator speed, the "State" integer and
 * the spark and shadow effects. Public npc400… handlers set skillIndex and bodyCheck, query nearby
 * collisions, place effect objects that are created once and reused, and call SwitchStatus. getHP
 * and getAttackData later read skillIndex to pick slap or stab values, and the under… hit
 * reactions are skipped while animatorStatus is 3 or the AI reports swing-back or block.
 */
using System;
using System.Collections.Generic;
using QuavaVan;
using QuavaVan.Config;
using UnityEngine;

namespace QuavaVan
{
    //boss 400
    public class NPC_400 : BaseBoss, IImprisoner
    {
        /// <summary>This boss's own move speed.</summary>
        protected new float moveSpeed;

        #region Status && FSM
        protected const float Move_Speed = 5f;
        /// <summary>
        /// Values for animatorStatus and for the animator's "State" integer. Action_Status (1) is
        /// also the animator state the idle spawn path starts in.
        /// </summary>
        protected const int Born_Status = 0;
        protected const int Action_Status = 1;
        protected const int Back_Status = 2;
        public const int Gaia_Count = 1;
        public const int Fissure_Count = 4;
        protected const float Fissure_Length = 0.3f;
        /// <summary>
        /// State numbers passed to SwitchStatus. Several handlers below pass the bare numbers 4, 6,
        /// 7 and 9, which equal MOVE_STATE, SLASH_STATE, MISSILE_STATE and GAIA_STATE.
        /// </summary>
        protected const int MOVE_STATE = 4;
        protected const int SPRINT_STATE = 5;
        protected const int SLASH_STATE = 6;
        protected const int MISSILE_STATE = 7;
        protected const int SABRECUT_STATE = 8;
        protected const int GAIA_STATE = 9;
        protected const int DIE_STATE = 10;
        /// <summary>
        /// Countdown in seconds used while the Run clip plays. It is reset to Random.value * 5,
        /// which gives a value from 0 to 5.
        /// </summary>
        protected float action_pre_time;
        /// <summary>
        /// Selects the attack values: 0 picks the slap entries and 1 picks the stab entries in
        /// getHP and getAttackData, while 2 or any other value leaves them at zero. npc400StabStart
        /// sets 0 and npc400AttackOnGround sets 1.
        /// </summary>
        protected int skillIndex;
        protected GameObject dirtBall;
        protected ShadowParticle shadowParticle;
        #endregion
        #region 近战攻击
        /// <summary>
        /// These revise and gain fields are static, so every NPC_400 instance shares them, and each
        /// constructor overwrites them with the values for the level node current at that moment.
        /// </summary>
        protected static float slapAtkRevise;//近战攻击数值修正
        protected static float slapMpGain;
        protected static float slapMpCostGain;
        protected GameObject slapWarn;
        #endregion
        #region 回旋镖攻击
        protected static float missileAtkRevise;//远程攻击数值修正
        #endregion
        #region Stab状态
        protected static float stabAtkRevise;//冲撞攻击数值修正
        protected static float stabMpGain;
        protected GameObject stabWarn;
        #endregion
        protected GameObject sparkGO;
        protected Transform stabSmoke;
        protected Transform AngerTransform;

        #region Cut
        protected static float cutAtkRevise;
        /// <summary>
        /// True only while the collision query in npc400AttackOnGround runs. During that time
        /// getBorderPos moves the returned position 240 units on x.
        /// </summary>
        protected bool bodyCheck;
        #endregion

        Transform Gaia;
        protected float gaiaAngerTime = 4.2f;
        protected float gaiaOutTime = 8f;
        /// <summary>
        /// Pairs in ascending order of the first value, from 100 to 400, with second values falling
        /// from 1 to 0.4 in steps of 0.2. The list ends with a float.MaxValue entry whose second
        /// value is 0. The table goes with fissureDistance to the fissure spawner in
        /// npc400GaiaAttack.
        /// </summary>
        private KeyValuePair<float, float>[] grounfissure_damage_range = new KeyValuePair<float, float>[]{ 
            new KeyValuePair<float, float>(100, 1f), new KeyValuePair<float, float>(200, 0.8f), 
            new KeyValuePair<float, float>(300, 0.6f), new KeyValuePair<float, float>(400, 0.4f), 
            new KeyValuePair<float, float>(float.MaxValue,0f)};
        /// <summary>
        /// Static, so all instances share one fissure distance of 400.
        /// </summary>
        protected static float fissureDistance = 400f;

        /// <summary>
        /// The order of steps matters. The tuning fields are set first, then InitBase runs, then
        /// the audio sources are built. aiLocation is set before ReInitGameObject because that
        /// method reads aiLocation[0] on the non-idle path.
        /// </summary>
        public NPC_400(GameObject gameObject, int eliteRank, int initWayPath, bool isIdleState, int birthType, List<int> prefixTypeList, List<int> eliteLevelList, List<int> mstTypeList, List<int> mstLevelList, List<int> mstTalentList, bool isActived, bool isDead, int uniqueId)
        {
            // This one node id feeds every NPC_400_Data lookup below and is also passed to
            // InitBase.
            int levelID = MonoBasicLevel.levelManager.getNodeId();
            maxMp = 60;
            atkRevise = NPC_400_Data.num2num(levelID);//数值修正
            atkInterval = 100;
            ShapeOffsetX = NPC_400_Data.num4num(levelID);
            searchRange = 120f;
            searchRangeY = 1f;//垂直方向
            searchMeleeRange = 866f;
            skillLevel = 5;
            slapAtkRevise = NPC_400_Data.num12num(levelID);
            slapMpGain = 100f;
            slapMpCostGain = 200f;
            slapWarn = null;
            missileAtkRevise = NPC_400_Data.num3num(levelID);
            stabAtkRevise = NPC_400_Data.num13num(levelID);
            stabMpGain = 300f;
            stabWarn = null;
            cutAtkRevise = NPC_400_Data.num5num(levelID);
            // Runs before ReInitGameObject, which works through bodyGO, animator and
            // audioSourceDict on the object set up here.
            base.InitBase(gameObject, 806365696, eliteRank, initWayPath, birthType, prefixTypeList, eliteLevelList, mstTypeList, mstLevelList, mstTalentList, isActived, isDead, uniqueId, levelID);
            InitAudioManager();
            aiLocation = new float[] { 0.9f, 0f, 4.4f };
            ReInitGameObject(isIdleState);
        }

        /// <summary>
        /// Builds one non-looping AudioSource per clip path and appends them in list order, from
        /// the slap clip first to the tornado clip last. The order in audioSourceDict therefore
        /// follows this list, after any entries already in it.
        /// </summary>
        protected void InitAudioManager()//播放声音
        {
            List<string> _AudioList = new List<string>() { "Audio/Sound/NPC/NPC400/NPC400SlapSound",
                                                          "Audio/Sound/NPC/NPC400/NPC400BreakSound",
                                                          "Audio/Sound/NPC/NPC400/NPC400CutSound",
                                                          "Audio/Sound/NPC/NPC400/NPC400IntoSound",
                                                          "Audio/Sound/NPC/NPC400/NPC400RadioSound",
                                                          "Audio/Sound/NPC/NPC400/NPC400WieldSound",
                                                          "Audio/Sound/NPC/NPC400/NPC400TornadoSound"};
            foreach (string i in _AudioList)
            {
                // If apbh returns null or something that is not a GameObject, the as-cast yields
                // null and GetComponent throws a NullReferenceException, so construction stops at
                // that clip.
                AudioSource _audioSource = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh(i)) as GameObject).GetComponent<AudioSource>();
                _audioSource.loop = false;
                audioSourceDict.Add(_audioSource);
            }
        }
        /// <summary>
        /// 怪物的行动区间 结合类似一下方法  ReInitGameObject SwitchStatus  ReInitGameObject调用SwitchStatus
        /// </summary>
        /// <param name="isIdleState"></param>
        protected override void ReInitGameObject(bool isIdleState)
        {
            // Clears the score, the vertical shape offset and both mp counters, so a
            // re-initialised boss starts from zero.
            score = 0;
            ShapeOffsetY = 0f;
            slapMp = 0;
            stabMp = 0;

            // The body script receives this instance before the AI object exists, because ai is
            // assigned only further down.
            bodyGO.GetComponent<MonoNPC400Script>().InitState(this);
            // The non-idle path starts at animatorStatus 0 (Born_Status), copies 0.9 from
            // aiLocation[0] into status, runs the born setup, then calls SwitchStatus to
            // Action_Status. The idle path skips the born setup and writes State 1 straight to the
            // animator.
            if (!isIdleState)
            {
                animatorStatus = 0;
                status = aiLocation[0];
                //形成
                InitBornState();
                SwitchStatus(Action_Status, false);
            }
            else
            {
                animator.SetInteger("State", Action_Status);
                animatorStatus = Action_Status;
            }
            // Gives each spawn its own first countdown between 0 and 5 seconds.
            action_pre_time = UnityEngine.Random.value * 5f;
            // A new NPC_400_AI replaces any previous one. The casts to NPC_400_AI in the under…
            // methods depend on this assignment.
            ai = new NPC_400_AI(this);
            // Any earlier collection has zf() called on it and is dropped before a new one is made
            // for archorTrans(), so a re-init holds one collection at a time.
            if (effectCollection != null)
            {
                effectCollection.zf();
                effectCollection = null;
            }
            effectCollection = MonoBasicLevel.levelManager.arns().pl(archorTrans(), 1f, false, 1f, 0f, 2f);
        }

        /// <summary>
        /// The layer-0 state hash is read once per call. The shared spark and shadow steps run
        /// first, one branch per known clip then runs, and the layer-weight and speed rules are
        /// applied last.
        /// </summary>
        protected override void useSkillVirtualFunc()//虚引用 移动 跟踪
        {
            if (AngerTransform != null)
            {
                // Keeps the anger effect on the anchor with the same offsets generateAngry uses,
                // for as long as AngerTransform exists, including after destoryAngry.
                AngerTransform.position = archorPos();
                TransformExtension.aopu(AngerTransform, 100f);
                TransformExtension.aopv(AngerTransform, -10f);
            }
            int currentState = animator.GetCurrentAnimatorStateInfo(0).nameHash;
            // dirtBall first gets aops(-10000). Only the Run and Sprint branches then call
            // createSpark, which puts it back at archorPos(), so in every other clip it keeps the
            // aops result.
            setSparkPosition();
            ShadowParticleControl();
            if (currentState == Animator.StringToHash("BaseLayer.NPC_400Run"))//如果是走路
            {
                animator.speed = 1f;
                // While running at a moveSpeed of exactly 500 in Action_Status, the animator is
                // pushed to State 4.
                if (moveSpeed == 500f && animatorStatus == Action_Status)
                {
                    animator.SetInteger("State", 4);
                }
                createSpark();
                // IsCloseRaged triggers odx.kji(2) on every update while this clip plays, apart
                // from the countdown below.
                if (this.IsCloseRaged)
                {
                    odx.kji(2);
                }
                // The countdown is decreased while it is not negative, and it fires once it goes
                // below zero. For example, 0.01 minus a deltaTime of 0.016 gives -0.006, so it is
                // reset to a new random value and odx.kji(2) runs in that same update.
                if (action_pre_time >= 0)
                {

                    action_pre_time -= Time.deltaTime;
                }
                if (action_pre_time < 0)
                {
                    action_pre_time = UnityEngine.Random.value * 5f;
                    odx.kji(2);
                }
            }
            else if (currentState == Animator.StringToHash("BaseLayer.NPC_400Sprint"))
            {
                animator.speed = 1f;
                // The mirror of the Run rule: in Sprint with a moveSpeed of exactly 50 in
                // Action_Status, the animator returns to State 1.
                if (moveSpeed == 50f && animatorStatus == Action_Status)
                {
                    animator.SetInteger("State", 1);
                }
                createSpark();
                if (this.IsCloseRaged)
                {
                    odx.kji(2);
                }
            }
            else if (currentState == Animator.StringToHash("BaseLayer.NPC_400Slap"))
            {
                animator.speed = 1f;
            }
            else if (currentState == Animator.StringToHash("BaseLayer.NPC_400Missile"))
            {
                // num is 1 when the returned position's x is at or right of the anchor and -1 when
                // it is left, because Mathf.Sign returns 1 for 0. Then -num goes to aoqi each
                // update while the Missile clip plays.
                Vector3 vector = MonoBasicLevel.levelManager.arnk().audioManager_getPosition();
                float num = Mathf.Sign(vector.x - archorTrans().position.x);
                TransformExtension.aoqi(archorTrans(), -num);
                animator.speed = 1f;
            }
            else if (currentState == Animator.StringToHash("BaseLayer.NPC_400Sabrecut"))
            {
                // destroyDirtBall acts on shadowParticle, not on dirtBall. ShadowParticleControl
                // has already run in this update, so in these clips the shadow may be recreated
                // and released in the same update.
                destroyDirtBall();
                animator.speed = 1f;
            }
            else if (currentState == Animator.StringToHash("BaseLayer.NPC_400Gaia"))
            {
                destroyDirtBall();
                animator.speed = 1f;
            }
            else if (currentState == Animator.StringToHash("BaseLayer.NPC_400Die"))
            {
                destroyDirtBall();
                animator.speed = 1f;
                // Both the extra odx.kji(4) call for a death that is not normal and the write of
                // State -1 repeat on every update for as long as the Die clip is current.
                if (!isNormalDead())
                {
                    odx.kji(4);
                }
                animator.SetInteger("State", -1);
            }
            // Layer 1 gets full weight only while the Run clip plays and zero weight otherwise.
            animator.SetLayerWeight(1, currentState != Animator.StringToHash("BaseLayer.NPC_400Run") ? ((float)0) : ((float)1));
            // Outside Run, Sprint and Die, an Action_Status boss plays at speed 999 so the current clip
            // finishes almost at once. Unless the boss is in Back_Status, the animator is then
            // sent back to 4 (a moveSpeed of 500) or 1 (any other speed).
            if (currentState != Animator.StringToHash("BaseLayer.NPC_400Run") )
            {
                if (currentState != Animator.StringToHash("BaseLayer.NPC_400Sprint") && currentState != Animator.StringToHash("BaseLayer.NPC_400Die"))
                {
                    if (animatorStatus == Action_Status)
                    {
                        animator.speed = 999f;
                    }
                    if (animatorStatus != Back_Status)
                    {
                        animator.SetInteger("State", (int)((moveSpeed != 500f) ? 1 : 4));
                    }
                }
            }

        }
        /// <summary>
        /// Builds a text line from the logic state and then from the animator clip, and writes it
        /// to the TextMesh on the object named "Debugger". With no such object in the scene, Find
        /// returns null and the call throws. Values without a match add nothing after their label.
        /// </summary>
        protected void disPlayStateName()
        {
            string stateTxt = "State:";
            switch (animatorStatus)
            {
                case Action_Status:
                    {
                        // The cast truncates toward zero, so only moveSpeed values from 50 up to
                        // just under 51, or from 500 up to just under 501, produce a name.
                        switch ((int)moveSpeed)
                        {
                            case 50:
                                stateTxt += "MOVE";
                                break;
                            case 500:
                                stateTxt += "SPRINT";
                                break;
                        }
                        break;
                    }
                case 3:
                    {
                        // In animatorStatus 3 the label comes from ai_state: 11 to 14 map to SLAP,
                        // MISSILE, SABRECUT and GAIA.
                        switch (ai_state)
                        {
                            case 14:
                                stateTxt += "GAIA";
                                break;
                            case 13:
                                stateTxt += "SABRECUT";
                                break;
                            case 12:
                                stateTxt += "MISSILE";
                                break;
                            case 11:
                                stateTxt += "SLAP";
                                break;
                        }
                        break;
                    }
            }
            AnimatorStateInfo stateinfo = animator.GetCurrentAnimatorStateInfo(0);
            stateTxt += " Ani:";
            if (stateinfo.nameHash == Animator.StringToHash("BaseLayer.NPC_400Run") )
            {
                stateTxt += "MOVE";
            }
            else if (stateinfo.nameHash == Animator.StringToHash("BaseLayer.NPC_400Sprint") )
            {
                stateTxt += "SPRINT";
            }
            else if (stateinfo.nameHash == Animator.StringToHash("BaseLayer.NPC_400Slap") )
            {
                stateTxt += "SLAP";
            }
            else if (stateinfo.nameHash == Animator.StringToHash("BaseLayer.NPC_400Missile") )
            {
                stateTxt += "MISSILE";
            }
            else if (stateinfo.nameHash == Animator.StringToHash("BaseLayer.NPC_400Sabrecut"))
            {
                stateTxt += "SABRECUT";
            }
            else if (stateinfo.nameHash == Animator.StringToHash("BaseLayer.NPC_400Gaia"))
            {
                stateTxt += "GAIA";
            }
            GameObject.Find("Debugger").GetComponent<TextMesh>().text = stateTxt;
        }
        public override bool isDisAppear()
        {
            // The boss counts as disappeared for as long as the Born clip is the current layer-0
            // state.
            return animator.GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("BaseLayer.NPC_400Born");
        }
        protected override void onMDead()
        {
        }
        public override void realDead()
        {
            // Destroys the Gaia effect object before base.realDead() runs. The other cached
            // effects are not touched here.
            if (Gaia != null)
            {
                UnityEngine.Object.Destroy(Gaia.gameObject);
            }
            base.realDead();
        }
        protected override float getUnderAttackForce()
        {
            return 0.5f;
        }

        /// <summary>
        /// Returns 100 (slapMpGain) when skillIndex is 0, 300 (stabMpGain) when it is 1, and 0 for
        /// any other index. The float is truncated to an int.
        /// </summary>
        public override int getHP()
        {
            float hp = 0f;
            switch (skillIndex)
            {
                case 0:
                    hp = slapMpGain;
                    break;
                case 1:
                    hp = stabMpGain;
                    break;
                case 2:
                    break;
            }
            return (int)hp;

        }
        #region 攻击
        public override float get_strike_recover_speed()
        {
            return 0.8f;
        }
        public override Vector3 getBorderPos()//边界Position
        {
            if (bodyCheck)
            {
                Vector3 boundry = boundBox.position;
                
                // When facing right the x value moves by -240, otherwise by +240. For example, a
                // boundBox at x 1000 facing right gives 760.
                boundry.x = (boundry.x + (((!isDirRight()) ? (float)240 : (float)-240)));
                return boundry;
            }
            return boundBox.position;
        }
        /// <summary>
        /// skillIndex 0 gives slapAtkRevise, an mp cost of 200 and no combo. Index 1 gives
        /// stabAtkRevise, no mp cost and combo. Any other index leaves atk at 0 with combo true.
        /// </summary>
        public override AttackData getAttackData(ICollision _target)
        {
            Vector3 targetPos = _target.getPos();
            float atk = 0f;
            float attackMp = 0f;
            bool isComboAttack = true;
            switch (skillIndex)
            {
                case 0:
                    atk = slapAtkRevise;
                    attackMp = slapMpCostGain;
                    isComboAttack = false;
                    break;
                case 1:
                    atk = stabAtkRevise;
                    attackMp = 0f;
                    isComboAttack = true;
                    break;
                case 2:
                    break;
            }
            // The direction flag is true when the target lies left of boundBox. The angle is Atan2
            // on the z and x offsets, in radians, so a target straight to the right gives 0. The
            // finished data is passed through DataLogicV2.abif before it is returned.
            AttackData attackData = new AttackData(getForceCofactor(), atk, (_target.getPos().x - boundBox.position.x < 0f), isComboAttack, attackMp, Mathf.Atan2(targetPos.z - boundBox.position.z, targetPos.x - boundBox.position.x), AttackData.AttackFeature.HEAVY, AttackData.AttackType.COLLISION, AttackData.AttackSource.NPC, AttackData.AttackRange.GROUND, AttackData.AttackMode.PHYSIC, AttackData.AttackLevel.LEVEL_1);
            return DataLogicV2.abif(attackData);
        }
        public override void underAttack(float underSpeed)
        {
            // Each under… reaction is ignored while animatorStatus is 3 or the AI reports
            // swing-back or block. The as-cast gives null if ai is not an NPC_400_AI, and that
            // makes this line throw.
            if (animatorStatus == 3 || (ai as NPC_400_AI).IsInSwingBackOrBlock())
            {
                return;
            }
            base.underAttack(underSpeed);
        }
        public override void underCharge(float underSpeed)
        {
            if (animatorStatus == 3 || (ai as NPC_400_AI).IsInSwingBackOrBlock())
            {
                return;
            }
            base.underCharge(underSpeed);
        }
        public override void underBlast(float underSpeed, NPCSheepBuff.SheepType sheepType)
        {
            if (animatorStatus == 3 || (ai as NPC_400_AI).IsInSwingBackOrBlock())
            {
                return;
            }
            base.underBlast(underSpeed, sheepType);
        }
        public override void underBlastForce(float force, float xsp)
        {
            if (animatorStatus == 3 || (ai as NPC_400_AI).IsInSwingBackOrBlock())
            {
                return;
            }
            base.underBlastForce(force, xsp);
        }
        public override void underSlip(float underSpeed)
        {
            if (animatorStatus == 3 || (ai as NPC_400_AI).IsInSwingBackOrBlock())
            {
                return;
            }
            base.underSlip(underSpeed);
        }
        /// <summary>
        /// Does not call the base method. A purify skill whose centre and charge collide with the
        /// boss has its destroySkill() called, and one that misses is left alone.
        /// </summary>
        public override void underPurify(BaseBossSkill _skill)
        {
            if (isCollisionWithTarget(_skill.centerPos(), _skill.charge()))
            {
                _skill.destroySkill();
            }
        }
        /// <summary>
        /// Writes any integer animator parameter by name, with no check that the parameter exists.
        /// </summary>
        public override void stateToAction(string str, int target)
        {
            animator.SetInteger(str, target);
        }
        /// <summary>
        /// 转向
        /// </summary>
        public void TurnFaceToTarget()
        {
            // aoqi receives the negated localScale.x only when the sign of the x offset matches
            // isDirRight(). Otherwise the transform is left as it is.
            Vector3 vector = MonoBasicLevel.levelManager.arnk().audioManager_getPosition() - archorPos();
            if ((vector.x > 0f) == isDirRight())
            {
                TransformExtension.aoqi(archorTrans(), -archorTrans().localScale.x);
            }
        }
        public void npc400CatchPlayerByGaia(float y)
        {
            MonoBasicLevel.levelManager.arnh().ajp(y, 10f);
        }
        public void anum_animEnd() { }
        /// <summary>
        /// Each BasicPlayer in the result is halted and triggers its own SwitchStatus(4). Two
        /// players in range therefore mean two calls, and a result with no player means none.
        /// </summary>
        public void npc400StabStart()
        {
            skillIndex = 0;
            List<ICollision> list = InteractiveManager.nyy(this, EntityData.nvh, new int[] { 1 });
            using (List<ICollision>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ICollision current = enumerator.Current;
                    if (current is BasicPlayer)
                    {
                        // The stab halts the player for 4 s (the player's written halt entry).
                        (current as BasicPlayer).__nad406961a6518e07ac4e4003(4f);
                        SwitchStatus(4, false);
                    }
                }
            }
        }

        /// <summary>
        /// Moves to state 8 (SABRECUT_STATE).
        /// </summary>
        public void NPC400RushBack()
        {
            SwitchStatus(SABRECUT_STATE, false);
        }
        public void npc400MissileAttack()
        {
            // The spawner gets the facing and the shared missile revise. The returned BackMissle
            // is not kept.
            BackMissle backMissle = MonoBasicLevel.levelManager.arnr().agvv(isDirRight(),missileAtkRevise);
            
        }
        /// <summary>
        /// The warning effect is instantiated on the first call and repositioned on each later
        /// call. Render queue 3110 is above the 3100 used by the other effects here, so Unity draws
        /// it after them.
        /// </summary>
        public void npc400CloseAttack()
        {
            if (stabWarn == null)
            {
                stabWarn = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/NPC400Sabrecut")) as GameObject);
                stabWarn.renderer.materials[0].renderQueue = 3110;
                stabWarn.transform.Find("daoguang1").renderer.material.renderQueue = 3110;
            }
            stabWarn.transform.position = archorPos();
            TransformExtension.aopt(stabWarn.transform,(float)(!isDirRight()? 250 : -250));
            TransformExtension.aopu(stabWarn.transform, 210f);
            // When facing right the texture is flipped vertically (scale y -1, offset y 1), and
            // the start rotation is 20 degrees, converted by π/180. When facing left it is 160
            // degrees with no flip.
            if (isDirRight())
            {
                stabWarn.particleSystem.startSpeed = 0.01f;
                stabWarn.renderer.material.SetTextureScale("_MainTex", new Vector2(1f, -1f));
                stabWarn.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 1f));
                stabWarn.particleSystem.startRotation = 20f * 0.0174532924f;
            }
            else
            {
                stabWarn.particleSystem.startSpeed = -0.01f;
                stabWarn.renderer.material.SetTextureScale("_MainTex", new Vector2(1f, 1f));
                stabWarn.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
                stabWarn.particleSystem.startRotation = 160f * 0.0174532924f;
            }
            stabWarn.particleSystem.Play();
            // Ends in state 9 (GAIA_STATE), whatever the effect setup did.
            SwitchStatus(9, false);
        }
        public void npc400AttackOnGround()
        {
            skillIndex = 1;
            // bodyCheck is true only for the duration of this query, so any getBorderPos call made
            // during it returns the shifted position.
            bodyCheck = true;
            List<ICollision> list = InteractiveManager.nyy(this, EntityData.nvh, new int[] { 1, 46 });
            
            bodyCheck = false;
            // Any hit for the filter {1, 46} moves the boss to state 6, and no hit leaves its
            // state unchanged.
            if (list.Count!=0)
            {
                SwitchStatus(6, false);
            }
        }
        public void npc400RadiaVisible()
        {
            if (sparkGO == null)
            {
                sparkGO = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/NPC400SwordSpirit")) as GameObject);
                ShurikenParticleManager.zk(sparkGO.transform, 3100);
            }
            // When facing right the texture is mirrored horizontally (scale x -1, offset x 1).
            // When facing left it uses the plain mapping.
            if (isDirRight())
            {
                sparkGO.particleSystem.startSpeed = 0.01f;
                sparkGO.renderer.material.SetTextureScale("_MainTex", new Vector2(-1f, 1f));
                sparkGO.renderer.material.SetTextureOffset("_MainTex", new Vector2(1f, 0f));
            }
            else
            {
                sparkGO.particleSystem.startSpeed = -0.01f;
                sparkGO.renderer.material.SetTextureScale("_MainTex", new Vector2(1f, 1f));
                sparkGO.renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
            }
            sparkGO.transform.position = archorPos();
            TransformExtension.aopt(sparkGO.transform, (float)(!isDirRight() ? (float)270 : (float)-270));
            TransformExtension.aopu(sparkGO.transform, 145f);
            // zl is applied only when the Sabrecut clip is current. SwitchStatus to SPRINT_STATE
            // runs in every case.
            if (animator.GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("BaseLayer.NPC_400Sabrecut") )
            {
                ShurikenParticleManager.zl(sparkGO.transform);
            }
            SwitchStatus(SPRINT_STATE, false);
        }
        /// <summary>
        /// Passes the offset straight to the AI's pax and stores nothing here.
        /// </summary>
        public void showSpiritPostion(int shapeOffsetX)
        {
            (ai as NPC_400_AI).pax(shapeOffsetX);
        }
        public void generateMstSmoke()
        {
            if (stabSmoke == null)
            {
                stabSmoke = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/SwordSmoke")) as GameObject).transform;
                ShurikenParticleManager.zk(stabSmoke, 3100);
            }
            stabSmoke.position = archorPos();
            // Placed 240 units on x from the anchor, negative when facing right. zl is applied to
            // the smoke on every call.
            TransformExtension.aopt(stabSmoke, (float)(!isDirRight() ? 240 : -240));
            ShurikenParticleManager.zl(stabSmoke);
        }
        public void generateAngry()
        {
            // The anger effect is created once with render queue 3100 on the root and on its two
            // children. Each call repositions it and applies zk.
            if (AngerTransform == null)
            {
                AngerTransform = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/Anger")) as GameObject).transform;
                AngerTransform.renderer.material.renderQueue = 3100;
                AngerTransform.Find("Anger1").renderer.material.renderQueue = 3100;
                AngerTransform.Find("Anger2").renderer.material.renderQueue = 3100;
            }
            AngerTransform.position = archorPos();
            TransformExtension.aopu(AngerTransform, 100f);
            TransformExtension.aopv(AngerTransform, -10f);

            ShurikenParticleManager.zk(AngerTransform);
        }
        public void destoryAngry()
        {
            // Applies zn but keeps the reference, so useSkillVirtualFunc goes on moving the effect
            // to the anchor.
            if (AngerTransform != null)
            {
                ShurikenParticleManager.zn(AngerTransform);
            }
        }
        public void npc400GaiaHitOvar()
        {
            // Moves to state 7, which equals MISSILE_STATE.
            SwitchStatus(7, false);
        }
        public void npc400GaiaAppear()
        {
            if (Gaia == null)
            {
                Gaia = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/Gaia")) as GameObject).transform;
                Gaia.renderer.materials[0].renderQueue = 3100;
                Gaia.Find("Gaia1").renderer.materials[0].renderQueue = 3100;
                Gaia.Find("Gaia2").renderer.materials[0].renderQueue = 3100;
                Gaia.Find("Gaia3").renderer.materials[0].renderQueue = 3100;
            }
            // Offset by 80 units on x, negative when facing right, and by -20 on z. The same
            // object is reused until realDead destroys it.
            Vector3 vector = archorPos() + ((!isDirRight()) ? new Vector3(80, 0, -20) : new Vector3(-80, 0, -20));
            Gaia.position = vector;
            ShurikenParticleManager.zk(Gaia);
        }
        public void npc400GaiaGone()
        {
            if (Gaia != null)
            {
                ShurikenParticleManager.zn(Gaia.transform);
            }
        }
        public void npc400GaiaAttack()
        {
            // The same 80-unit x offset as the Gaia effect but with no z offset. The fissure gets
            // cutAtkRevise, the 400 distance and the range table, and the returned object is not
            // kept.
            Vector3 boundPoint = archorPos() + ((!isDirRight()) ? new Vector3(80, 0, 0) : new Vector3(-80, 0, 0));
            GroundFissure GroundFissure = MonoBasicLevel.levelManager.arnr().agvv(this, boundPoint ,cutAtkRevise ,fissureDistance,grounfissure_damage_range);
        }
        private void createSpark()
        {
            if (dirtBall == null)
            {
                dirtBall = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/NPC400Spark")) as GameObject);
                dirtBall.renderer.material.renderQueue = 3100;
                dirtBall.transform.Find("Spark1").renderer.material.renderQueue = 3100;
            }
            dirtBall.transform.position = archorPos();
            // The x offset is +240 when facing right and -240 when facing left, the opposite signs
            // to the smoke and warning effects. aoqs gets 90 when facing right and 270 when facing
            // left.
            TransformExtension.aopt(dirtBall.transform, (float)(!isDirRight() ? -240 : 240));
            TransformExtension.aoqs(dirtBall.transform, !isDirRight() ? 270 : 90);
            ShurikenParticleManager.zl(dirtBall.transform);
        }

        private void setSparkPosition()
        {
            if (dirtBall != null)
            {
                TransformExtension.aops(dirtBall.transform, -10000f);
            }
        }

        private void ShadowParticleControl()
        {
            // Recreated on demand on every update after destroyDirtBall has cleared it. zf(±120)
            // runs only when od() is true, with 120 when facing right and -120 when facing left.
            if (shadowParticle == null)
            {
                shadowParticle = MonoBasicLevel.levelManager.arns().pl(archorTrans(), 0.5f, true, 4f, 0f, 2f);
            }
            if (shadowParticle != null)
            {
                if (shadowParticle.od())
                {
                    shadowParticle.zf(!isDirRight() ? -120f : 120f);
                }
            }
        }

        private void destroyDirtBall()
        {
            if (shadowParticle != null)
            {
                // The reference is cleared only when od() is true. Otherwise it is kept, and
                // ShadowParticleControl goes on using the same instance.
                if (shadowParticle.od())
                {
                    shadowParticle.zf();
                    shadowParticle = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// A constant 0.3, which GetImprisonDuration below also returns.
        /// </summary>
        public float getUnderSpeed()
        {
            return 0.3f;
        }
        // 冲刺状态是否为         
        public bool isInChargeState()
        {
            return false;
        }

        // The two values above under the names IImprisoner declares.
        public float GetImprisonDuration() { return getUnderSpeed(); }
        public bool CanBreakImprison() { return isInChargeState(); }
    }
}
