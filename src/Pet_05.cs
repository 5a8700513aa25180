namespace QuavaVan
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Lightning companion that follows its owner, picks an attack range from its distance to the
    /// owner and casts thunder strikes, a thunder area and a screen-darkening storm. Upgrade values
    /// are filled in by CalcGrowthAttrDamage and stay zero until that runs.
    /// </summary>
    public class Pet_05 : BasePet
    {
        /// <summary>
        /// Key under which the thunder cloud sound is stored in _romUpActionToAudio.
        /// PlayGrowthAttrAudio adds it with the literal 11, so the two must stay equal.
        /// </summary>
        public const int AUDIO_ID_THUNDER_CLOUD = 11;
        protected GameObject _upShadow;
        protected GameObject _blowShadow;
        protected GameObject _upShadowFx;
        /// <summary>
        /// Shared by every instance and built on first use. Pet_06 declares its own field of the
        /// same name, so each class has its own map.
        /// </summary>
        private static Dictionary<string, int> _s_upgradeActionToIndex;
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

        /// <summary>
        /// InitPetData runs inside this constructor, after the base constructor, so an override
        /// sees the model already set up but none of the shadow effects created below.
        /// </summary>
        public Pet_05(GameObject part, int teamPetPosition, int level, int levelBreak, int curLifePercent, BasicPlayer owner) : base(part, teamPetPosition, level, levelBreak, curLifePercent, owner)
        {
            this.InitPetData(part, teamPetPosition, level, levelBreak, curLifePercent, owner);
            base._shouldTick = base._shouldTickConst = true;
            base._isRangedAttacker = true;
            // The three effect objects are made once here and reused by each cast, which only
            // moves and replays them. Layer 0xc1c is given to every effect this class creates.
            this._upShadow = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("Pet/Skills/Storm/StormReady")) as GameObject;
            ShurikenParticleManager.SetParticleLayer(this._upShadow.transform, 0xc1c);
            this._blowShadow = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("Pet/Skills/Elect/ElectBlow")) as GameObject;
            ShurikenParticleManager.SetParticleLayer(this._blowShadow.transform, 0xc1c);
            this._upShadowFx = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("Pet/Skills/Elect/ElectUp")) as GameObject;
            ShurikenParticleManager.SetParticleLayer(this._upShadowFx.transform, 0xc1c);
            // AttackPostUpdate is hooked up last, so nothing set up above depends on it.
            this.AttackPostUpdate = new Action(this.OnAttackPostUpdate);
        }

        /// <summary>
        /// Copies the per-pet tuning constants into the base fields. Pet_06 overrides it to read
        /// its own data table, and it must also call InitState on its own script component.
        /// </summary>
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
            // Only the base boom values are set here. The upgrade-driven values come from
            // CalcGrowthAttrDamage.
            this._normalBoomDamage.value = Pet_05_Data.NormalBoomDamage.value;
            this._normalBoomDamageV2.value = Pet_05_Data.NormalBoomDamageV2.value;
            this._normalBoomFxSpeedV2.value = Pet_05_Data.NormalBoomFxSpeedV2.value;
            base._growthAttrOffset = new Vector3(-30f, 180f, -10f);
            base._cutInMeta = CutInData.GetCutInMeta(2);
            base._modelTransform.GetComponent<MonoPet05Scripts>().InitState(this);
        }

        /// <summary>
        /// Maps the growth rule string for this level to a set of upgrade values. Damage values are
        /// scaled by the current attack. Example: attack 200 with factor 1.5 gives 300 damage. A
        /// null rule or a rule not in the map throws InvalidStateException, so every rule in the
        /// pet data must appear below.
        /// </summary>
        protected override void CalcGrowthAttrDamage(int growthLevel)
        {
            PetMeta meta = this.GetPetMeta();
            string str = meta.GetGrowthAttrRule(growthLevel);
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
            // Each case returns, so the throw at the end is reached only for unknown rule strings.
            if (_s_upgradeActionToIndex.TryGetValue(str, out num2))
            {
                switch (num2)
                {
                    case 0:
                    {
                        // Index 1 is stored unscaled and is later passed to CheckCrit as the crit
                        // rate for center strikes.
                        this._chargedThunderDamage.value = base._curAttack.value * meta.GetGrowthAttrValue(growthLevel, 0);
                        this._chargedThunderCritRate.value = meta.GetGrowthAttrValue(growthLevel, 1);
                        return;
                    }
                    case 1:
                    {
                        this._chargedBigBoomDamage.value = base._curAttack.value * meta.GetGrowthAttrValue(growthLevel, 0);
                        this._chargedBigBoomThunderInterval.value = meta.GetGrowthAttrValue(growthLevel, 1);
                        this._chargedBigBoomThunderCount.value = meta.GetGrowthAttrValue(growthLevel, 2);
                        return;
                    }
                    // "p_storm_s" sets only damage. Storm width and speed keep whatever value they
                    // had before.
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

        /// <summary>
        /// Registers a one-shot thunder cloud sound as well as the sounds the base class adds. Loop
        /// is turned off so it plays once for each trigger.
        /// </summary>
        protected override void PlayGrowthAttrAudio()
        {
            base.PlayGrowthAttrAudio();
            GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource("Audio/Sound/Pets/Pet_ThunderCloud2")) as GameObject;
            AudioSource item = gameObject.GetComponent<AudioSource>();
            item.loop = false;
            // A second call would add key 11 again. If _romUpActionToAudio is a Dictionary, that
            // call throws.
            base._romUpActionToAudio.Add(11, item);
        }

        /// <summary>
        /// Swaps in a copy of the shared mesh before the face UVs are edited, so other users of the
        /// same mesh asset keep their look.
        /// </summary>
        protected override void SetupFaceAnimation()
        {
            Mesh b = (base._modelTransform.Find("Pet_Skin").renderer as SkinnedMeshRenderer).sharedMesh;
            Mesh mesh2 = UnityEngine.Object.Instantiate(b) as Mesh;
            (base._modelTransform.Find("Pet_Skin").renderer as SkinnedMeshRenderer).sharedMesh = mesh2;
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
            base._faceInterval = 0.8f;
            base._faceBlink = 5f;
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
            // The cheer face uses two frames, happy then cheer. The cheer frame starts at 0.6 s,
            // taken from faceTime, and faceClip picks UV block 0 or 1.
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
            base._faceController = new CharacterFaceManager(faces, 1, mesh2);
            this.SetFaceState(1);
        }

        public override void EnterNormalMode()
        {
        }

        public override void EnterSuperMode()
        {
            this.SuperCharge();
        }

        public override bool IsFacingLeft()
        {
            // A scale of exactly 0 counts as facing left.
            return !(base._modelTransform.localScale.x > 0f);
        }

        /// <summary>
        /// Turns the current animator state into the base class hash IDs. A state fires its
        /// one-time action only when its ID is already the requested name, which means the request
        /// has been taken up. Layer 1 is weighted in only while flying.
        /// </summary>
        protected override void PostUpdateAnimationExecution()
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
                if (base._curAnimatorHashName == 0x65)
                {
                    base._tickCounter = 0;
                }
                base._curAnimatorHashID = 0x65;
            }
            else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_05Attack2"))
            {
                if (base._curAnimatorHashName == 0x66)
                {
                    this.SetFaceState(Pet_05_Data.FACE_CHEER_ACTION);
                    base._tickCounter = 0;
                }
                base._curAnimatorHashID = 0x66;
            }
            else if ((((currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_05Super")) || (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_05Super2"))) || ((currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_05Super3")) || (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_05Super4")))) || (currentAnimatorStateInfo.nameHash == Animator.StringToHash("BaseLayer.Pet_05Super5")))
            {
                // Entering any of the five Super states moves the pet beside its owner and picks
                // the super target.
                if (base._curAnimatorHashName == 0xC9)
                {
                    this.ChangeToSuper();
                    base._curWaitAttackTarget = this.GetSuperAttackTarget();
                }
                base._curAnimatorHashID = 0xC9;
            }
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
        /// While the current attack step shakes the camera, the boost range is kept and ticking
        /// pauses. Otherwise the range comes from the distance to the owner: beyond the ranged
        /// start it runs back to the owner, then boost, normal, and a fixed 40 as the owner gets
        /// closer.
        /// </summary>
        protected override void ProcessAttackTarget()
        {
            if (base._tickCounter != 0)
            {
                AttackActionMeta meta = base._attackActions[base._tickCounter];
                if (meta.CameraShakeEnabled)
                {
                    base._attackRange = this.GetAttackRange_Boost();
                    base._shouldTick = false;
                    return;
                }
            }
            base._shouldTick = base._shouldTickConst;
            float num = Vector3.Distance(base._owner.GetPosition(), this.GetPosition());
            if (num > this.GetDebugRangedAttackBegin())
            {
                this.GetStandbyRun();
                // The destination is pinned to the current position so it doesn't drift toward an
                // old target while the standby run takes over.
                this._curDesPos = this.GetPosition();
                base._attackRange = this.GetAttackRange_Normal();
            }
            else
            {
                if (num > this.GetDebugFarAttackBegin())
                {
                    base._desiredAttackRange = this.GetAttackRange_Boost();
                }
                else if (num > this.GetDebugNearAttackBegin())
                {
                    base._desiredAttackRange = this.GetAttackRange_Normal();
                }
                else
                {
                    base._desiredAttackRange = 40f;
                }
                base._attackRange = base._desiredAttackRange;
            }
        }

        protected override void ResetSkillProcessState()
        {
        }

        protected override void RoundAttack()
        {
            this.ForceChangeHostileTargetBySection();
            this.ProcessAttackTarget();
            this.DoAttackAniUpdateJudge();
        }

        protected override void StandbyRun()
        {
            this.ForceChangeHostileTargetBySection();
        }

        protected override void StandbyStop()
        {
            this.ForceChangeHostileTargetBySection();
        }

        protected override void StandbyInit()
        {
        }

        protected override void SuperBanish()
        {
        }

        protected override void SuperEnd()
        {
        }

        protected override void ChangeToSuper()
        {
            this._curDesPos = base._owner.GetPosition();
            // Places the pet 130 units ahead of the owner in the way the owner faces and turns it
            // the same way.
            int num = !base._owner.IsFacingLeft() ? 130 : -130;
            this._curDesPos.x += num;
            base._modelTransform.position = this._curDesPos;
            float x;
            if (base._owner.IsFacingLeft())
            {
                x = -1f;
            }
            else
            {
                x = 1f;
            }
            this.SetModelScale(x);
            this.SetFaceState(Pet_05_Data.FACE_FAN_ACTION);
            this.ForceChangeExtraAni(1, 0f);
            this.LookForward();
            if (base._cutInMeta != null)
            {
                Coroutine coroutine = MonoBasicLevel.levelManager.coroutineHandler.StartCoroutine(MonoBasicLevel.levelManager.GetFxManager().PlayPetCutInFxWithoutTarget((BasePet) this, base._cutInMeta));
            }
        }

        /// <summary>
        /// Drops a charged thunder strike on the next preset point if there is one. Otherwise it
        /// lands at a random angle about the y axis, at a distance between 200 and
        /// GetRandomAppearArea from the pet.
        /// </summary>
        public void CalcNormalPowderAreaTime()
        {
            Vector3 position = this.GetPosition();
            if (this.CheckHasNextPresetPoint())
            {
                position = base._nextPresetPoint.GetPosition();
            }
            else
            {
                Vector3 vector2 = (Vector3) (Quaternion.Euler(0f, (float) UnityEngine.Random.Range(0, 360), 0f) * Vector3.right);
                Vector3 vector3 = (Vector3) (vector2 * UnityEngine.Random.Range(200f, this.GetRandomAppearArea()));
                position += vector3;
            }
            this.SetFaceState(4);
            this.CreateChargedBoomArea(position, 0f, true);
        }

        /// <summary>
        /// The thunder area and blow effect go on the side opposite the facing direction, 300 units
        /// away for the area and 30 for the effect.
        /// </summary>
        public void CalcSuperThunderArea()
        {
            float num = !this.IsFacingLeft() ? -1 : 1;
            Vector3 position = this.GetPosition();
            position.x += num * 300f;
            if (this._blowShadow != null)
            {
                Vector3 vector2 = this.GetPosition();
                vector2.y += 140f;
                vector2.x += !this.IsFacingLeft() ? -30 : 30;
                this._blowShadow.transform.position = vector2;
                // RotateZ adds to the current rotation, so the effect's angle keeps turning from
                // one cast to the next.
                this._blowShadow.transform.RotateZ(!this.IsFacingLeft() ? -90 : 90);
                this._blowShadow.particleSystem.Play();
            }
            ThunderArea unit = MonoBasicLevel.levelManager.GetEntityManager().appearThunderArea((int) position.x, (int) position.z, this._chargedBigBoomDamage.value, this._chargedBigBoomThunderInterval.value, this._normalBoomFxSpeedV2.value, (IEntity) this);
        }

        /// <summary>
        /// Plays the charge-up effects above the pet, then starts the storm sequence on the level's
        /// coroutine handler, so the sequence does not depend on this pet's own update.
        /// </summary>
        public void CalcSuperZoneAreaV2()
        {
            if (this._upShadow != null)
            {
                Vector3 vector = this.GetPosition();
                vector.y += 280f;
                this._upShadow.transform.position = vector;
                this._upShadow.particleSystem.Play();
            }
            if (this._upShadowFx != null)
            {
                Vector3 vector2 = this.GetPosition();
                vector2.y += 180f;
                vector2.z -= 10f;
                this._upShadowFx.transform.position = vector2;
                this._upShadowFx.particleSystem.Play();
            }
            Coroutine coroutine = MonoBasicLevel.levelManager.coroutineHandler.StartCoroutine(this.WaitThunderFormTime());
        }

        /// <summary>
        /// centerPos true makes a direct strike that uses thunder damage and its crit rate. False
        /// makes a storm bolt that uses storm damage, can never crit, and at the growth level also
        /// hits layer 4 and takes storm speed and width. The hit window runs from delay+0.1 to
        /// delay+0.2 seconds.
        /// </summary>
        private void CreateChargedBoomArea(Vector3 pos, float delayTime, bool centerPos)
        {
            List<int> layers = new List<int> {
                1
            };
            bool crit = false;
            float damage = 0f;
            if (centerPos)
            {
                crit = base.CheckCrit(this._chargedThunderCritRate.value);
                damage = this._chargedThunderDamage.value;
            }
            else
            {
                crit = base.CheckCrit(0f);
                damage = this._stormDamage.value;
                if (this.CheckGrowthAttrLevel())
                {
                    layers.Add(4);
                }
            }
            AttackData atk = DataLogicV2.Evaluate(new AttackData((IEntity) this, base.GetDamageValue(damage, crit), this.IsFacingLeft(), true, this._normalBoomDamageV2.value, 0f, AttackData.AttackFeature.Default, AttackData.AttackType.Thunder, AttackData.AttackSource.Skill, AttackData.AttackRange.Close, AttackData.AttackMode.Normal, this.GetKillEffect(crit)));
            BasePetAttack attackByTime = MonoBasicLevel.levelManager.GetEntityManager().addAttackByTime(pos, (BasePet) this, (AttackShapeData) new AttackShape_Range(this._normalBoomDamage.value, 1f, 1f), layers, atk, (delayTime + 0.1f), (delayTime + 0.1f), (delayTime + 0.2f), delayTime, new Action<Vector3>(this.CreateNormalBoomAreaV2), (Action<BaseExplosion>) null);
            if (!centerPos && this.CheckGrowthAttrLevel())
            {
                attackByTime.SetSpeed(this._stormSpeed.value);
                attackByTime.SetWidth(this._stormWidth.value);
            }
        }

        public void CreateNormalBoomAreaV2(Vector3 pos)
        {
            PetElectThunder unit = MonoBasicLevel.levelManager.GetEntityManager().appearElecThunder((int) pos.x, (int) pos.z, (BasePet) this);
        }

        /// <summary>
        /// Storm sequence. There are 4 s of darkening and zoom, counted only while the level is not
        /// paused. Then bolts are scheduled around the camera's look-at x recorded at the start: 10
        /// at 0.2 s steps, 40 at 0.05 s steps from 2 s, then bursts of 4, 6 and 16 near the end.
        /// After that it waits 5.26 s so the last bolts (5.25 s plus their hit window) finish
        /// before the screen is restored.
        /// </summary>
        public IEnumerator WaitThunderFormTime()
        {
            float counter = 0f;
            string prefab = "Pet/Skills/Storm/Storm";
            GameObject stormForm = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadResource(prefab)) as GameObject;
            stormForm.transform.parent = MonoBasicLevel.levelManager.GetCameraControler().GetHolder();
            // The storm is parented to the camera holder, so it moves with the camera.
            stormForm.transform.localPosition = new Vector3(0f, (float) (GlobalVars.GetDesignWidth() / 2), 1900f);
            this.ForceChangeExtraAni(11, 0f);
            MonoBasicLevel.levelManager.GetCameraControler().SetBGColor(Color.black);
            MonoBasicLevel.levelManager.GetUIManager().GetMaskTransition().FlashTo(new Color(0.1f, 0.1f, 0.1f, 0f), 0.4f, ColorSliderTo.Linear);
            MonoBasicLevel.levelManager.GetCameraControler().ZoomTo(4f, 2f);
            // Recorded before the zoom, so all the bolts aim at the area seen when the storm
            // began.
            float lookAtX = MonoBasicLevel.levelManager.GetCameraControler().GetLookAtPos().x;
            while (counter < 4f)
            {
                if (!MonoBasicLevel.levelManager.IsPaused())
                {
                    counter += Time.deltaTime;
                }
                yield return null;
            }
            UnityEngine.Object.Destroy(stormForm);
            MonoBasicLevel.levelManager.GetCameraControler().ZoomTo(0.2f, 15f);
            MonoBasicLevel.levelManager.GetUIManager().GetMaskTransition().FlashTo(new Color(0.1f, 0.1f, 0.1f, 5f), 0.5f, ColorSliderTo.Linear);
            MonoBasicLevel.levelManager.GetLevelController().ShakeGround(0.5f);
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
            MonoBasicLevel.levelManager.GetUIManager().GetMaskTransition().FlashTo(MonoBasicLevel.levelManager.GetUIManager().GetMaskNormalColor(), 0.5f, ColorSliderTo.Linear);
            MonoBasicLevel.levelManager.GetUIManager().GetMaskTransition().EndFlash();
            MonoBasicLevel.levelManager.GetCameraControler().SetBGColor(SceneData.BG_COLOR);
        }

        /// <summary>
        /// Places bombNum bolts with the same delay. Each one lands at a random x within 600 of
        /// basePos and a random depth within the level's area, with y scaled from that depth.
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

        public override void OnStageEnter()
        {
            base.OnStageEnter();
        }

        public override void OnStageExit()
        {
            base.OnStageExit();
        }
    }
}
