/*
 * Runs a floating combat pet whose movement depends on its distance from rxh and which fights with
 * three skills: a glow-ball missile, a gungnir spear strike and an infinite-blade barrage. The
 * constructor loads fixed stats through the virtual InitPetData, makes the red-eyes effect and
 * sets the resume hook. The base's steps forward to named methods such as OnBorn, InitFaceManager,
 * InitPetSkillCoroutine and AI_UpdateAnim. InitPetSkillCoroutine turns skill coefficients into the
 * SafeFloat values that the event_ methods and the blade coroutine read when they fire.
 * AI_UpdateAnim maps animator states to FSM codes and, on the super state, runs BeforeSuperAttack;
 * event_Super_Pet03Audio starts the blade sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace QuavaVan
{
    public class Pet_03 : BasePet
    {
        /// <summary>
        /// Keys under which the audio setup stores its four clips in ryo; the same numbers, 11 to
        /// 14, are the literals later passed to rzl.
        /// </summary>
        public const int AudioPetFit = 11;
        public const int AudioSpearAttack = 12;
        public const int AudioWingmanFire = 13;
        public const int AudioFlySwordNearAttack = 14;

        /// <summary>
        /// Same 500 by which event_Super_FireShuriken moves the rxp target back.
        /// </summary>
        private const float SuperRecoilDistance = 500f;

        /// <summary>
        /// Glow effect parented to the front hand bone, created by OnBorn; it stays null when that
        /// bone is not found, which is why the stun handlers test it.
        /// </summary>
        protected BaseShurikenParticle handParticle;

        /// <summary>
        /// Made once in the constructor, then moved beside the pet and replayed by each
        /// BeforeSuperAttack.
        /// </summary>
        protected GameObject redEyesObj;

        /// <summary>
        /// Cache from skill element name to switch case, built on first use and shared by all
        /// Pet_03 instances; Pet_04 declares its own.
        /// </summary>
        private static Dictionary<string, int> skillElementMap;

        /// <summary>
        /// Skill values are written by InitPetSkillCoroutine and read when the skill fires; each
        /// starts at 0 and keeps 0 until its element comes through InitPetSkillCoroutine.
        /// </summary>
        protected SafeFloat glowBallAttack = new SafeFloat(0f);

        protected SafeFloat gungnirAttack = new SafeFloat(0f);

        protected SafeFloat gungnirCriticalRate = new SafeFloat(0f);

        /// <summary>
        /// Range and explosive coefficient for the spear come from the data class in InitPetData,
        /// not from skill coefficients.
        /// </summary>
        protected SafeFloat gungnirRange = new SafeFloat(0f);

        protected SafeFloat gungnirExplosiveCoefficient = new SafeFloat(0f);

        protected SafeFloat bladeAttack = new SafeFloat(0f);

        protected SafeFloat bladeCount = new SafeFloat(0f);

        protected SafeFloat bladeExtraCoefficient = new SafeFloat(0f);

        protected SafeFloat bladeSummonAttack = new SafeFloat(0f);

        /// <summary>
        /// Set from the data class in InitPetData and handed to each blade as its sight range.
        /// </summary>
        protected SafeFloat bladeSightRange = new SafeFloat(0f);

        /// <summary>
        /// Tint shared by the hand glow of both pets and by the glow-ball missile.
        /// </summary>
        public static Color ParticleColor = new Color(1f, 0.3647059f, 0.41568628f, 0.5019608f);

        /// <summary>The matrix decoration the spear leaves behind the pet; no data names its particle.</summary>
        private const int MATRIX_PARTICLE = 38; // placeholder value

        /// <summary>What the pet runs as it starts again after a pause: the base's resume unless set otherwise.</summary>
        protected Action requestResumeCheck;

        // The base's steps under the names Pet_03 and Pet_04 override.
        public override void InitPetBone() { this.OnBorn(); }
        /// <summary>
        /// Because the targets are virtual, a Pet_04 reaches its own InitFaceManager,
        /// InitPetSkillCoroutine and AI_UpdateAnim through these same overrides; BeforeSuperAttack
        /// is not overridden there.
        /// </summary>
        protected override void __n9b0d9ea2b13953454052944b() { this.InitFaceManager(); }
        protected override void __n7306c1520838bd3b312946c6(int slot) { this.InitPetSkillCoroutine(slot); }
        protected override void __nca6c6588fa01171b20074034() { this.AI_UpdateAnim(); }
        protected override void __n67399f7b7b578ddfb367d6e7() { this.BeforeSuperAttack(); }

        /// <summary>
        /// Runs whatever requestResumeCheck holds; if it is null, resuming does nothing, not even
        /// the base's step.
        /// </summary>
        public override void __n30f3eb204192f8496e6b3b83()
        {
            if (this.requestResumeCheck != null)
            {
                this.requestResumeCheck();
            }
        }

        /// <summary>The base's resume: the pet faces its owner's way.</summary>
        protected void RequestResumeMethod()
        {
            base.__n30f3eb204192f8496e6b3b83();
        }

        /// <summary>Faces the pet by the sign of the model's x scale as made: 1 leaves the model as made
        /// (facing left), -1 turns it to the right.</summary>
        protected void SetFaceDir(float dir)
        {
            this.apmi(-dir);
        }

        /// <summary>Whether the owner has the summon mastery (its passives' and costume's summon_mastery values).</summary>
        protected bool HasSummonSkill()
        {
            // A null rxh and a value of 0 or less both count as no mastery.
            return this.rxh != null && this.rxh.tlj.value > 0f;
        }

        public Pet_03(GameObject puppetObj, int runtimeId, int weaponId, int weaponLevel,
            int glyphId, BasicPlayer player) : base(puppetObj, runtimeId, weaponId, weaponLevel, glyphId, player)
        {
            // Virtual call from the constructor, so a Pet_04 runs its override here and only
            // Pet_04_Data is loaded for it. The SafeFloat fields already exist, since field
            // initializers run before any constructor body.
            this.InitPetData(puppetObj, runtimeId, weaponId, weaponLevel, glyphId, player);
            // Collision is ignored at the start, and that choice is kept in
            // recordNeedIgnoreCollision, which the follow logic restores after an attack frame
            // clears it.
            this.needIgnoreCollision = this.recordNeedIgnoreCollision = true;
            this.isFloating = true;
            this.redEyesObj = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("Pet/Skills/InfiniteBlade/RedEyes")) as GameObject;
            // The true argument includes inactive children. Each renderer found gets queue 3100 on
            // its first material, which puts it after Unity's default Transparent queue of 3000 in
            // draw order.
            foreach (Component component in this.redEyesObj.transform.GetComponentsInChildren(typeof(Renderer), true))
            {
                Renderer renderer2 = component as Renderer;
                if (renderer2 != null)
                {
                    renderer2.materials[0].renderQueue = 3100;
                }
            }

            // Default resume; assigning another Action here replaces it for this instance.
            this.requestResumeCheck = this.RequestResumeMethod;
        }

        /// <summary>
        /// Copies the fixed stats from Pet_03_Data, then hands the pet to the MonoPet03Scripts
        /// component on petRoot. It leaves the skill attack values alone; they stay 0 until
        /// InitPetSkillCoroutine scales them.
        /// </summary>
        protected virtual void InitPetData(GameObject puppetObj, int runtimeId, int weaponId, int weaponLevel,
            int glyphId, BasicPlayer player)
        {
            this.MaxHealth = Pet_03_Data.MaxHealth;
            this.Defense = Pet_03_Data.Defense;
            this.BaseAttackDelta = Pet_03_Data.BaseAttackDelta;
            this.AttackAltitude = Pet_03_Data.AttackAltitude;
            this.FloatSpeed = Pet_03_Data.FloatSpeed;
            this.MoveDamping = Pet_03_Data.MoveDamping;
            this.StayEnergy = Pet_03_Data.StayEnergy;
            this.MoveEnergy = Pet_03_Data.MoveEnergy;
            this.SuperEnergy = Pet_03_Data.SuperEnergy;
            this.TargetDetectRadiusSqr = Pet_03_Data.TargetDetectRadiusSqr;
            this.AttackInterval = Pet_03_Data.AttackInterval;
            this.gungnirRange.value = Pet_03_Data.GungnirRange;
            this.gungnirExplosiveCoefficient.value = Pet_03_Data.GungnirExplosiveCoefficient;
            this.bladeSightRange.value = Pet_03_Data.BladeSightRange.value;
            this.LocalHealthBarUiPos = new Vector3(0f, 180f, -10f);
            this.petCutInData = CutInData.GetCutInInfo(1);
            this.petRoot.GetComponent<MonoPet03Scripts>().InitState(this);
        }

        /// <summary>
        /// Builds five faces, each with its own 4-entry UV copy, and starts on face 1. The first
        /// constructor argument is the id ChangeFace takes (1, 4 and SuperFaceId are used
        /// elsewhere). The blink UVs serve both face 2 and face 3, with intervals 0.125 and 1.1.
        /// CopyTo throws if a data array holds more than four entries.
        /// </summary>
        protected virtual void InitFaceManager()
        {
            Mesh originalMesh = ((SkinnedMeshRenderer)this.petRoot.Find("Pet_Skin").renderer).sharedMesh;
            // The face manager gets a copy of the skin mesh, assigned back to the renderer, so
            // anything written to it leaves the original shared mesh alone.
            Mesh sharedMesh = UnityEngine.Object.Instantiate(originalMesh) as Mesh;
            ((SkinnedMeshRenderer)this.petRoot.Find("Pet_Skin").renderer).sharedMesh = sharedMesh;
            List<BaseCharacterFace> list = new List<BaseCharacterFace>();
            Vector2[] uvs = new Vector2[4];
            Pet_03_Data.NormalFaceUvs.CopyTo(uvs, 0);
            float[] floats = new float[1];
            int[] ints = new int[1];
            list.Add(new BaseCharacterFace(1, 0, 0.1f, uvs, Pet_03_Data.FaceTexture, floats, ints));
            uvs = new Vector2[4];
            Pet_03_Data.BlinkFaceUvs.CopyTo(uvs, 0);
            floats = new float[1];
            ints = new int[1];
            list.Add(new BaseCharacterFace(2, 1, 0.125f, uvs, Pet_03_Data.FaceTexture, floats, ints));
            this.shakeBodyAnimRefValue = 0.8f;
            this.greetingAnimInterval = 5f;
            uvs = new Vector2[4];
            Pet_03_Data.BlinkFaceUvs.CopyTo(uvs, 0);
            floats = new float[1];
            ints = new int[1];
            list.Add(new BaseCharacterFace(3, 2, 1.1f, uvs, Pet_03_Data.FaceTexture, floats, ints));
            uvs = new Vector2[4];
            Pet_03_Data.AttackFaceUvs.CopyTo(uvs, 0);
            floats = new float[1];
            ints = new int[1];
            list.Add(new BaseCharacterFace(4, 3, 0.3f, uvs, Pet_03_Data.FaceTexture, floats, ints));
            uvs = new Vector2[4];
            Pet_03_Data.SuperFaceUvs.CopyTo(uvs, 0);
            floats = new float[1];
            ints = new int[1];
            list.Add(new BaseCharacterFace(Pet_03_Data.SuperFaceId, 4, 4.5f, uvs, Pet_03_Data.FaceTexture, floats, ints));
            this.faceManager = new CharacterFaceManager(list, 1, sharedMesh);
            this.ChangeFace(1);
        }

        /// <summary>
        /// Adds this pet's four one-shot sounds after the base's own setup, keyed 11 to 14 to match
        /// the Audio constants. Loop is off, so each trigger plays once.
        /// </summary>
        protected override void __naa41ac85f24472e7b23a6429()
        {
            base.__naa41ac85f24472e7b23a6429();
            AudioSource audioSource = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("Audio/Sound/Pets/Pet_Fit"))).GetComponent<AudioSource>();
            audioSource.loop = false;
            this.ryo.Add(11, audioSource);
            AudioSource audioSource2 = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("Audio/Sound/NPC/NPC300SpearAttack"))).GetComponent<AudioSource>();
            audioSource2.loop = false;
            this.ryo.Add(12, audioSource2);
            AudioSource audioSource3 = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("Audio/Sound/Player/Weapons/WingmanFire"))).GetComponent<AudioSource>();
            audioSource3.loop = false;
            this.ryo.Add(13, audioSource3);
            AudioSource audioSource4 = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("Audio/Sound/NPCEffect/FlySwordNearAttack"))).GetComponent<AudioSource>();
            audioSource4.loop = false;
            this.ryo.Add(14, audioSource4);
        }

        public bool IsFaceRight()
        {
            // The model is made facing left: as made (unturned) it faces left, turned it faces right.
            return !this.__n1f18d650d205d71d934c3646();
        }

        /// <summary>
        /// Turns one skill's coefficients into the values the attacks read. Coefficient 0 is scaled
        /// by baseAttack and the rest are stored raw: with baseAttack 200 and coefficients 1.5 and
        /// 0.2 for p_gungnir, gungnirAttack becomes 300 and gungnirCriticalRate 0.2. The two blade
        /// elements differ only in that the ss form also sets bladeSummonAttack, unscaled.
        /// </summary>
        protected virtual void InitPetSkillCoroutine(int skillId)
        {
            PetMeta petMeta = this.GetPetMeta();
            string text = petMeta.GetSkillElement(skillId);

            if (text != null)
            {
                // Filled lazily on the first call and reused after; the switch cases below are the
                // numbers stored here.
                if (Pet_03.skillElementMap == null)
                {
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(4);
                    dictionary.Add("p_glow_ball", 0);
                    dictionary.Add("p_gungnir", 1);
                    dictionary.Add("p_infinite_blade_s", 2);
                    dictionary.Add("p_infinite_blade_ss", 3);
                    Pet_03.skillElementMap = dictionary;
                }
                int num;
                if (Pet_03.skillElementMap.TryGetValue(text, out num))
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
                    }
                }
            }
            // Reached only when the element is null or not in the map, since every matched case
            // returns first.
            throw new MoleExceptions.InvalidStateException();
        }

        /// <summary>
        /// Places the hand glow at +30 x, +20 y and +1 z from the front hand bone and parents it to
        /// the bone so it follows the arm. If the bone path is missing, nothing is created.
        /// </summary>
        public virtual void OnBorn()
        {
            Transform transform = this.petRoot.Find("BodyRoot/UpBody/FrontArm/FrontHand/FrontHand_J");

            if (transform)
            {
                Vector3 position = transform.position;
                position.y += 20f;
                position.x += 30f;
                position.z += 1f;
                this.handParticle = MonoBasicLevel.levelManager.GetFxHandler().CreateBaseShurikenParticle(4, position);
                this.handParticle.GetColorEffect().particleSystem.startColor = Pet_03.ParticleColor;
                this.handParticle.GetColorEffect().parent = transform;
            }
        }

        public override void __n7a4f21b2c6b9c69afb76b227()
        {
            base.__n7a4f21b2c6b9c69afb76b227();
        }

        /// <summary>
        /// Reads layer 0 on each call and sets contorlingFSM from the playing state: Born 1, Fly
        /// 21, Attack1 101, Attack2 102, Super 201; any other state leaves it unchanged. For the
        /// two attacks, finding UpdatedFSM already at that code resets currFSMAttackIndex to 0.
        /// </summary>
        protected virtual void AI_UpdateAnim()
        {
            AnimatorStateInfo animatorStateInfo = this.animator.GetCurrentAnimatorStateInfo(0);
            if (animatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_03Born"))
            {
                this.contorlingFSM = 1;
            }
            else if (animatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_03Fly"))
            {
                this.contorlingFSM = 21;
            }
            else if (animatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_03Attack1"))
            {
                if (this.UpdatedFSM == 101)
                {
                    this.currFSMAttackIndex = 0;
                }
                this.contorlingFSM = 101;
            }
            else if (animatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_03Attack2"))
            {
                if (this.UpdatedFSM == 102)
                {
                    this.currFSMAttackIndex = 0;
                }
                this.contorlingFSM = 102;
            }
            else if (animatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_03Super"))
            {
                if (this.UpdatedFSM == 201)
                {
                    // Positions the pet and starts the super effects, once, when the updated FSM
                    // reaches 201 while the super animation is playing: the ask is taken up.
                    this.rzv();
                    this.BeforeSuperAttack();
                    this.faceInterval = this.GetFaceInterval();
                }
                this.contorlingFSM = 201;
            }
        }

        protected override void __n44602a999abbebedf7de0ae1()
        {
            // When currFSMAttackIndex points at a ryv entry whose hoa is set, rxq takes the value
            // of __n3c5f62aba990d251fa6309ec() and collision is no longer ignored; index 0 skips
            // this check.
            if (this.currFSMAttackIndex != 0 && this.ryv[this.currFSMAttackIndex].hoa)
            {
                this.rxq = this.__n3c5f62aba990d251fa6309ec();
                this.needIgnoreCollision = false;
                return;
            }
            // Otherwise the recorded choice is restored, and the distance between rxh's position
            // and the pet's selects the case.
            this.needIgnoreCollision = this.recordNeedIgnoreCollision;
            float distOfOwner = Vector3.Distance(this.rxh.__nbd4fc42a21f1f860a1030e6e(), this.__nbd4fc42a21f1f860a1030e6e());
            // Beyond the first threshold the pet calls __n3c71c1a61228bd976f7a3e0f and sets rxp to
            // its own position, skipping the tiers below.
            if (distOfOwner > this.__n0b4c14f59eb1ee3364b19cd8())
            {
                this.__n3c71c1a61228bd976f7a3e0f();
                this.rxp = this.__nbd4fc42a21f1f860a1030e6e();
                this.rxq = this.__nfb8da7eb5b1b399e7321179d();
                return;
            }
            // Tiers are tested in order: past __n29fc79494a0048a5dce25209() rxr comes from
            // __n3c5f62aba990d251fa6309ec(), past __n30fc442b746fbdd8910df9c3() it comes from
            // __nfb8da7eb5b1b399e7321179d(), else it is the fixed 10; rxq then copies rxr.
            if (distOfOwner > this.__n29fc79494a0048a5dce25209())
            {
                this.rxr = this.__n3c5f62aba990d251fa6309ec();
            }
            else if (distOfOwner > this.__n30fc442b746fbdd8910df9c3())
            {
                this.rxr = this.__nfb8da7eb5b1b399e7321179d();
            }
            else
            {
                this.rxr = 10f;
            }
            this.rxq = this.rxr;
        }


        /// <summary>
        /// With an empty body and no base call, the base's version of this step does not run for
        /// this pet.
        /// </summary>
        protected override void __nf700d2c90e33a34b079f7004()
        {
        }

        /// <summary>
        /// Runs __n49958ca2e72a5dc877c0fa9f, then this class's distance logic, then
        /// __n6273ce2923ece709dc889c21, so the last step runs after rxq has been updated.
        /// </summary>
        protected override void __n27e585329a694b76ebd58676()
        {
            this.__n49958ca2e72a5dc877c0fa9f();
            this.__n44602a999abbebedf7de0ae1();
            this.__n6273ce2923ece709dc889c21();
        }

        protected override void __na8e774a529ecac8cd402f402()
        {
            this.__n49958ca2e72a5dc877c0fa9f();
        }

        protected override void __n83cc0c779806c41457a9e876()
        {
            this.__n49958ca2e72a5dc877c0fa9f();
        }

        /// <summary>
        /// Like __n27e585329a694b76ebd58676 but without the distance logic, so rxq and rxr keep
        /// their previous values.
        /// </summary>
        protected override void __n9385514d971afeefb74d9e1a()
        {
            this.__n49958ca2e72a5dc877c0fa9f();
            this.__n6273ce2923ece709dc889c21();
        }

        /// <summary>
        /// After __n6273ce2923ece709dc889c21, removes the particles the hand glow has already
        /// emitted; Clear does not stop further emission.
        /// </summary>
        protected override void __n2e02f7288d8ba05c1d03e7f5()
        {
            this.__n6273ce2923ece709dc889c21();
            this.handParticle.GetColorEffect().particleSystem.Clear();
        }

        protected override void __n47f844a39ac23142445523cb()
        {
            this.handParticle.GetColorEffect().particleSystem.Clear();
        }

        /// <summary>
        /// Places the pet 130 units from rxh on the side rxh faces away from and turns it the way
        /// rxh faces: rxh at x 1000 facing right puts the pet at x 870 with SetFaceDir(-1). It then
        /// shows the super face, calls rzl(1, 0f), sets the red eyes 15 to the side, 143 up and -10
        /// in z from the pet and plays them. Last, it starts the cut-in on the level's mActivity
        /// when petCutInData is set.
        /// </summary>
        protected virtual void BeforeSuperAttack()
        {
            this.rxp = this.rxh.__nbd4fc42a21f1f860a1030e6e();
            this.rxp.x += this.rxh.IsFaceRight() ? -130 : 130;
            this.petRoot.position = this.rxp;
            this.SetFaceDir((!this.rxh.IsFaceRight()) ? 1f : -1f);
            this.ChangeFace(Pet_03_Data.SuperFaceId);
            this.rzl(1, 0f);
            if (this.redEyesObj != null)
            {
                Vector3 localPosition = new Vector3((float)((!this.IsFaceRight()) ? 15 : -15), 143f, -10f);
                this.redEyesObj.transform.position = this.__nbd4fc42a21f1f860a1030e6e() + localPosition;
                this.redEyesObj.particleSystem.Play();
            }
            if (this.petCutInData != null)
            {
                MonoBasicLevel.levelManager.mActivity.StartCoroutine(MonoBasicLevel.levelManager.arnn().ahfo(this, this.petCutInData));
            }
        }

        /// <summary>
        /// Moves the rxp target 500 along x from its previous value, opposite the facing, then
        /// fires a glow ball from 15 ahead of the pet with glowBallAttack and the shared tint; rzl
        /// gets 13, the WingmanFire key. Facing right at x 800 with rxp.x 800, rxp.x becomes 300
        /// and the missile starts at x 815. The hand glow is cleared and face 4 is shown.
        /// </summary>
        public void event_Super_FireShuriken()
        {
            float num = (!this.IsFaceRight()) ? -1 : 1;
            float num2 = -500f * num;
            this.rxp.x = this.rxp.x + num2;
            this.rzl(13, 0f);
            BaseAutomissle baseAutomissle = MonoBasicLevel.levelManager.DynamicObjectManager().agvv(this.__nbd4fc42a21f1f860a1030e6e().x + 15f * num, this.__nbd4fc42a21f1f860a1030e6e().z, this.rxk, !this.IsFaceRight(), this.glowBallAttack.value, this, 0, Pet_03.ParticleColor);
            this.handParticle.GetColorEffect().particleSystem.Clear();
            this.ChangeFace(4);
        }

        /// <summary>
        /// Starts the blade sequence on the level's mActivity rather than on the pet, so the
        /// coroutine runs under that behaviour.
        /// </summary>
        public void event_Super_Pet03Audio()
        {
            MonoBasicLevel.levelManager.mActivity.StartCoroutine(this.PlayInternalSubFSMCutIn());
        }

        /// <summary>
        /// Spear strike. Puts the matrix effect 140 behind the pet, passes 11 (the Fit key) to rzl,
        /// and makes a ranged attack 220 ahead using gungnirAttack and the data's explosive
        /// coefficient. rxq becomes 40 and rxp moves 100 behind the pet: facing right at x 500, the
        /// effect is at 360, the attack at 720 and rxp.x at 400.
        /// </summary>
        public void event_shuriken2()
        {
            this.EffectAssembleCenter(this.__nbd4fc42a21f1f860a1030e6e());
            this.rzl(11, 0f);
            float num = (!this.IsFaceRight()) ? -1 : 1;
            Vector3 position = this.__nbd4fc42a21f1f860a1030e6e();
            position.x += num * 220f;
            this.rxq = 40f;
            float num2 = -100f * num;
            this.rxp = this.__nbd4fc42a21f1f860a1030e6e();
            this.rxp.x += num2;
            List<int> list = new List<int>();
            list.Add(1);
            // One crit roll feeds both the damage rate and the attack level, so the two always
            // agree.
            bool getCritical = this.__n218dce40be32f613cff79013(this.gungnirCriticalRate.value);
            float attackRate = this.__n37bb3b15f28a17babc239305(this.gungnirAttack.value, getCritical);
            bool faceRight = this.IsFaceRight();
            bool isExplosive = true;
            float explosiveCoefficient = this.gungnirExplosiveCoefficient.value;
            float explosiveCollidingInterval = 0f;
            AttackData.AttackFeature attackFeature = AttackData.AttackFeature.AF_PhysicalAttack;
            AttackData.AttackType attackType = AttackData.AttackType.ST_SuperAttack;
            AttackData.AttackSource attackSource = AttackData.AttackSource.RS_Monster;
            AttackData.AttackRange attackRange = AttackData.AttackRange.RT_Single;
            AttackData.AttackMode attackMode = AttackData.AttackMode.AM_Normal;
            AttackData.AttackLevel attackSoundInterval = this.rzj(getCritical);
            AttackData attackData = DataLogicV2.ToOptimize_AttackData(new AttackData(this, attackRate, faceRight, isExplosive, explosiveCoefficient, explosiveCollidingInterval, attackFeature, attackType, attackSource, attackRange, attackMode, attackSoundInterval));
            // The lambda calls the one-argument overload of event_shuriken2 with the position the
            // attack reports, not this method, so there is no recursion.
            BasePetAttack basePetAttack = MonoBasicLevel.levelManager.DynamicObjectManager().agvv(position, this, new AttackShape_Range(this.gungnirRange.value, 1f, 1f), list, attackData, 0.9f, 0.9f, 0.95f, 0.9f, delegate (Vector3 pos)
            {
                this.event_shuriken2(pos);
            }, null);
        }

        /// <summary>
        /// End of the spear strike: rxq rises to 300, rxp is reset to 100 behind the pet's current
        /// position, rzl gets 12 (the SpearAttack key) and a particle is made at endPos.
        /// </summary>
        public void event_shuriken2(Vector3 endPos)
        {
            float num = (!this.IsFaceRight()) ? -1f : 1f;
            this.rxq = 300f;
            float num2 = -100f * num;
            this.rxp = this.__nbd4fc42a21f1f860a1030e6e();
            this.rxp.x += num2;
            this.rzl(12, 0f);
            MonoBasicLevel.levelManager.GetFxHandler().CreateBaseShurikenParticle(37, endPos, null);
        }

        /// <summary>
        /// pos is a Vector3 struct, so moving it 140 opposite the facing changes only the local
        /// copy, never the caller's vector.
        /// </summary>
        public void EffectAssembleCenter(Vector3 pos)
        {
            float left = pos.x;
            left += ((!this.IsFaceRight()) ? 140 : -140);
            pos.x = left;
            MonoBasicLevel.levelManager.arnt().zk(MATRIX_PARTICLE, pos);
        }

        /// <summary>
        /// Blade sequence in unpaused time: each wait subtracts deltaTime only while the level is
        /// not paused, so a pause stretches it. It darkens the scene, waits 1 s, shows the support
        /// blade, waits 1 s, spawns the blades, waits 1.5 s, removes them, waits 0.8 s and restores
        /// the colors. With bladeCount 20 it takes at least 1 + 1 + 20 × 0.1 + 1.5 + 0.8 = 6.3 s.
        /// </summary>
        public IEnumerator PlayInternalSubFSMCutIn()
        {
            MonoBasicLevel.levelManager.arnh().ajm(Color.black);
            // The grey tint is pushed at PRIORITY_USESKILL; the end of the coroutine resets the
            // slider and removes that priority, so the two steps stay paired.
            MonoBasicLevel.levelManager.arob().GetColorSlider().ResetParameters(new Color(0.1f, 0.1f, 0.1f, 0.2f), 0.4f, ColorSliderTo.PRIORITY_USESKILL);
            float timer = 1f;
            while (timer > 0f)
            {
                if (!MonoBasicLevel.levelManager.IsPaused())
                {
                    timer -= Time.deltaTime;
                }
                yield return null;
            }
            string name = "Pet/Skills/InfiniteBlade/InfiniteBlade_Support";
            GameObject supportBladeObj = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource(name)) as GameObject;
            supportBladeObj.transform.parent = MonoBasicLevel.levelManager.arnh().apby();
            // Centred at half the game frame height under the apby() transform, 1900 deep in z.
            supportBladeObj.transform.localPosition = new Vector3(0f, (float)(GlobalVars.GetGameFrameHeight() / 2), 1900f);
            timer = 1f;
            while (timer > 0f)
            {
                if (!MonoBasicLevel.levelManager.IsPaused())
                {
                    timer -= Time.deltaTime;
                }
                yield return null;
            }
            // bladeCount is truncated: 4.9 gives 4 blades, and 0 or less gives none.
            int bladeTotal = (int)this.bladeCount.value;
            int bladeIndex = 0;
            float bladeInterval = 0.1f;
            timer = bladeInterval;
            List<PetInfiniteBlade> infiniteBladeList = new List<PetInfiniteBlade>();
            float magicItemChance = 0.1f;
            // One roll per cast: a 10% chance that exactly one blade, picked by the integer
            // Random.Range with an exclusive upper bound, is a magic-item spear; otherwise the id
            // stays -1 and matches no index.
            bool hasMagicItemSpear = UnityEngine.Random.value < magicItemChance;
            int magicItemSpearId = (!hasMagicItemSpear) ? -1 : UnityEngine.Random.Range(0, bladeTotal);
            while (bladeIndex < bladeTotal)
            {
                if (!MonoBasicLevel.levelManager.IsPaused())
                {
                    timer -= Time.deltaTime;
                }
                // The timer must fall below 0, and at most one blade is made per frame; at 60
                // frames a second each blade takes six or seven frames, about 0.1 to 0.117 s.
                if (timer < 0f)
                {
                    bool isMagicItemSpear = hasMagicItemSpear && bladeIndex == magicItemSpearId;
                    PetInfiniteBlade infiniteBlade = this.SuperInfiniteBladeAttack(isMagicItemSpear);
                    infiniteBladeList.Add(infiniteBlade);
                    timer = bladeInterval;
                    bladeIndex++;
                }
                yield return null;
            }
            timer = 1.5f;
            while (timer > 0f)
            {
                if (!MonoBasicLevel.levelManager.IsPaused())
                {
                    timer -= Time.deltaTime;
                }
                yield return null;
            }
            int i = 0;
            while (i < infiniteBladeList.Count)
            {
                // Every blade made in this cast is destroyed here together, just before rzl gets
                // 14, the FlySwordNearAttack key.
                infiniteBladeList[i].Destroy();
                i++;
            }
            this.rzl(14, 0.4f);
            timer = 0.8f;
            while (timer > 0f)
            {
                if (!MonoBasicLevel.levelManager.IsPaused())
                {
                    timer -= Time.deltaTime;
                }
                yield return null;
            }
            // Cleanup mirrors the opening: support blade gone, slider back to its original color
            // over 0.5 with the priority removed, background back to SceneData.BG_COLOR.
            UnityEngine.Object.Destroy(supportBladeObj);
            MonoBasicLevel.levelManager.arob().GetColorSlider().ResetParameters(MonoBasicLevel.levelManager.arob().GetOrgColor(), 0.5f, ColorSliderTo.PRIORITY_USESKILL);
            MonoBasicLevel.levelManager.arob().GetColorSlider().RemovePriority();
            MonoBasicLevel.levelManager.arnh().ajm(SceneData.BG_COLOR);
            yield break;
        }

        /// <summary>
        /// Places one blade at a random x across the level and at the midpoint of its z span, both
        /// cut to int: with z limits 100 and 300 the blade sits at z 200. Its attack is bladeAttack
        /// with no crit roll, and the summon attack is passed only when HasSummonSkill holds, else
        /// 0.
        /// </summary>
        private PetInfiniteBlade SuperInfiniteBladeAttack(bool isMagicItemSpear)
        {
            float num = UnityEngine.Random.Range(MonoBasicLevel.levelManager.GetLevelMinX(), MonoBasicLevel.levelManager.GetLevelMaxX());
            float num2 = (MonoBasicLevel.levelManager.GetLevelMinZ() + MonoBasicLevel.levelManager.GetLevelMaxZ()) / 2;
            DynamicObjectManager dynamicObjectManager = MonoBasicLevel.levelManager.DynamicObjectManager();
            Pet_03 runnerPet = this;
            int x = (int)num;
            int z = (int)num2;
            float atk = this.bladeAttack.value;
            float sightRange = this.bladeSightRange.value;
            bool isMagicItem = isMagicItemSpear;
            float summonAttack;
            if (this.HasSummonSkill())
            {
                summonAttack = this.bladeSummonAttack.value;
            }
            else
            {
                summonAttack = 0f;
            }
            return dynamicObjectManager.CreateInfiniteBladeData(runnerPet, x, z, atk, sightRange, isMagicItem, summonAttack);
        }

        /// <summary>
        /// Turns off new emission from the hand glow after the base's stun handling; the null test
        /// covers a pet whose hand bone was not found. The recover override below turns it back on.
        /// </summary>
        public override void __clearBehaviorAfterStuned()
        {
            base.__clearBehaviorAfterStuned();
            if (handParticle != null)
            {
                handParticle.GetColorEffect().particleSystem.enableEmission = false;
            }
        }

        public override void __recoverBehaviorAfterStuned()
        {
            base.__recoverBehaviorAfterStuned();
            if (handParticle != null)
            {
                handParticle.GetColorEffect().particleSystem.enableEmission = true;
            }
        }
    }
}
