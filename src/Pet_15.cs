/*
 * Drives a support pet that acts through its master. Level keys set a death mark's duration and
 * damage plus the range values returned by the getter methods, and CastDeathMark applies that mark
 * to the master. StartSuperSkill runs IECreateEntity, which interacts with collisions around a
 * living master, plays an effect over the master and starts a countdown for a summoned object.
 * Each update advances that countdown, then maps the animator state to m_CurState and fires
 * __n67399f7b7b578ddfb367d6e7 on entering Super.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

namespace QuavaVan
{
    /// <summary>
    /// Data loading sits in the virtual __onInitPetData so that a subclass such as Pet_16 can
    /// supply its own data while reusing this constructor and all the behaviour below.
    /// </summary>
    public class Pet_15 : BasePet, IFragiler, IWeaker, IWeaponSlower
    {
        public const int AUDIO_SPREAD = 11;
        public const int AUDIO_DEATH_MARK = 12;

        protected GameObject m_DelaySummonExtendPrefab;
        protected GameObject m_DelaySummonPrefab;
        protected GameObject m_DelayCreateEntityPrefab;
        protected Transform m_LeftHandTransform;

        protected SafeFloat m_SP_Damage = new SafeFloat(0f);
        protected SafeFloat m_SP_Vulerable_Duration = new SafeFloat(0f);
        protected SafeFloat m_SP_Range = new SafeFloat(0f);
        protected SafeFloat m_SP_HurtFallen = new SafeFloat(0f);
        protected SafeFloat m_SP_HurtRange = new SafeFloat(0f);
        protected SafeFloat m_SP_VFX_Wait_Seconds = new SafeFloat(0f);
        protected SafeFloat m_SP_SpreadRange = new SafeFloat(0f);
        protected SafeFloat m_SP_MasterEffect = new SafeFloat(0f);
        protected SafeFloat m_SkillAddingSpeed = new SafeFloat(0f, 0f);
        protected SafeFloat m_SkillAddingSpeed_Time = new SafeFloat(0f);

        /// <summary>
        /// Because __onInitPetData is virtual and called here, a subclass override runs before that
        /// subclass's own constructor body. The SafeFloat fields it writes already exist, because
        /// field initializers run before any constructor body.
        /// </summary>
        public Pet_15(GameObject petGO, int petId, int reminder, int star, int level, BasicPlayer master) : base(petGO, petId, reminder, star, level, master)
        {
            __onInitPetData(petGO, petId, reminder, star, level, master);
            
            ryd = ryb = true;
            m_Master_Event_DestroyAttachedPet = true;
            // SyncOwnEntity is stored as the position-sync event. When it is invoked it sets
            // m_OwnEntity to the master, which __ne7cf46a078fed4fafd0b5e3a then checks for being
            // alive.
            m_Master_Event_SyncPosition = SyncOwnEntity;
            // Both effect prefabs are instantiated once per pet and are only moved and replayed on
            // each cast.
            m_DelaySummonPrefab = Object.Instantiate(AssetBundleManager.getInstance().getPrefab("Pet/Skills/BookSuper/Crit")) as GameObject;
            m_DelayCreateEntityPrefab = Object.Instantiate(AssetBundleManager.getInstance().getPrefab("Pet/Skills/BookSuper/Spread")) as GameObject;
            ShurikenParticleManager.SetRenderQueue(m_DelaySummonPrefab.transform, 3100);
            ShurikenParticleManager.SetRenderQueue(m_DelayCreateEntityPrefab.transform, 3100);
            m_LeftHandTransform = m_PetObj.Find("Root/LeftArm/LeftHand");
        }

        /// <summary>
        /// Only float values are copied into the pet's SafeFloat fields. m_SkillAddingSpeed here is
        /// the number of seconds the countdown for the summoned BookSuper object starts from when
        /// IECreateEntity runs.
        /// </summary>
        protected virtual void __onInitPetData(GameObject petGO, int petId, int reminder, int star, int level, BasicPlayer master)
        {
            m_PetData = Pet_15_Data.m_PetData;
            m_PetSkin = Pet_15_Data.m_PetSkin;
            m_BornSkill = Pet_15_Data.m_BornSkill;
            m_IdleSkill = Pet_15_Data.m_IdleSkill;
            m_WithMasterSkill = Pet_15_Data.m_WithMasterSkill;
            m_NormalAttackSkill = Pet_15_Data.m_NormalAttackSkill;
            m_WaveAttackSkill = Pet_15_Data.m_WaveAttackSkill;
            m_SuperSkill = Pet_15_Data.m_SuperSkill;
            m_BattleHurtSkill = Pet_15_Data.m_BattleHurtSkill;
            m_FaintSkill = Pet_15_Data.m_FaintSkill;
            m_DeadSkill = Pet_15_Data.m_DeadSkill;

            m_SP_SpreadRange.value = Pet_15_Data.m_SP_SpreadRange;
            m_SP_HurtFallen.value = Pet_15_Data.m_SP_HurtFallen;
            m_SkillAddingSpeed.value = Pet_15_Data.m_SkillAddingSpeed;
            m_SP_MasterEffect.value = Pet_15_Data.m_SP_MasterEffect;

            
            actorForward = new Vector3(44f, 85f, -5f);
            m_PetObj.GetComponent<MonoPet15Scripts>().InitState(this);
        }

        /// <summary>
        /// Same construction as Pet_14: the head mesh is cloned so face changes stay on this
        /// instance. Four faces are built, with no die face, each from its own copy of a four-entry
        /// colour table.
        /// </summary>
        protected override void __n9b0d9ea2b13953454052944b()
        {
            Mesh headMesh = ((SkinnedMeshRenderer) m_PetObj.transform.Find("Pet_Skin").renderer).sharedMesh;
            Mesh cloneHeadMesh = Object.Instantiate(headMesh) as Mesh; 
            ((SkinnedMeshRenderer) m_PetObj.transform.Find("Pet_Skin").renderer).sharedMesh = cloneHeadMesh;

            List<BaseCharacterFace> faceList = new List<BaseCharacterFace>();
            Vector2[] normalColors;

            normalColors = new Vector2[4];
            Pet_15_Data.m_Face1_NormalColors.CopyTo(normalColors, 0);
            faceList.Add(new BaseCharacterFace(
                faceID : 1, 
                faceIdentity : faceNormal, 
                faceScale : 0.1f, 
                faceColors : normalColors,
                faceMaterial : Pet_15_Data.m_Face_Material, 
                timeSpanValues : new float[1], 
                timeSpanIntValues : new int[1]
                ));

            normalColors = new Vector2[4];
            Pet_15_Data.m_Face2_NormalColors.CopyTo(normalColors, 0);
            faceList.Add(new BaseCharacterFace(
                faceID : 2, 
                faceIdentity : faceNormal2, 
                faceScale : 0.125f, 
                faceColors : normalColors,
                faceMaterial : Pet_15_Data.m_Face_Material, 
                timeSpanValues : new float[1], 
                timeSpanIntValues : new int[1]
            ));

            m_HitFaceMinInterval = 0.8f;
            m_HitFaceMinSpace = 5f;

            normalColors = new Vector2[4];
            Pet_15_Data.m_Face2_NormalColors.CopyTo(normalColors, 0);
            faceList.Add(new BaseCharacterFace(
                faceID : 3, 
                faceIdentity : faceHurt, 
                faceScale : 1.1f, 
                faceColors : normalColors,
                faceMaterial : Pet_15_Data.m_Face_Material, 
                timeSpanValues : new float[1], 
                timeSpanIntValues : new int[1]
            ));

            normalColors = new Vector2[4];
            Pet_15_Data.m_Face3_NormalColors.CopyTo(normalColors, 0);
            faceList.Add(new BaseCharacterFace(
                faceID : 4, 
                faceIdentity : faceWithMaster, 
                faceScale : 0.3f, 
                faceColors : normalColors,
                faceMaterial : Pet_15_Data.m_Face_Material, 
                timeSpanValues : new float[1], 
                timeSpanIntValues : new int[1]
            ));     

            m_FaceManager = new CharacterFaceManager(faceList, 1, cloneHeadMesh);

            ChangeFace(1);
        }

        public virtual bool IsFacingRight()
        {
            return m_PetObj.localScale.x > 0;
        }

        /// <summary>
        /// Unlike Pet_14's damage keys, these values are used as they are, with no baseAttack
        /// scaling. p_null changes nothing, while a null or unlisted key throws
        /// InvalidStateException.
        /// </summary>
        protected override void __n7306c1520838bd3b312946c6(int level)
        {
            PetMeta meta = getPetMeta();
            string valueKey = meta.getLevelKey(level);
            if (valueKey != null) {
                switch (valueKey) {
                case "p_null":
                    break;

                case "p_death_mark":
                    m_SP_Vulerable_Duration.value = meta.getLevelValue(level, 0);
                    m_SP_Damage.value = meta.getLevelValue(level, 1);

                    break;
                // The s form sets the wait to 0 and the ss form reads it from index 2. That wait
                // is what IECreateEntity later passes to applySpBonus.
                case "p_hopeless_sing_s":
                    m_SP_Range.value = meta.getLevelValue(level, 0);
                    m_SP_HurtRange.value = meta.getLevelValue(level, 1);
                    m_SP_VFX_Wait_Seconds.value = 0f;
                    break;
                case "p_hopeless_sing_ss":
                    m_SP_Range.value = meta.getLevelValue(level, 0);
                    m_SP_HurtRange.value = meta.getLevelValue(level, 1);
                    m_SP_VFX_Wait_Seconds.value = meta.getLevelValue(level, 2);
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
                }
                return;
            }
            throw new MoleExceptions.InvalidStateException();
        }

        protected override void __naa41ac85f24472e7b23a6429()
        {
            base.__naa41ac85f24472e7b23a6429();

            AudioSource audio = (Object.Instantiate(AssetBundleManager.getInstance().getPrefab("Audio/Sound/NPCEffect/BossSummon")) as GameObject).GetComponent<AudioSource>();
            audio.loop = false;
            m_AudioMap.Add(AUDIO_SPREAD, audio); 

            AudioSource audio2 = (Object.Instantiate(AssetBundleManager.getInstance().getPrefab("Audio/Sound/WeaponEffect/Debuff")) as GameObject).GetComponent<AudioSource>();
            audio2.loop = false;
            m_AudioMap.Add(AUDIO_DEATH_MARK, audio2); 
        }

        public virtual void OnPetShow()
        {
        }

        public virtual void OnPetRefresh()
        {
            ChangeFace(1);
        }

        /// <summary>
        /// Both death-mark values stay 0 until a level with the p_death_mark key has been applied,
        /// since their fields start at 0.
        /// </summary>
        public void CastDeathMark()
        {
            m_Master.applyDeathMark(m_SP_Vulerable_Duration.value, m_SP_Damage.value);

            Vector3 actorPos = m_LeftHandTransform.position;
            actorPos.z = actorPos.z - 10f;
            m_DelaySummonPrefab.transform.position = actorPos;
            m_DelaySummonPrefab.particleSystem.Play();
            rzl(AUDIO_DEATH_MARK, 0f);
        }

        /// <summary>
        /// The BookSuper countdown runs before the state checks, so it advances in every state even
        /// though each matched branch returns early. For example, a timer of 0.05 with 0.02 s
        /// frames reaches about -0.01 on the third update, and the object is destroyed then.
        /// </summary>
        protected override void __nca6c6588fa01171b20074034()
        {

            if (m_SkillAddingSpeed_Time.value > 0) {
                m_SkillAddingSpeed_Time.value -= Time.deltaTime;
                if (m_SkillAddingSpeed_Time.value <= 0) {

                    Object.Destroy(m_DelaySummonExtendPrefab);
                }
            }
            AnimatorStateInfo stateInfo = m_PetAnimator.GetCurrentAnimatorStateInfo(0);
            if (stateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_15Born")) {
                m_CurState = (int) PetState.Birth;
                return;
            } else if (stateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_15Fly")) {
                m_CurState = (int) PetState.Idle;
                return;
            } else if (stateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_15Attack1")) {
                // Unlike Pet_14, reaching an attack state here only frees the slot by setting
                // m_UsingSlot_ID to 0; the face is not changed.
                if (m_LastPetState == (int) PetState.Skill_1) {
                    m_UsingSlot_ID = 0;
                }
                m_CurState = (int) PetState.Skill_1;
                return;
            } else if (stateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_15Attack2")) {
                if (m_LastPetState == (int) PetState.Skill_2) {
                    m_UsingSlot_ID = 0;
                }
                m_CurState = (int) PetState.Skill_2;
                return;
            } else if (stateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_15Super")) {
                // The super effects fire only when BaseLayer.Pet_15Super is reached while
                // m_LastPetState is Skill_SP.
                if (m_LastPetState == (int) PetState.Skill_SP) {
                    rzv();
                    __n67399f7b7b578ddfb367d6e7();
                    m_LastSPSkillTime = getCurSkillLevel();
                }
                m_CurState = (int) PetState.Skill_SP;
            }
        }

        /// <summary>
        /// While a slot is in use and ryv for that slot has hoa set, rxq comes from
        /// __n3c5f62aba990d251fa6309ec, ryd is forced off and the distance logic is skipped.
        /// Otherwise ryd is restored from ryb, and the distance to the master picks the values
        /// through bands checked from the first threshold down.
        /// </summary>
        protected override void __n44602a999abbebedf7de0ae1()
        {
            if (m_UsingSlot_ID != 0) {
                if (ryv[m_UsingSlot_ID].hoa) {
                    rxq = __n3c5f62aba990d251fa6309ec();
                    ryd = false;
                    return;
                }
            }
            ryd = ryb;
            float dist = Vector3.Distance(m_Master.__nbd4fc42a21f1f860a1030e6e(), getActorPosition());
            if (dist > __n0b4c14f59eb1ee3364b19cd8()) {
                __n3c71c1a61228bd976f7a3e0f();
                rxp = getActorPosition();
                rxq = __nfb8da7eb5b1b399e7321179d();
            } else {
                // Example: with thresholds of 500, 300 and 100 and a distance of 200, this test
                // fails and the next one passes, so rxr takes __nfb8da7eb5b1b399e7321179d. At a
                // distance of 50 it would take the fixed 10.
                if (dist > __n29fc79494a0048a5dce25209()) {
                    rxr = __n3c5f62aba990d251fa6309ec();
                } else if (dist > __n30fc442b746fbdd8910df9c3()) {
                    rxr = __nfb8da7eb5b1b399e7321179d();
                } else {
                    rxr = 10f;
                }
                rxq = rxr;
            }
        }

        public override bool __ne7cf46a078fed4fafd0b5e3a()
        {
            return m_OwnEntity != null && m_OwnEntity.IsAlive();
        }

        protected override void __nf700d2c90e33a34b079f7004()
        {
        }

        /// <summary>
        /// Runs all three steps in order, with the distance step between the other two. The hooks
        /// below call subsets, and in this class only this hook calls __n44602a999abbebedf7de0ae1.
        /// </summary>
        protected override void __n27e585329a694b76ebd58676()
        {
            __n49958ca2e72a5dc877c0fa9f();
            __n44602a999abbebedf7de0ae1();
            __n6273ce2923ece709dc889c21();
        }

        protected override void __n83cc0c779806c41457a9e876()
        {
            __n49958ca2e72a5dc877c0fa9f();
        }

        protected override void __n2e02f7288d8ba05c1d03e7f5()
        {
            __n49958ca2e72a5dc877c0fa9f();
        }

        protected override void __n9385514d971afeefb74d9e1a()
        {
            __n49958ca2e72a5dc877c0fa9f();
            __n6273ce2923ece709dc889c21();
        }

        protected virtual void __onHurtUpdate()
        {
            __n6273ce2923ece709dc889c21();
        }

        protected virtual void __onDeadUpdate()
        {
        }

        /// <summary>
        /// IECreateEntity does not yield before its closing yield break, so StartCoroutine runs its
        /// whole body at once, during this call.
        /// </summary>
        public void StartSuperSkill()
        {
            MonoBasicLevel.levelManager.m_GameEntityManager.StartCoroutine(IECreateEntity());
        }

        protected IEnumerator IECreateEntity()
        {
            // Each call instantiates a new BookSuper object 200 units above the pet and restarts
            // the countdown that the update uses to destroy it. The field then refers to the
            // newest object.
            m_DelaySummonExtendPrefab = Object.Instantiate(AssetBundleManager.getInstance().getPrefab("Pet/Skills/BookSuper/BookSuper")) as GameObject;

            if (m_DelaySummonExtendPrefab != null) {
                m_DelaySummonExtendPrefab.transform.position = m_PetObj.position + new Vector3(0f, 200f, 0f);
                m_SkillAddingSpeed_Time.value = m_SkillAddingSpeed.value;
            }

            // Interactions are skipped while the master is not alive, but the spread effect, the
            // master call, the sound and the bonus below still run.
            if (m_Master.IsAlive()) {
                Vector3 masterPos = m_Master.__nbd4fc42a21f1f860a1030e6e();
                // Collisions are gathered around the master's x and z within m_SP_SpreadRange, on
                // the side that EntityData.nvl gives for the master's ally flag. Each collision
                // gets one interact call with the same three-code array.
                List<ICollision> collisionList = CollisionManager.getCollisionsInRange(masterPos.x, masterPos.z, EntityData.nvl(m_Master.IsAlly()), m_SP_SpreadRange.value);
                for (int i = 0; i < collisionList.Count; i++) {
                    InteractiveManager.interact(this, collisionList[i], new int[]{ 17, 15, 16 });
                }
            }

            Vector3 hurtEntityPos = m_Master.__nbd4fc42a21f1f860a1030e6e();
            hurtEntityPos.y = hurtEntityPos.y + 120f;
            hurtEntityPos.z = hurtEntityPos.z - 10f;
            m_DelayCreateEntityPrefab.transform.position = hurtEntityPos;
            m_DelayCreateEntityPrefab.particleSystem.Play();
            m_Master.applySpreadEffect(m_SP_MasterEffect.value);

            rzl(AUDIO_SPREAD, 0f);

            if (rzk()) {
                m_Master.applySpBonus(m_SP_VFX_Wait_Seconds.value);
            }

            yield break;
        }

        /// <summary>
        /// Called from the Super branch of the state update. The pet turns toward the master, shows
        /// face 4, plays audio key 1 and raises the cut-in event.
        /// </summary>
        protected override void __n67399f7b7b578ddfb367d6e7()
        {
            RotateToMaster();
            ChangeFace(4);
            rzl(1, 0f);
            __eventShowCutIn();
        }

        /// <summary>
        /// Flips the x scale when the master's side agrees with IsFacingRight. At scale 1 with the
        /// master 50 units to the right, true equals true and the scale becomes -1; with the master
        /// to the left, nothing changes. A master at the same x counts as left.
        /// </summary>
        public void RotateToMaster()
        {
            Vector3 dir = m_Master.__nbd4fc42a21f1f860a1030e6e() - getActorPosition();
            if ((dir.x > 0) == IsFacingRight()) {
                m_PetObj.setLocalScaleX(-m_PetObj.localScale.x);
            }
        }

        public override void OnPetPause()
        {
            base.OnPetPause();
        }

        public override void __n30f3eb204192f8496e6b3b83()
        {
            base.__n30f3eb204192f8496e6b3b83();
        }

        protected void SyncOwnEntity()
        {
            m_OwnEntity = m_Master;
        }

        /// <summary>
        /// The nine getters form three groups, each returning m_SP_Range, m_SP_HurtFallen and
        /// m_SP_HurtRange in that order. Range and hurt range read 0 until a p_hopeless_sing level
        /// is applied.
        /// </summary>
        public float __na54ea6ca6463b21207d1c74c()
        {
            return m_SP_Range.value;
        }

        public float __n5692a83b2b71e9efce4fa23a()
        {
            return m_SP_HurtFallen.value;
        }

        public float __n7b8cedd02dc269dabcb39249()
        {
            return m_SP_HurtRange.value;
        }

        public float __nd164c52bd61f51fbc290533b()
        {
            return m_SP_Range.value;
        }

        public float __n57589bce2c19b8f1fe68accf()
        {
            return m_SP_HurtFallen.value;
        }

        public float __nae1a37cd03b1a14adcd21616()
        {
            return m_SP_HurtRange.value;
        }

        public float __n7fac881506fcb40e1779538a()
        {
            return m_SP_Range.value;
        }

        public float __nc7b99f1c681eaad2096f54c0()
        {
            return m_SP_HurtFallen.value;
        }

        public float __n8f11b05da785e43e713d0377()
        {
            return m_SP_HurtRange.value;
        }

        public int __n0bccb20c1e6954898629a4af()
        {
            return 0;
        }
    }
}
