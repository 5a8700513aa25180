/*
 * Pet_04 inherits all of Pet_03's combat, audio and super sequence and replaces only its setup and
 * animation mapping. Pet_03's constructor calls InitPetData virtually, so Pet_04_Data and
 * MonoPet04Scripts are used and Pet_03_Data is never read for this pet. The base steps reach its
 * InitFaceManager, InitPetSkillCoroutine, OnBorn and AI_UpdateAnim the same way. Its animator
 * states are the Pet_04 ones but map to the same FSM codes, and its hand glow keeps Pet_03's tint.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace QuavaVan
{
    public class Pet_04 : Pet_03
    {
        /// <summary>
        /// Hides Pet_03's static cache: Pet_04 fills and reads its own copy, so the two types build
        /// separate maps with the same entries.
        /// </summary>
        private static Dictionary<string, int> skillElementMap;
        /// <summary>
        /// Empty body: all setup happens in Pet_03's constructor, which dispatches to the overrides
        /// below.
        /// </summary>
        public Pet_04(GameObject puppetObj, int runtimeId, int weaponId, int weaponLevel, int glyphId, BasicPlayer player) : base(puppetObj, runtimeId, weaponId, weaponLevel, glyphId, player) { }
        /// <summary>
        /// Sets the same fields as Pet_03's version, taken from Pet_04_Data. It does not call the
        /// base, so nothing from Pet_03_Data is applied; the health bar position and cut-in info 1
        /// match Pet_03's.
        /// </summary>
        protected override void InitPetData(GameObject puppetObj, int runtimeId, int weaponId, int weaponLevel, int glyphId, BasicPlayer player)
        {
            this.MaxHealth = Pet_04_Data.MaxHealth;
            this.Defense = Pet_04_Data.Defense;
            this.BaseAttackDelta = Pet_04_Data.BaseAttackDelta;
            this.AttackAltitude = Pet_04_Data.AttackAltitude;
            this.FloatSpeed = Pet_04_Data.FloatSpeed;
            this.MoveDamping = Pet_04_Data.MoveDamping;
            this.StayEnergy = Pet_04_Data.StayEnergy;
            this.MoveEnergy = Pet_04_Data.MoveEnergy;
            this.SuperEnergy = Pet_04_Data.SuperEnergy;
            this.TargetDetectRadiusSqr = Pet_04_Data.TargetDetectRadiusSqr;
            this.AttackInterval = Pet_04_Data.AttackInterval;
            // Spear range, explosion factor and blade sight range come from Pet_04_Data, while the
            // attack values still come from skill coefficients.
            gungnirRange.value = Pet_04_Data.GungnirRange;
            gungnirExplosiveCoefficient.value = Pet_04_Data.GungnirExplosiveCoefficient;
            bladeSightRange.value = Pet_04_Data.BladeSightRange.value;
            this.LocalHealthBarUiPos = new Vector3(0f, 180f, -10f);
            this.petCutInData = CutInData.GetCutInInfo(1);
            // Needs a MonoPet04Scripts component on petRoot, not the MonoPet03Scripts one.
            this.petRoot.GetComponent<MonoPet04Scripts>().InitState(this);
        }

        /// <summary>
        /// Same five faces and starting face 1 as Pet_03, with UVs, SuperFaceId and texture taken
        /// from Pet_04_Data; the mesh is again cloned so the original stays untouched.
        /// </summary>
        protected override void InitFaceManager()
        {
            Mesh originalMesh = ((SkinnedMeshRenderer)this.petRoot.Find("Pet_Skin").renderer).sharedMesh;
            Mesh sharedMesh = (Mesh)UnityEngine.Object.Instantiate(originalMesh);
            ((SkinnedMeshRenderer)this.petRoot.Find("Pet_Skin").renderer).sharedMesh = sharedMesh;
            List<BaseCharacterFace> list = new List<BaseCharacterFace>();
            Vector2[] uvs = new Vector2[4];
            Pet_04_Data.NormalFaceUvs.CopyTo(uvs, 0);
            float[] floats = new float[1];
            int[] ints = new int[1];
            list.Add(new BaseCharacterFace(1, 0, 0.1f, uvs, Pet_04_Data.FaceTexture, floats, ints));
            uvs = new Vector2[4];
            Pet_04_Data.BlinkFaceUvs.CopyTo(uvs, 0);
            floats = new float[1];
            ints = new int[1];
            list.Add(new BaseCharacterFace(2, 1, 0.125f, uvs, Pet_04_Data.FaceTexture, floats, ints));
            this.shakeBodyAnimRefValue = 0.8f;
            this.greetingAnimInterval = 5f;
            uvs = new Vector2[4];
            Pet_04_Data.BlinkFaceUvs.CopyTo(uvs, 0);
            floats = new float[1];
            ints = new int[1];
            list.Add(new BaseCharacterFace(3, 2, 1.1f, uvs, Pet_04_Data.FaceTexture, floats, ints));
            uvs = new Vector2[4];
            Pet_04_Data.AttackFaceUvs.CopyTo(uvs, 0);
            floats = new float[1];
            ints = new int[1];
            list.Add(new BaseCharacterFace(4, 3, 0.3f, uvs, Pet_04_Data.FaceTexture, floats, ints));
            uvs = new Vector2[4];
            Pet_04_Data.SuperFaceUvs.CopyTo(uvs, 0);
            floats = new float[1];
            ints = new int[1];
            list.Add(new BaseCharacterFace(Pet_04_Data.SuperFaceId, 4, 4.5f, uvs, Pet_04_Data.FaceTexture, floats, ints));
            this.faceManager = new CharacterFaceManager(list, 1, sharedMesh);
            this.ChangeFace(1);
        }

        /// <summary>
        /// Same mapping and scaling as Pet_03's version, read from Pet_04's own cache: with
        /// baseAttack 150 and coefficient 2, p_glow_ball gives glowBallAttack 300. The default case
        /// falls through to the throw, so a null or unmatched element still raises
        /// InvalidStateException.
        /// </summary>
        protected override void InitPetSkillCoroutine(int skillId)
        {
            PetMeta petMeta = this.GetPetMeta();
            string skillElement = petMeta.GetSkillElement(skillId);
            if (skillElement != null)
            {
                if (Pet_04.skillElementMap == null)
                {
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(4);
                    dictionary.Add("p_glow_ball", 0);
                    dictionary.Add("p_gungnir", 1);
                    dictionary.Add("p_infinite_blade_s", 2);
                    dictionary.Add("p_infinite_blade_ss", 3);
                    Pet_04.skillElementMap = dictionary;
                }
                int num;
                if (Pet_04.skillElementMap.TryGetValue(skillElement, out num))
                {
                    switch (num)
                    {
                        case 0:
                            this.glowBallAttack.value = this.baseAttack.value * petMeta.GetSkillCoefficient(skillId, 0);
                            return;
                        case 1:
                            this.gungnirAttack.value = this.baseAttack.value * petMeta.GetSkillCoefficient(skillId, 0);
                            this.gungnirCriticalRate.value = petMeta.GetSkillCoefficient(skillId, 1);
                            return;
                        case 2:
                            this.bladeAttack.value = this.baseAttack.value * petMeta.GetSkillCoefficient(skillId, 0);
                            this.bladeCount.value = petMeta.GetSkillCoefficient(skillId, 1);
                            this.bladeExtraCoefficient.value = petMeta.GetSkillCoefficient(skillId, 2);
                            return;
                        case 3:
                            this.bladeAttack.value = this.baseAttack.value * petMeta.GetSkillCoefficient(skillId, 0);
                            this.bladeCount.value = petMeta.GetSkillCoefficient(skillId, 1);
                            this.bladeExtraCoefficient.value = petMeta.GetSkillCoefficient(skillId, 2);
                            this.bladeSummonAttack.value = petMeta.GetSkillCoefficient(skillId, 3);
                            return;
                        default:
                            break;
                    }
                }
            }
            throw new MoleExceptions.InvalidStateException();
        }

        /// <summary>
        /// Sets the hand glow at +35 y and -10 x from the bone instead of Pet_03's +20 and +30,
        /// with the same z offset, tint and parenting.
        /// </summary>
        public override void OnBorn()
        {
            Transform transform = this.petRoot.Find("BodyRoot/UpBody/FrontArm/FrontHand/FrontHand_J");
            if (transform)
            {
                Vector3 position = transform.position;
                position.y += 35f;
                position.x += -10f;
                position.z += 1f;
                this.handParticle = MonoBasicLevel.levelManager.GetFxHandler().CreateBaseShurikenParticle(4, position);
                this.handParticle.GetColorEffect().particleSystem.startColor = Pet_03.ParticleColor;
                this.handParticle.GetColorEffect().parent = transform;
            }
        }

        /// <summary>
        /// Same FSM codes as Pet_03 (1, 21, 101, 102, 201), matched against the Pet_04 state names.
        /// Entering the super state at UpdatedFSM 201 runs Pet_03's BeforeSuperAttack, since Pet_04
        /// does not override it.
        /// </summary>
        protected override void AI_UpdateAnim()
        {
            AnimatorStateInfo currentAnimatorStateInfo = this.animator.GetCurrentAnimatorStateInfo(0);
            if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_04Born"))
            {
                this.contorlingFSM = 1;
            }
            else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_04Fly"))
            {
                this.contorlingFSM = 21;
            }
            else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_04Attack1"))
            {
                // The attack index is reset only when UpdatedFSM already shows this attack's code.
                if (this.UpdatedFSM == 101)
                {
                    this.currFSMAttackIndex = 0;
                }
                this.contorlingFSM = 101;
            }
            else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_04Attack2"))
            {
                if (this.UpdatedFSM == 102)
                {
                    this.currFSMAttackIndex = 0;
                }
                this.contorlingFSM = 102;
            }
            else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_04Super"))
            {
                if (this.UpdatedFSM == 201)
                {
                    this.rzv();
                    this.BeforeSuperAttack();
                    this.faceInterval = this.GetFaceInterval();
                }
                this.contorlingFSM = 201;
            }
        }
    }
}
