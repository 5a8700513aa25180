/*
 * Configures one pet type on top of Pet_13. It fills the skill table and super-skill timings from
 * the static Pet_14_Data and turns the PetMeta entry for a level into skill numbers. It builds the
 * pet's faces on a private copy of its head mesh. On each update it turns the animator's current
 * base-layer state into m_CurState. The level switch relies on baseAttack already holding its
 * value, and the super fires once on entering a Super state while m_LastPetState is Skill_SP.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

namespace QuavaVan
{
    public class Pet_14 : Pet_13
    {
        // The super skill's interval, length and effect wait (from Pet_14_Data), and the skill values its levels set.
        protected SafeFloat m_SP_SkillInterval = new SafeFloat(0f);
        protected SafeFloat m_SP_SkillMaxTime = new SafeFloat(0f);
        protected SafeFloat m_SP_SkillDuration = new SafeFloat(0f);
        protected SafeFloat m_SP_VFX_Wait_Seconds;
        protected SafeFloat m_SP_Damage = new SafeFloat(0f);
        /// <summary>
        /// m_SkillAddingSpeed is scaled by baseAttack in the level switch, while its _Damage and
        /// _Time partners keep the raw level values at indexes 1 and 2.
        /// </summary>
        protected SafeFloat m_SkillAddingSpeed = new SafeFloat(0f);
        protected SafeFloat m_SkillAddingSpeed_Damage = new SafeFloat(0f);
        protected SafeFloat m_SkillAddingSpeed_Time = new SafeFloat(0f);
        protected SafeFloat m_World_1_Speed = new SafeFloat(0f);

        public Pet_14(GameObject petGO, int petId, int reminder, int star, int level, BasicPlayer master) : base(petGO, petId, reminder, star, level, master)
        {
        }

        /// <summary>
        /// Copies the shared skill definitions and super timings out of Pet_14_Data, then hands
        /// this pet to the MonoPet14Scripts component. The GameObject must carry that component, or
        /// GetComponent returns null and InitState throws.
        /// </summary>
        protected override void __nc42522128b49193de8cd45d8()
        {
            m_PetData = Pet_14_Data.m_PetData;
            m_PetSkin = Pet_14_Data.m_PetSkin;
            m_BornSkill = Pet_14_Data.m_BornSkill;
            m_IdleSkill = Pet_14_Data.m_IdleSkill;
            m_WithMasterSkill = Pet_14_Data.m_WithMasterSkill;
            m_NormalAttackSkill = Pet_14_Data.m_NormalAttackSkill;
            m_WaveAttackSkill = Pet_14_Data.m_WaveAttackSkill;
            m_SuperSkill = Pet_14_Data.m_SuperSkill;
            m_BattleHurtSkill = Pet_14_Data.m_BattleHurtSkill;
            m_FaintSkill = Pet_14_Data.m_FaintSkill;
            m_DeadSkill = Pet_14_Data.m_DeadSkill;
            // Only the float values are copied here, into SafeFloat fields this pet created
            // itself.
            m_SP_SkillInterval.value = Pet_14_Data.m_SP_SkillInterval.value;
            m_SP_SkillMaxTime.value = Pet_14_Data.m_SP_SkillMaxTime.value;
            m_SP_SkillDuration.value = Pet_14_Data.m_SP_SkillDuration.value;
            m_SP_VFX_Wait_Seconds = Pet_14_Data.m_SP_VFX_Wait_Seconds;
            actorForward = new Vector3(30f, 180f, -10f);
            rxi = CutInData.GetCutInInfo(6);
            m_PetObj.GetComponent<MonoPet14Scripts>().InitState(this);
        }

        /// <summary>
        /// Turns the PetMeta key for the given level into skill values, reading each number from
        /// getLevelValue by index. A null key or any key not listed throws InvalidStateException,
        /// so every level in the meta must use one of these four keys.
        /// </summary>
        protected override void __n7306c1520838bd3b312946c6(int level)
        {
            PetMeta meta = getPetMeta();
            string valueKey = meta.getLevelKey(level);
            if (valueKey != null) {
                switch (valueKey) {
                case "p_time_bite":
                    // Damage scales with the current baseAttack: with baseAttack 200 and a level
                    // value of 1.5, m_SP_Damage becomes 300.
                    m_SP_Damage.value = baseAttack.value * meta.getLevelValue(level, 0);
                    break;
                case "p_min_fallen":
                    m_SkillAddingSpeed.value = baseAttack.value * meta.getLevelValue(level, 0);
                    m_SkillAddingSpeed_Damage.value = meta.getLevelValue(level, 1);
                    m_SkillAddingSpeed_Time.value = meta.getLevelValue(level, 2);
                    break;
                // The s and ss keys are handled identically here, both reading index 0 into
                // m_World_1_Speed.
                case "p_change_world_s":
                    m_World_1_Speed.value = meta.getLevelValue(level, 0);
                    break;
                case "p_change_world_ss":
                    m_World_1_Speed.value = meta.getLevelValue(level, 0);
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
                }
                return;
            }
            throw new MoleExceptions.InvalidStateException();
        }
        
        protected override void __n9b0d9ea2b13953454052944b()
        {
            // The head mesh is cloned and the clone is put back on the renderer. Face changes made
            // through the face manager then alter only this pet's mesh, not the sharedMesh asset
            // that every other instance of the model also uses.
            Mesh headMesh = ((SkinnedMeshRenderer) m_PetObj.transform.Find("Pet_Skin").renderer).sharedMesh;
            Mesh cloneHeadMesh = Object.Instantiate(headMesh) as Mesh; 
            ((SkinnedMeshRenderer) m_PetObj.transform.Find("Pet_Skin").renderer).sharedMesh = cloneHeadMesh;

            List<BaseCharacterFace> faceList = new List<BaseCharacterFace>();
            Vector2[] normalColors;

            // Each face gets a fresh four-slot array filled from the static colour table, so the
            // face never holds the Pet_14_Data array itself. CopyTo throws if the table has more
            // than four entries.
            normalColors = new Vector2[4];
            Pet_14_Data.m_Face1_NormalColors.CopyTo(normalColors, 0);
            faceList.Add(new BaseCharacterFace(
                faceID : 1, 
                faceIdentity : faceNormal, 
                faceScale : 0.1f, 
                faceColors : normalColors,
                faceMaterial : Pet_14_Data.m_Face_Material, 
                timeSpanValues : new float[1], 
                timeSpanIntValues : new int[1]
                ));

            normalColors = new Vector2[4];
            Pet_14_Data.m_Face2_NormalColors.CopyTo(normalColors, 0);
            faceList.Add(new BaseCharacterFace(
                faceID : 2, 
                faceIdentity : faceNormal2, 
                faceScale : 0.125f, 
                faceColors : normalColors,
                faceMaterial : Pet_14_Data.m_Face_Material, 
                timeSpanValues : new float[1], 
                timeSpanIntValues : new int[1]
            ));

            m_HitFaceMinInterval = 0.8f;
            m_HitFaceMinSpace = 5f;

            normalColors = new Vector2[4];
            Pet_14_Data.m_Face2_NormalColors.CopyTo(normalColors, 0);
            faceList.Add(new BaseCharacterFace(
                faceID : 3, 
                faceIdentity : faceHurt, 
                faceScale : 1.1f, 
                faceColors : normalColors,
                faceMaterial : Pet_14_Data.m_Face_Material, 
                timeSpanValues : new float[1], 
                timeSpanIntValues : new int[1]
            ));

            normalColors = new Vector2[4];
            Pet_14_Data.m_Face3_NormalColors.CopyTo(normalColors, 0);
            faceList.Add(new BaseCharacterFace(
                faceID : 4, 
                faceIdentity : faceWithMaster, 
                faceScale : 1.3f, 
                faceColors : normalColors,
                faceMaterial : Pet_14_Data.m_Face_Material, 
                timeSpanValues : new float[1], 
                timeSpanIntValues : new int[1]
            ));

            normalColors = new Vector2[4];
            Pet_14_Data.m_Face4_NormalColors.CopyTo(normalColors, 0);
            // The die face takes its ID from Pet_14_Data instead of the fixed 1 to 4 used by the
            // other faces.
            faceList.Add(new BaseCharacterFace(
                faceID : Pet_14_Data.m_Face_Die_ID, 
                faceIdentity : faceDie, 
                faceScale : 5f, 
                faceColors : normalColors,
                faceMaterial : Pet_14_Data.m_Face_Material, 
                timeSpanValues : new float[1], 
                timeSpanIntValues : new int[1]
            ));     

            m_FaceManager = new CharacterFaceManager(faceList, 1, cloneHeadMesh);

            // Starts the pet on face 1, the faceNormal entry built first.
            ChangeFace(1);
        }

        /// <summary>
        /// Maps the animator's base-layer state to m_CurState on each call by comparing the state's
        /// name hash with hashes of the full state paths. A state that matches none of them leaves
        /// m_CurState as it was.
        /// </summary>
        protected override void __nca6c6588fa01171b20074034()
        {
            AnimatorStateInfo animatorStateInfo = m_PetAnimator.GetCurrentAnimatorStateInfo(0);
            bool isFlighting = false;


            if (animatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_14Born")) {
                m_CurState = (int) PetState.Birth;
            } else if (animatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_14Fly")) {
                // Only the Fly state counts as flying. It switches animator layer 1 fully on, and
                // every other state, matched or not, sets that layer's weight back to 0 below.
                m_CurState = (int) PetState.Idle;
                isFlighting = true;
            } else if (animatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_14Attack1")) {
                // When the attack state is reached while m_LastPetState still names the same
                // skill, the pet shows face 4 and frees the skill slot by setting m_UsingSlot_ID
                // to 0.
                if (m_LastPetState == (int) PetState.Skill_1) {
                    ChangeFace(4);
                    m_UsingSlot_ID = 0;
                }
                m_CurState = (int) PetState.Skill_1;
            } else if (animatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_14Attack2")) {
                if (m_LastPetState == (int) PetState.Skill_2) {
                    ChangeFace(4);
                    m_UsingSlot_ID = 0;
                }
                m_CurState = (int) PetState.Skill_2;
            } else if (
                animatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_14Super1") ||
                animatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_14Super2") ||
                animatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_14Super3")
            ) {
                // The special skill is created once, when any of the three Super states is reached
                // while the super is asked for; the ask is then taken up.
                if (m_LastPetState == (int) PetState.Skill_SP) {
                    rzv();
                    __n67399f7b7b578ddfb367d6e7();
                    m_LastSPSkillTime = getCurSkillLevel();
                }
                m_CurState = (int) PetState.Skill_SP;
            }

            if (isFlighting) {
                m_PetAnimator.SetLayerWeight(1, 1);
            } else {
                m_PetAnimator.SetLayerWeight(1, 0);
            }


        }
    }
}
