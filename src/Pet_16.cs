/*
 * Makes a second pet from Pet_15's behaviour. It swaps in Pet_16_Data and the MonoPet16Scripts
 * component when Pet_15's constructor calls the data hook, builds the same four faces from
 * Pet_16's colour tables, and maps the Pet_16 animator states the same way. The super skill, death
 * mark and distance logic all come unchanged from Pet_15.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

namespace QuavaVan
{
    public class Pet_16 : Pet_15
    {
        /// <summary>
        /// The body is empty because Pet_15's constructor already calls the overridden
        /// __onInitPetData. Pet_16's data is therefore in place before Pet_15 instantiates its
        /// effect prefabs and looks up the hand.
        /// </summary>
        public Pet_16(GameObject petGO, int petId, int reminder, int star, int level, BasicPlayer master) : base(petGO, petId, reminder, star, level, master)
        {
        }

        /// <summary>
        /// Replaces Pet_15's version entirely and does not call base, so nothing from Pet_15_Data
        /// is loaded for this pet.
        /// </summary>
        protected override void __onInitPetData(GameObject petGO, int petId, int reminder, int star, int level, BasicPlayer master)
        {
            m_PetData = Pet_16_Data.m_PetData;
            m_PetSkin = Pet_16_Data.m_PetSkin;
            m_BornSkill = Pet_16_Data.m_BornSkill;
            m_IdleSkill = Pet_16_Data.m_IdleSkill;
            m_WithMasterSkill = Pet_16_Data.m_WithMasterSkill;
            m_NormalAttackSkill = Pet_16_Data.m_NormalAttackSkill;
            m_WaveAttackSkill = Pet_16_Data.m_WaveAttackSkill;
            m_SuperSkill = Pet_16_Data.m_SuperSkill;
            m_BattleHurtSkill = Pet_16_Data.m_BattleHurtSkill;
            m_FaintSkill = Pet_16_Data.m_FaintSkill;
            m_DeadSkill = Pet_16_Data.m_DeadSkill;

            m_SP_SpreadRange.value = Pet_16_Data.m_SP_SpreadRange;
            m_SP_HurtFallen.value = Pet_16_Data.m_SP_HurtFallen;
            m_SkillAddingSpeed.value = Pet_16_Data.m_SkillAddingSpeed;
            m_SP_MasterEffect.value = Pet_16_Data.m_SP_MasterEffect;

            
            actorForward = new Vector3(44f, 85f, -5f);
            // The GameObject must carry a MonoPet16Scripts component; otherwise GetComponent
            // returns null and InitState throws inside the constructor.
            m_PetObj.GetComponent<MonoPet16Scripts>().InitState(this);
        }

        /// <summary>
        /// The head mesh is cloned so face changes stay on this instance. Faces 1 to 4 mirror
        /// Pet_15, with only the colour tables and material taken from Pet_16_Data.
        /// </summary>
        protected override void __n9b0d9ea2b13953454052944b()
        {
            Mesh headMesh = ((SkinnedMeshRenderer) m_PetObj.transform.Find("Pet_Skin").renderer).sharedMesh;
            Mesh cloneHeadMesh = Object.Instantiate(headMesh) as Mesh; 
            ((SkinnedMeshRenderer) m_PetObj.transform.Find("Pet_Skin").renderer).sharedMesh = cloneHeadMesh;

            List<BaseCharacterFace> faceList = new List<BaseCharacterFace>();
            Vector2[] normalColors;

            normalColors = new Vector2[4];
            Pet_16_Data.m_Face1_NormalColors.CopyTo(normalColors, 0);
            faceList.Add(new BaseCharacterFace(
                faceID : 1, 
                faceIdentity : faceNormal, 
                faceScale : 0.1f, 
                faceColors : normalColors,
                faceMaterial : Pet_16_Data.m_Face_Material, 
                timeSpanValues : new float[1], 
                timeSpanIntValues : new int[1]
                ));

            normalColors = new Vector2[4];
            Pet_16_Data.m_Face2_NormalColors.CopyTo(normalColors, 0);
            faceList.Add(new BaseCharacterFace(
                faceID : 2, 
                faceIdentity : faceNormal2, 
                faceScale : 0.125f, 
                faceColors : normalColors,
                faceMaterial : Pet_16_Data.m_Face_Material, 
                timeSpanValues : new float[1], 
                timeSpanIntValues : new int[1]
            ));

            m_HitFaceMinInterval = 0.8f;
            m_HitFaceMinSpace = 5f;

            normalColors = new Vector2[4];
            Pet_16_Data.m_Face2_NormalColors.CopyTo(normalColors, 0);
            faceList.Add(new BaseCharacterFace(
                faceID : 3, 
                faceIdentity : faceHurt, 
                faceScale : 1.1f, 
                faceColors : normalColors,
                faceMaterial : Pet_16_Data.m_Face_Material, 
                timeSpanValues : new float[1], 
                timeSpanIntValues : new int[1]
            ));

            normalColors = new Vector2[4];
            Pet_16_Data.m_Face3_NormalColors.CopyTo(normalColors, 0);
            faceList.Add(new BaseCharacterFace(
                faceID : 4, 
                faceIdentity : faceWithMaster, 
                faceScale : 0.3f, 
                faceColors : normalColors,
                faceMaterial : Pet_16_Data.m_Face_Material, 
                timeSpanValues : new float[1], 
                timeSpanIntValues : new int[1]
            ));     

            m_FaceManager = new CharacterFaceManager(faceList, 1, cloneHeadMesh);

            ChangeFace(1);
        }

        /// <summary>
        /// Repeats Pet_15's update with Pet_16 state names. Pet_15 compares only its own Pet_15
        /// paths, which would leave m_CurState unchanged for this pet's animator.
        /// </summary>
        protected override void __nca6c6588fa01171b20074034()
        {
            // The BookSuper countdown runs first so it advances in every state, and the object is
            // destroyed on the update that brings the timer to 0 or below.
            if (m_SkillAddingSpeed_Time.value > 0) {
                m_SkillAddingSpeed_Time.value -= Time.deltaTime;
                if (m_SkillAddingSpeed_Time.value <= 0) {

                    Object.Destroy(m_DelaySummonExtendPrefab);
                }
            }
            AnimatorStateInfo stateInfo = m_PetAnimator.GetCurrentAnimatorStateInfo(0);
            if (stateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_16Born")) {
                m_CurState = (int) PetState.Birth;
                return;
            } else if (stateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_16Fly")) {
                m_CurState = (int) PetState.Idle;
                return;
            } else if (stateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_16Attack1")) {
                // Entering an attack state while m_LastPetState names the same skill frees the
                // slot, with no face change.
                if (m_LastPetState == (int) PetState.Skill_1) {
                    m_UsingSlot_ID = 0;
                }
                m_CurState = (int) PetState.Skill_1;
                return;
            } else if (stateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_16Attack2")) {
                if (m_LastPetState == (int) PetState.Skill_2) {
                    m_UsingSlot_ID = 0;
                }
                m_CurState = (int) PetState.Skill_2;
                return;
            } else if (stateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_16Super")) {
                // The special skill fires once, when the Super state is reached while the super is
                // asked for; the ask is then taken up, as in the other pets.
                if (m_LastPetState == (int) PetState.Skill_SP) {
                    rzv();
                    __n67399f7b7b578ddfb367d6e7();
                    m_LastSPSkillTime = getCurSkillLevel();
                }
                m_CurState = (int) PetState.Skill_SP;
            }
        }
    }
}
