/*
 * Defines a flying thunder pet. The constructor loads tuning values, creates three particle
 * effects that are reused on every cast, and wires up faces and audio through base-class hooks.
 * Growth levels fill the skill damage fields from pet meta data, scaled by current attack. The
 * animator sync method maps the current state to IDs and runs the super setup. The public skill
 * methods either spawn a single strike, place a thunder area in front of the pet, or start a storm
 * coroutine that darkens the scene for four unpaused seconds and then schedules 76 hits; both
 * strike paths go through CreateChargedBoomArea.
 */
namespace QuavaVan
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class Pet_05 : BasePet
    {
        /// <summary>
        /// Same number as the key the thunder-cloud AudioSource is stored under in ryo and the
        /// first argument the storm coroutine passes to rzl, though those calls write the literal
        /// 11.
        /// </summary>
        public const int AUDIO_ID_THUNDER_CLOUD = 11;
        /// <summary>Placeholder value: the range of the ground shake as the storm breaks (no data gives it; the pets' small shakes use 2).</summary>
        private const float STORM_GROUND_SHAKE_RANGE = 2f;
        /// <summary>
        /// The three effect objects are instantiated once per pet in the constructor, then moved
        /// and replayed on each cast rather than spawned per use.
        /// </summary>
        protected GameObject _upShadow;
        protected GameObject _blowShadow;
        protected GameObject _upShadowFx;
        /// <summary>
        /// One lookup table per class, shared by all Pet_05 instances and built lazily on the first
        /// growth call; Pet_06 keeps its own private copy.
        /// </summary>
        private static Dictionary<string, int> _s_upgradeActionToIndex;
        /// <summary>
        /// C# runs these field initializers before any constructor body, so the SafeFloats already
        /// exist when the base constructor and InitPetData run; the growth-driven ones stay 0 until
        /// their rule is applied.
        /// </summary>
        protected SafeFloat _chargedThunderDamage = new SafeFloat(0f);
        protected SafeFloat _chargedThunderCritRate = new SafeFloat(0f);
        protected SafeFloat _normalBoomDamage = new SafeFloat(0f);
        protected SafeFloat _normalBoomDamageV2 = new SafeFloat(0f);
        protected SafeFloat _chargedBigBoomDamage = new SafeFloat(0f);
        protected SafeFloat _chargedBigBoomThunderInterval = new SafeFloat(0f);
        protected SafeFloat _chargedBigBoomThunderCount = new SafeFloat(0f);
        protected SafeFloat _normalBoomFxSpeedV2 = new SafeFloat(0f);
        protected SafeFloat _stormDamage = new SafeFloat(0f);
        protected SafeFloat _stormWidth = new SafeFloat(0f);
        protected SafeFloat _stormSpeed = new SafeFloat(0f);

        public Pet_05(GameObject part, int teamPetPosition, int level, int levelBreak, int curLifePercent, BasicPlayer owner) : base(part, teamPetPosition, level, levelBreak, curLifePercent, owner)
        {
            // InitPetData is virtual, so a subclass override such as Pet_06's runs here in place
            // of this one, before the subclass's own constructor body.
            this.InitPetData(part, teamPetPosition, level, levelBreak, curLifePercent, owner);
            base.ryd = base.ryb = true;
            base.ryc = true;
            // Each effect prefab is cloned and its particles moved to the same layer; all three
            // share one layer value.
            this._upShadow = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("Pet/Skills/Storm/StormReady")) as GameObject;
            ShurikenParticleManager.SetParticleLayer(this._upShadow.transform, 0xc1c);
            this._blowShadow = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("Pet/Skills/Elect/ElectBlow")) as GameObject;
            ShurikenParticleManager.SetParticleLayer(this._blowShadow.transform, 0xc1c);
            this._upShadowFx = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("Pet/Skills/Elect/ElectUp")) as GameObject;
            ShurikenParticleManager.SetParticleLayer(this._upShadowFx.transform, 0xc1c);
            base.rzc = new Action(this.rzr);
        }

        protected virtual void InitPetData(GameObject part, int teamPetPosition, int level, int levelBreak, int curLifePercent, BasicPlayer owner)
        {
            base._roundAttackDelay = Pet_05_Data.ROUND_ATTACK_DELAY;
            base._standRunStVelocity = Pet_05_Data.STAND_RUN_ST_VELOCITY;
            base._standRunStDist = Pet_05_Data.STAND_RUN_ST_DIST;
            base._moveMaxSpeed = Pet_05_Data.MOVE_MAX_SPEED;
            base._moveMinSpeed = Pet_05_Data.MOVE_MIN_SPEED;
            base._moveAcceleration = Pet_05_Data.MOVE_ACCELERATION;
            base._moveDeceleration = Pet_05_Data.MOVE_DECELERATION;
            base._lowSmoothTime = Pet_05_Data.LOW_SMOOTH_TIME;
            base._highSmoothTime = Pet_05_Data.HIGH_SMOOTH_TIME;
            base._flyDragAcceleration = Pet_05_Data.FLY_DRAG_ACCELERATION;
            base._attackAccuracy = Pet_05_Data.ATTACK_ACCURACY;
            // Only the numeric values are copied into this pet's own SafeFloat objects; the
            // Pet_05_Data instances are not stored.
            this._normalBoomDamage.value = Pet_05_Data.NormalBoomDamage.value;
            this._normalBoomDamageV2.value = Pet_05_Data.NormalBoomDamageV2.value;
            this._normalBoomFxSpeedV2.value = Pet_05_Data.NormalBoomFxSpeedV2.value;
            base._growthAttrOffset = new Vector3(-30f, 180f, -10f);
            base._cutInMeta = CutInData.GetCutInInfo(2);
            // The model must carry a MonoPet05Scripts component, since GetComponent yields null
            // otherwise and InitState would then fail.
            base._modelTransform.GetComponent<MonoPet05Scripts>().InitState(this);
        }

        /// <summary>
        /// Applies one growth level: the level's rule string picks which skill fields to set, and
        /// damage fields are snapshots of _curAttack at call time. Example: _curAttack 200 with
        /// attribute value 1.5 gives a damage of 300.
        /// </summary>
        protected override void __n7306c1520838bd3b312946c6(int growthLevel)
        {
            PetMeta meta = this.GetPetMeta();
            string str = meta.GetGrowthAttrRule(growthLevel);
            // A level with no rule is treated as a broken state and throws rather than being
            // skipped.
            if (str == null)
            {
                throw new MoleExceptions.InvalidStateException();
            }
            if (_s_upgradeActionToIndex == null)
            {
                Dictionary<string, int> dictionary = new Dictionary<string, int>(4);
                dictionary.Add("p_thunder", 0);
                dictionary.Add("p_light_ball", 1);
                dictionary.Add("p_storm_s", 2);
                dictionary.Add("p_storm_ss", 3);
                _s_upgradeActionToIndex = dictionary;
            }
            int num2;
            // A rule string not in the table skips the switch and reaches the throw at the end, so
            // each valid rule must return from its case.
            if (_s_upgradeActionToIndex.TryGetValue(str, out num2))
            {
                switch (num2)
                {
                    case 0:
                    {
                        this._chargedThunderDamage.value = base._curAttack.value * meta.GetGrowthAttrValue(growthLevel, 0);
                        this._chargedThunderCritRate.value = meta.GetGrowthAttrValue(growthLevel, 1);
                        return;
                    }
                    case 1:
                    {
                        this._chargedBigBoomDamage.value = base._curAttack.value * meta.GetGrowthAttrValue(growthLevel, 0);
                        // Attribute index 1 is the thunder interval; it is later passed to
                        // appearThunderArea by CalcSuperThunderArea.
                        this._chargedBigBoomThunderInterval.value = meta.GetGrowthAttrValue(growthLevel, 1);
                        this._chargedBigBoomThunderCount.value = meta.GetGrowthAttrValue(growthLevel, 2);
                        return;
                    }
                    // The small storm rule sets only damage, so width and speed keep whatever an
                    // earlier p_storm_ss level wrote, or 0 if none did.
                    case 2:
                    {
                        this._stormDamage.value = base._curAttack.value * meta.GetGrowthAttrValue(growthLevel, 0);
                        return;
                    }
                    case 3:
                    {
                        this._stormDamage.value = base._curAttack.value * meta.GetGrowthAttrValue(growthLevel, 0);
                        this._stormWidth.value = meta.GetGrowthAttrValue(growthLevel, 1);
                        this._stormSpeed.value = meta.GetGrowthAttrValue(growthLevel, 2);
                        return;
                    }
                }
            }
            throw new MoleExceptions.InvalidStateException();
        }

        protected override void __naa41ac85f24472e7b23a6429()
        {
            base.__naa41ac85f24472e7b23a6429();
            // The base audio setup runs first; this adds a non-looping thunder-cloud sound on top
            // of it.
            GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("Audio/Sound/Pets/Pet_ThunderCloud2")) as GameObject;
            AudioSource item = gameObject.GetComponent<AudioSource>();
            item.loop = false;
            base.ryo.Add(11, item);
        }

        protected override void __n9b0d9ea2b13953454052944b()
        {
            // The shared mesh is cloned and the copy put back on the skinned renderer, so the face
            // manager is handed a mesh owned by this pet alone.
            Mesh b = (base._modelTransform.Find("Pet_Skin").renderer as SkinnedMeshRenderer).sharedMesh;
            Mesh mesh2 = UnityEngine.Object.Instantiate(b) as Mesh;
            (base._modelTransform.Find("Pet_Skin").renderer as SkinnedMeshRenderer).sharedMesh = mesh2;
            // Every face gets freshly allocated UV, time and clip arrays, so no two faces share a
            // buffer. Single-frame faces use 4 UVs with one time of 0 and one clip of 0.
            List<BaseCharacterFace> faces = new List<BaseCharacterFace>();
            Vector2[] faceUvs = new Vector2[4];
            Pet_05_Data.FaceUVs_Idle.CopyTo(faceUvs, 0);
            float[] faceTime = new float[1];
            int[] faceClip = new int[1];
            faces.Add(new BaseCharacterFace(1, 0, 0.1f, faceUvs, Pet_05_Data.s_faceSheet, faceTime, faceClip));
            faceUvs = new Vector2[4];
            Pet_05_Data.FaceUVs_CloseEyes.CopyTo(faceUvs, 0);
            faceTime = new float[1];
            faceClip = new int[1];
            faces.Add(new BaseCharacterFace(2, 1, 0.125f, faceUvs, Pet_05_Data.s_faceSheet, faceTime, faceClip));
            base.rxa = 0.8f;
            base.rxb = 5f;
            faceUvs = new Vector2[4];
            Pet_05_Data.FaceUVs_Alert.CopyTo(faceUvs, 0);
            faceTime = new float[1];
            faceClip = new int[1];
            faces.Add(new BaseCharacterFace(3, 2, 1.1f, faceUvs, Pet_05_Data.s_faceSheet, faceTime, faceClip));
            faceUvs = new Vector2[4];
            Pet_05_Data.FaceUVs_Alert.CopyTo(faceUvs, 0);
            faceTime = new float[1];
            faceClip = new int[1];
            faces.Add(new BaseCharacterFace(4, 3, 0.3f, faceUvs, Pet_05_Data.s_faceSheet, faceTime, faceClip));
            // The cheer face has two frames in one array: happy UVs at indices 0 to 3 and cheer
            // UVs at 4 to 7, paired with times 0 and 0.6 and clips 0 and 1.
            faceUvs = new Vector2[8];
            Pet_05_Data.FaceUVs_Happy.CopyTo(faceUvs, 0);
            Pet_05_Data.FaceUVs_Cheer.CopyTo(faceUvs, 4);
            faceTime = new float[] { 0f, 0.6f };
            faceClip = new int[] { 0, 1 };
            faces.Add(new BaseCharacterFace(Pet_05_Data.FACE_CHEER_ACTION, 3, 1.45f, faceUvs, Pet_05_Data.s_faceSheet, faceTime, faceClip));
            faceUvs = new Vector2[4];
            Pet_05_Data.FaceUVs_Happy.CopyTo(faceUvs, 0);
            faceTime = new float[1];
            faceClip = new int[1];
            faces.Add(new BaseCharacterFace(Pet_05_Data.FACE_FAN_ACTION, 4, 1.5f, faceUvs, Pet_05_Data.s_faceSheet, faceTime, faceClip));
            // The manager starts on face id 1, the idle face built first, and SetFaceState(1)
            // applies it right away.
            base.rwz = new CharacterFaceManager(faces, 1, mesh2);
            this.SetFaceState(1);
        }

        /// <summary>
        /// An empty override: nothing runs for this hook, since the base version is not called.
        /// </summary>
        public override void __n30f3eb204192f8496e6b3b83()
        {
        }

        public override void __n453c5964ad7110b8e05e51d3()
        {
            this.__nf67213595624d183689a4109();
        }

        public virtual bool IsFacingLeft()
        {
            // A scale.x of 0 also counts as facing left. Example: scale.x of -1 gives true, and 1
            // gives false.
            return !(base._modelTransform.localScale.x > 0f);
        }

        /// <summary>
        /// Maps the animator's current base-layer state to _curAnimatorHashID on each call. States
        /// not listed leave the ID unchanged but still zero layer 1.
        /// </summary>
        protected override void __nca6c6588fa01171b20074034()
        {
            AnimatorStateInfo currentAnimatorStateInfo = base._animator.GetCurrentAnimatorStateInfo(0);
            bool flag = false;
            if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_05Born"))
            {
                base._curAnimatorHashID = 1;
            }
            else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_05Fly"))
            {
                base._curAnimatorHashID = 0x15;
                flag = true;
            }
            else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_05Attack1"))
            {
                // When _curAnimatorHashName already equals this state's ID, the tick counter is
                // reset before the ID is stored.
                if (base._curAnimatorHashName == 0x65)
                {
                    base._tickCounter = 0;
                }
                base._curAnimatorHashID = 0x65;
            }
            else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_05Attack2"))
            {
                // For the second attack, the cheer face is also shown when the tick counter is
                // reset.
                if (base._curAnimatorHashName == 0x66)
                {
                    this.SetFaceState(Pet_05_Data.FACE_CHEER_ACTION);
                    base._tickCounter = 0;
                }
                base._curAnimatorHashID = 0x66;
            }
            else if ((((currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_05Super")) || (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_05Super2"))) || ((currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_05Super3")) || (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_05Super4")))) || (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_05Super5")))
            {
                // All five super states share ID 0xC9; on the matching hash name the pet
                // repositions for the super and picks its super target.
                if (base._curAnimatorHashName == 0xC9)
                {
                    this.__n67399f7b7b578ddfb367d6e7();
                    base._curWaitAttackTarget = this.GetSuperAttackTarget();
                }
                base._curAnimatorHashID = 0xC9;
            }
            // Layer 1 is weighted in only while the fly state plays and is zeroed in every other
            // state.
            if (flag)
            {
                base._animator.SetLayerWeight(1, 1f);
            }
            else
            {
                base._animator.SetLayerWeight(1, 0f);
            }
        }

        /// <summary>
        /// Picks the speed values rxq and rxr each update, either from the current action frame or
        /// from the pet's distance to rxh.
        /// </summary>
        protected override void __n44602a999abbebedf7de0ae1()
        {
            // A nonzero tick whose PetActionData has hoa set takes priority: rxq comes from
            // __n3c5f62aba990d251fa6309ec, ryd is cleared, and the distance logic is skipped.
            if (base._tickCounter != 0)
            {
                PetActionData meta = base.ryv[base._tickCounter];
                if (meta.hoa)
                {
                    base.rxq = this.__n3c5f62aba990d251fa6309ec();
                    base.ryd = false;
                    return;
                }
            }
            // ryd is restored from ryb here, undoing any clear made by the action-frame branch on
            // an earlier pass.
            base.ryd = base.ryb;
            float num = Vector3.Distance(base.rxh.GetPosition(), this.__nbd4fc42a21f1f860a1030e6e());
            // Beyond the first threshold, __n3c71c1a61228bd976f7a3e0f runs and rxp is reset to the
            // pet's own position; rxr is left untouched in that branch.
            if (num > this.__n0b4c14f59eb1ee3364b19cd8())
            {
                this.__n3c71c1a61228bd976f7a3e0f();
                this.rxp = this.__nbd4fc42a21f1f860a1030e6e();
                base.rxq = this.__nfb8da7eb5b1b399e7321179d();
            }
            else
            {
                if (num > this.__n29fc79494a0048a5dce25209())
                {
                    base.rxr = this.__n3c5f62aba990d251fa6309ec();
                }
                else if (num > this.__n30fc442b746fbdd8910df9c3())
                {
                    base.rxr = this.__nfb8da7eb5b1b399e7321179d();
                }
                else
                {
                    // Inside every threshold the speed falls to a fixed 40, and rxq copies rxr in
                    // all non-far cases.
                    base.rxr = 40f;
                }
                base.rxq = base.rxr;
            }
        }

        protected override void __nf700d2c90e33a34b079f7004()
        {
        }

        /// <summary>
        /// The update order is __n49958ca2e72a5dc877c0fa9f first, then the speed choice, then
        /// __n6273ce2923ece709dc889c21.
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

        protected override void __n47f844a39ac23142445523cb()
        {
            this.__n49958ca2e72a5dc877c0fa9f();
        }

        protected override void __n83cc0c779806c41457a9e876()
        {
        }

        protected override void __n2e02f7288d8ba05c1d03e7f5()
        {
        }

        protected override void __n9385514d971afeefb74d9e1a()
        {
        }

        /// <summary>
        /// Moves the pet beside rxh on the side rxh faces and mirrors it to match. Example: rxh at
        /// x 500 facing right puts the pet at x 630 with a flip value of 1.
        /// </summary>
        protected override void __n67399f7b7b578ddfb367d6e7()
        {
            this.rxp = base.rxh.GetPosition();
            int num = !base.rxh.IsFacingLeft() ? 130 : -130;
            this.rxp.x += num;
            base._modelTransform.position = this.rxp;
            float x;
            if (base.rxh.IsFacingLeft())
            {
                x = -1f;
            }
            else
            {
                x = 1f;
            }
            // The flip is -1 when rxh faces left and 1 otherwise, the same sign used for the 130
            // offset.
            base._modelTransform.aoqi(x);
            this.SetFaceState(Pet_05_Data.FACE_FAN_ACTION);
            this.rzl(1, 0f);
            this.rzv();
            // The cut-in coroutine runs on the level's coroutine handler and only when cut-in data
            // was found during init.
            if (base._cutInMeta != null)
            {
                Coroutine coroutine = MonoBasicLevel.levelManager.coroutineHandler.StartCoroutine(MonoBasicLevel.levelManager.arnn().ahfo((BasePet) this, base._cutInMeta));
            }
        }

        /// <summary>
        /// Spawns one charged strike at zero delay, either at rxk's position or at a random spot
        /// around the pet.
        /// </summary>
        public void CalcNormalPowderAreaTime()
        {
            Vector3 position = this.__nbd4fc42a21f1f860a1030e6e();
            if (this.__n0d8956e2d0bb1d75564b4539())
            {
                position = base.rxk.__nbd4fc42a21f1f860a1030e6e();
            }
            else
            {
                // The random direction is Vector3.right turned by a whole-degree yaw from 0 to 359
                // in the XZ plane. Example: 90 degrees gives (0,0,-1), and a distance of 300
                // offsets the target by (0,0,-300).
                Vector3 vector2 = (Vector3) (Quaternion.Euler(0f, (float) UnityEngine.Random.Range(0, 360), 0f) * Vector3.right);
                Vector3 vector3 = (Vector3) (vector2 * UnityEngine.Random.Range(200f, this.__n17564af7f02d007fde572f14()));
                position += vector3;
            }
            this.SetFaceState(4);
            this.CreateChargedBoomArea(position, 0f, true);
        }

        public void CalcSuperThunderArea()
        {
            // num is 1 when facing left and -1 otherwise, so the area is set 300 units along x in
            // that sign's direction.
            float num = !this.IsFacingLeft() ? -1 : 1;
            Vector3 position = this.__nbd4fc42a21f1f860a1030e6e();
            position.x += num * 300f;
            if (this._blowShadow != null)
            {
                Vector3 vector2 = this.__nbd4fc42a21f1f860a1030e6e();
                vector2.y += 140f;
                vector2.x += !this.IsFacingLeft() ? -30 : 30;
                this._blowShadow.transform.position = vector2;
                // The blow effect is raised 140 above the pet, shifted 30 in the same x sign, and
                // turned 90 degrees about Z in that sign before it plays.
                this._blowShadow.transform.RotateZ(!this.IsFacingLeft() ? -90 : 90);
                this._blowShadow.particleSystem.Play();
            }
            // The area position is truncated to whole x and z units; it uses the big-boom damage
            // and interval and the V2 effect speed.
            ThunderArea unit = MonoBasicLevel.levelManager.GetDynamicObjectManager().appearThunderArea((int) position.x, (int) position.z, this._chargedBigBoomDamage.value, this._chargedBigBoomThunderInterval.value, this._normalBoomFxSpeedV2.value, (IEntity) this);
        }

        /// <summary>
        /// Plays the two rising effects above the pet, one at 280 and one at 180 and 10 units
        /// nearer in z, then hands off to the storm coroutine.
        /// </summary>
        public void CalcSuperZoneAreaV2()
        {
            if (this._upShadow != null)
            {
                Vector3 vector = this.__nbd4fc42a21f1f860a1030e6e();
                vector.y += 280f;
                this._upShadow.transform.position = vector;
                this._upShadow.particleSystem.Play();
            }
            if (this._upShadowFx != null)
            {
                Vector3 vector2 = this.__nbd4fc42a21f1f860a1030e6e();
                vector2.y += 180f;
                vector2.z -= 10f;
                this._upShadowFx.transform.position = vector2;
                this._upShadowFx.particleSystem.Play();
            }
            Coroutine coroutine = MonoBasicLevel.levelManager.coroutineHandler.StartCoroutine(this.WaitThunderFormTime());
        }

        /// <summary>
        /// Builds one thunder hit. When centerPos is true it is a charged strike using the charged
        /// damage and crit rate; when false it is a storm hit using storm damage with a crit rate
        /// of 0.
        /// </summary>
        private void CreateChargedBoomArea(Vector3 pos, float delayTime, bool centerPos)
        {
            // Layer 1 is always targeted; storm hits add layer 4 when rzk() holds.
            List<int> layers = new List<int> {
                1
            };
            bool crit = false;
            float damage = 0f;
            if (centerPos)
            {
                crit = base.__n218dce40be32f613cff79013(this._chargedThunderCritRate.value);
                damage = this._chargedThunderDamage.value;
            }
            else
            {
                crit = base.__n218dce40be32f613cff79013(0f);
                damage = this._stormDamage.value;
                if (this.rzk())
                {
                    layers.Add(4);
                }
            }
            // The attack data is evaluated once here, so crit and damage are fixed before the hit
            // is scheduled; _normalBoomDamageV2 goes into the attack data.
            AttackData atk = DataLogicV2.Evaluate(new AttackData((IEntity) this, base.__n37bb3b15f28a17babc239305(damage, crit), this.IsFacingLeft(), true, this._normalBoomDamageV2.value, 0f, AttackData.AttackFeature.Default, AttackData.AttackType.Thunder, AttackData.AttackSource.Skill, AttackData.AttackRange.Close, AttackData.AttackMode.Normal, this.rzj(crit)));
            // Timings are offsets from delayTime: two at +0.1 and one at +0.2, with delayTime
            // itself last. Example: a delay of 2 gives 2.1, 2.1, 2.2 and 2. The Vector3 overload
            // of CreateNormalBoomAreaV2 is registered as the callback.
            BasePetAttack attackByTime = MonoBasicLevel.levelManager.GetDynamicObjectManager().agvv(pos, (BasePet) this, (AttackShapeData) new AttackShape_Range(this._normalBoomDamage.value, 1f, 1f), layers, atk, (delayTime + 0.1f), (delayTime + 0.1f), (delayTime + 0.2f), delayTime, new Action<Vector3>(this.CreateNormalBoomAreaV2), (Action<BaseExplosion>) null);
            // Speed and width are applied only to storm hits, and only under the same rzk()
            // condition that added layer 4.
            if (!centerPos && this.rzk())
            {
                attackByTime.SetSpeed(this._stormSpeed.value);
                attackByTime.SetWidth(this._stormWidth.value);
            }
        }

        /// <summary>
        /// Places one electric thunder effect at the given point, truncated to whole x and z units;
        /// it is the callback target given to each scheduled hit.
        /// </summary>
        public void CreateNormalBoomAreaV2(Vector3 pos)
        {
            PetElectThunder unit = MonoBasicLevel.levelManager.GetDynamicObjectManager().appearElecThunder((int) pos.x, (int) pos.z, (BasePet) this);
        }

        /// <summary>
        /// Runs the storm. The first wait counts 4 seconds of unpaused frame time, so pausing
        /// freezes the countdown. The hits are then scheduled with their own delays, and a second
        /// wait of 5.26 seconds outlasts the last batch at 5.25 before the scene colors are
        /// restored.
        /// </summary>
        public IEnumerator WaitThunderFormTime()
        {
            float counter = 0f;
            string prefab = "Pet/Skills/Storm/Storm";
            GameObject stormForm = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource(prefab)) as GameObject;
            // The storm cloud is parented to the camera transform, so it moves with the view while
            // it exists.
            stormForm.transform.parent = MonoBasicLevel.levelManager.GetCameraControler().apby();
            stormForm.transform.localPosition = new Vector3(0f, (float) (GlobalVars.GetDesignWidth() / 2), 1900f);
            this.rzl(11, 0f);
            MonoBasicLevel.levelManager.GetCameraControler().SetBGColor(Color.black);
            MonoBasicLevel.levelManager.arob().GetColorSlider().ResetParameters(new Color(0.1f, 0.1f, 0.1f, 0f), 0.4f, ColorSliderTo.PRIORITY_USESKILL);
            MonoBasicLevel.levelManager.GetCameraControler().Shake(4f, 2f);
            // The camera x is captured before the wait, so every hit is centered on where the view
            // was when the storm began, not where it is when the hits land.
            float lookAtX = MonoBasicLevel.levelManager.GetCameraControler().GetPosition().x;
            while (counter < 4f)
            {
                if (!MonoBasicLevel.levelManager.IsPaused())
                {
                    counter += Time.deltaTime;
                }
                yield return null;
            }
            UnityEngine.Object.Destroy(stormForm);
            MonoBasicLevel.levelManager.GetCameraControler().Shake(0.2f, 15f);
            MonoBasicLevel.levelManager.arob().GetColorSlider().ResetParameters(new Color(0.1f, 0.1f, 0.1f, 5f), 0.5f, ColorSliderTo.PRIORITY_USESKILL);
            MonoBasicLevel.levelManager.GetLevelController().Shake(0.5f, STORM_GROUND_SHAKE_RANGE);
            // Ten single hits at 0.2-second steps (0 to 1.8 s), then forty at 0.05-second steps
            // (2.0 to 3.95 s), then batches of 4, 6 and 16. That makes 76 hits in total.
            for (int i = 0; i < 10; i++)
            {
                this.CreateNormalBoomAreaV2(lookAtX, 1, i * 0.2f);
            }
            for (int j = 0; j < 40; j++)
            {
                this.CreateNormalBoomAreaV2(lookAtX, 1, 2f + (j * 0.05f));
            }
            this.CreateNormalBoomAreaV2(lookAtX, 4, 4.3f);
            this.CreateNormalBoomAreaV2(lookAtX, 6, 4.5f);
            this.CreateNormalBoomAreaV2(lookAtX, 0x10, 5.25f);
            counter = 0f;
            while (counter < 5.26f)
            {
                if (!MonoBasicLevel.levelManager.IsPaused())
                {
                    counter += Time.deltaTime;
                }
                yield return null;
            }
            // The original ambient color is faded back in before the skill priority is dropped,
            // and the background color is reset to the scene default.
            MonoBasicLevel.levelManager.arob().GetColorSlider().ResetParameters(MonoBasicLevel.levelManager.arob().GetOrgColor(), 0.5f, ColorSliderTo.PRIORITY_USESKILL);
            MonoBasicLevel.levelManager.arob().GetColorSlider().RemovePriority();
            MonoBasicLevel.levelManager.GetCameraControler().SetBGColor(SceneData.BG_COLOR);
        }

        /// <summary>
        /// Schedules bombNum storm hits at the same delay, each at a random x within 600 of basePos
        /// and a random depth within the level's area. Height is derived from depth. Example: depth
        /// 100 gives y = 100 * HEIGHT_SCALE.
        /// </summary>
        private void CreateNormalBoomAreaV2(float basePos, int bombNum, float delay)
        {
            for (int i = 0; i < bombNum; i++)
            {
                float num = UnityEngine.Random.Range(MonoBasicLevel.levelManager.GetMinArea(), MonoBasicLevel.levelManager.GetMaxArea());
                Vector3 pos = new Vector3(UnityEngine.Random.Range((float) (basePos - 600f), (float) (basePos + 600f)), num * LevelConstants.HEIGHT_SCALE, num);
                this.CreateChargedBoomArea(pos, delay, false);
            }
        }

        public override void __n58f7b0780592032e4d8602a3()
        {
            base.__n58f7b0780592032e4d8602a3();
        }

        public override void __n7a4f21b2c6b9c69afb76b227()
        {
            base.__n7a4f21b2c6b9c69afb76b227();
        }
    }
}
