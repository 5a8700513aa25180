/*
 * A pistol-holding player state that each tick reads fire input, pays for a shot and resolves it,
 * then picks animation clips from the state value sxb and the firedThisFrame flag. The constructor
 * loads every clip name and tuning value from per-weapon tables indexed by weaponId. The tick
 * method __nc555eab45d08845ae9f10d45 clears firedThisFrame, then calls UpdateFiring before
 * UpdateAnimation, so a shot made this tick shows its clip in the same tick. Most weapons fire an
 * instant ray through CollisionManager, and Fire draws the tracer and ejects a shell. The
 * "elect_shot_1" weapon spawns a PlayerElectBullet instead. __n3b1b07a15d2ef91320f5ba77 builds the
 * AttackData for a hit and reads tfw, which is true only while the piercing loop in UpdateFiring
 * runs.
 */
namespace QuavaVan
{
    using System.Collections.Generic;
    using UnityEngine;

    public class PlayerWithPistol : BasePlayerState, IAttackerV2
    {
        /// <summary>
        /// Every table lookup below uses weaponId as its index, so weaponId must be valid for each
        /// WeaponGeneralLogicV2 and WeaponGeneralLogicDataV2 table.
        /// </summary>
        public PlayerWithPistol(Animation _animation, Transform _transform, BasicPlayer _player, GameObject _gun, int host, int id, int index, int weaponId, int[] avatarIdList, int[] hyperLinkList) : base(_animation, _transform, _player, host, id, index, weaponId, avatarIdList, hyperLinkList)
        {
            this.idleAnimation = WeaponGeneralLogicV2.aaqy[weaponId];
            this.walkAnimation = WeaponGeneralLogicV2.aaqz[weaponId];
            this.walkShootAnimation = WeaponGeneralLogicV2.aara[weaponId];
            this.shootAnimation = WeaponGeneralLogicV2.aarb[weaponId];
            this.shootHoldAnimation = WeaponGeneralLogicV2.aare[weaponId];
            this.shootRecoverAnimation = WeaponGeneralLogicV2.aarf[weaponId];
            this.hurtAnimation = WeaponGeneralLogicV2.aarg[weaponId];
            this.walkHurtAnimation = WeaponGeneralLogicV2.aari[weaponId];
            this.equipAnimation = WeaponGeneralLogicV2.aaqx[weaponId];
            this.walkEquipAnimation = WeaponGeneralLogicV2.aark[weaponId];
            this.dieAnimation = "All_Die";
            // The table gives shots per second and the interval is its reciprocal, so a rate of 4
            // gives 0.25 s between shots.
            this.fireInterval = new global::SafeFloat(1f / WeaponGeneralLogicV2.GetWeaponCriticalRateV2(weaponId, id));
            this.heavyShotChance = new global::SafeFloat(WeaponGeneralLogicV2.aapr[weaponId]);
            this.missChance = new global::SafeFloat(WeaponGeneralLogicV2.aaps[weaponId]);
            // The spread half-width in degrees is reduced by the fraction _player.tns and cut to a
            // whole number, so a base of 10 with tns 0.5 gives 5.
            this.spreadAngle = new global::SafeInt((int)(WeaponGeneralLogicV2.aapt[weaponId] * (1f - _player.tns.value)));
            // The muzzle offsets are cut to ints. Fire and the elect-bullet path add them to the
            // holder's position, with the X offset mirrored.
            this.muzzleOffsetX = (int)WeaponGeneralLogicDataV2.getSkillShootOffset(weaponId).x;
            this.muzzleOffsetY = (int)WeaponGeneralLogicDataV2.getSkillShootOffset(weaponId).y;
            this.shakeStrength = WeaponGeneralLogicDataV2.getSkillCameraShakeRange(weaponId);
            // The shake time from the table is stretched by 1.5. Both the tracer shot and the
            // elect shot pass it to arnh().ajp.
            this.shakeDuration = 1.5f * WeaponGeneralLogicDataV2.getSkillCameraShakeTime(weaponId);
            this.electBulletSpeed = new global::SafeFloat(WeaponGeneralLogicV2.aapy[weaponId]);
            this.electBulletRange = new global::SafeFloat(WeaponGeneralLogicV2.aapx[weaponId]);
            this.shellOffset = WeaponGeneralLogicV2.aarm[weaponId];
            this.shellParam1 = WeaponGeneralLogicV2.aarn[weaponId];
            this.shellParam2 = WeaponGeneralLogicV2.aaro[weaponId];
            this.shellParam3 = WeaponGeneralLogicV2.aarp[weaponId];
            this.shellParam4 = WeaponGeneralLogicV2.aarq[weaponId];
            this.shellParam5 = WeaponGeneralLogicV2.aarr[weaponId];
            this.shellParam6 = WeaponGeneralLogicV2.aars[weaponId];
            // The contents of sxn go as an array to InteractiveManager.nyw on every hit below.
            this.sxn.Add(1);
            this.firedThisFrame = false;
            // If teq holds anything other than float.MaxValue, a separate GunEffect_07 muzzle
            // object is loaded and instantiated. Otherwise the _gun object passed in drives the
            // GunFirer.
            if (this.teq.value != float.MaxValue)
            {
                GameObject prefab = AssetBundleManager.abl().apbh("Effect/GunFire/GunEffect_07") as GameObject;
                this.tge = new GunFirer(2, Object.Instantiate(prefab) as GameObject, 1, null);
            }
            else
            {
                this.tge = new GunFirer(2, _gun, 1, null);
            }
            // Capacity is sxi scaled by (1 + swy.tjp), cut to an int and never below 1. For
            // example, sxi 12 with tjp 0.25 gives 15, and sxi 0.5 gives 1.
            this.ammo = new Counter((int) Mathf.Max(this.sxi.value * (1f + this.swy.tjp.value), 1f));
            this.fireCooldown = new global::SafeFloat(0f);
            // This is the countdown of dry trigger pulls before swy.ubc() is called. It is
            // refilled to 3 each time it runs out.
            this.emptyShotCount = 3;
            // The clip setup has to come after the clip names above are assigned, because it
            // indexes swz by those names.
            this.__n30f3eb204192f8496e6b3b83();
            // Only the "elect_shot_1" weapon gets a new sound. The old sxj[0] object is destroyed
            // and replaced with a freshly instantiated BossElectShoot source that does not loop.
            if (WeaponGeneralLogicV2.aapf[this.sxe.value] == "elect_shot_1")
            {
                Object.Destroy(this.sxj[0].gameObject);
                AudioSource source = (Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPCEffect/BossElectShoot")) as GameObject).GetComponent<AudioSource>();
                source.loop = false;
                this.sxj[0] = source;
            }
        }

        /// <summary>
        /// The standing shoot chain blends on the base layer. The walk-shoot, hurt and walk-equip
        /// overlays are additive on layer 1, equip blends on layer 2, and the die clip sits on
        /// layer 10 with ClampForever so it holds its last frame above everything else.
        /// </summary>
        public override void __n30f3eb204192f8496e6b3b83()
        {
            this.swz[this.shootAnimation].blendMode = AnimationBlendMode.Blend;
            this.swz[this.shootHoldAnimation].blendMode = AnimationBlendMode.Blend;
            this.swz[this.shootRecoverAnimation].blendMode = AnimationBlendMode.Blend;
            this.swz[this.walkShootAnimation].layer = 1;
            this.swz[this.walkShootAnimation].blendMode = AnimationBlendMode.Additive;
            this.swz[this.hurtAnimation].layer = 1;
            this.swz[this.hurtAnimation].blendMode = AnimationBlendMode.Additive;
            this.swz[this.hurtAnimation].speed = 1.5f;
            this.swz[this.walkHurtAnimation].layer = 1;
            this.swz[this.walkHurtAnimation].blendMode = AnimationBlendMode.Additive;
            this.swz[this.walkHurtAnimation].speed = 2f;
            this.swz[this.equipAnimation].layer = 2;
            this.swz[this.equipAnimation].blendMode = AnimationBlendMode.Blend;
            this.swz[this.walkEquipAnimation].layer = 1;
            this.swz[this.walkEquipAnimation].time = 0.1f;
            this.swz[this.walkEquipAnimation].blendMode = AnimationBlendMode.Additive;
            this.swz[this.dieAnimation].wrapMode = WrapMode.ClampForever;
            this.swz[this.dieAnimation].layer = 10;
            this.swz[this.dieAnimation].blendMode = AnimationBlendMode.Blend;
            // This seeds the sxl countdown with 0 to 7 seconds. UpdateAnimation counts it down and
            // fires a random kji call when it expires.
            this.sxl = Random.value * 7f;
        }

        public override void __nc555eab45d08845ae9f10d45()
        {
            base.__nc555eab45d08845ae9f10d45();
            // Nothing in this state advances while levelManager.arpa() is true, not even the
            // muzzle effect.
            if (!MonoBasicLevel.levelManager.arpa())
            {
                // The flag is cleared before UpdateFiring so that it records only a shot made on
                // this tick.
                this.firedThisFrame = false;
                // When arnc() or swy.appo() is true, firing is skipped but animation and the gun
                // effect still update.
                if (!MonoBasicLevel.levelManager.arnc() && !this.swy.appo())
                {
                    this.UpdateFiring();
                }
                this.UpdateAnimation();
                this.tge.Update();
            }
        }

        public override int __n1347c120e654db31caff99d4() => 
            this.ammo.acop();

        public override int __ndce37f3512b6337d27290436() => 
            this.ammo.acoo();

        public override void __n01da380a2b8585b596309066(int value)
        {
            this.ammo.acop(value);
        }

        public override void __n730cf5cef8fe9097fe1f450c(float value)
        {
            this.ammo.acoo(value);
        }

        /// <summary>
        /// Copies acop() into acoo() on the ammo counter. UpdateFiring passes acoo() and acop()
        /// together to tgo to price each shot.
        /// </summary>
        public override void __n7d2862621c8bd4880d60e30b()
        {
            this.ammo.acoo(this.ammo.acop());
        }

        /// <summary>
        /// This runs only when tgf is false. sxb 3 plays the die clip and nothing else. Otherwise
        /// sxb 1 and 2 choose the idle or walk base clip, and fire, hurt and equip overlays are
        /// layered on top.
        /// </summary>
        protected virtual void UpdateAnimation()
        {
            if (!this.tgf)
            {
                if (this.sxb == 3)
                {
                    // The IsPlaying guard starts the die clip, stops all others and calls kji(6)
                    // just once, not on every tick.
                    if (!this.swz.IsPlaying(this.dieAnimation))
                    {
                        this.swz.Stop();
                        this.swz.Play(this.dieAnimation);
                        this.swy.apoc().kji(6);
                    }
                }
                else
                {
                    if (this.sxb == 1)
                    {
                        // Coming from walk, this cross-fades straight to idle. In any other case
                        // idle is queued with CompleteOthers, so a standing shoot/hold/recover
                        // chain plays out before idle resumes.
                        if (this.swz.IsPlaying(this.walkAnimation))
                        {
                            this.swz.CrossFade(this.idleAnimation);
                        }
                        else
                        {
                            this.swz.CrossFadeQueued(this.idleAnimation, 0f, QueueMode.CompleteOthers);
                        }
                    }
                    else if (this.sxb == 2)
                    {
                        // The standing-only shoot and equip clips are stopped so the walk clip can
                        // take over at once with no fade.
                        if (this.swz.IsPlaying(this.shootAnimation))
                        {
                            this.swz.Stop(this.shootAnimation);
                        }
                        if (this.swz.IsPlaying(this.shootHoldAnimation))
                        {
                            this.swz.Stop(this.shootHoldAnimation);
                        }
                        if (this.swz.IsPlaying(this.shootRecoverAnimation))
                        {
                            this.swz.Stop(this.shootRecoverAnimation);
                        }
                        if (this.swz.IsPlaying(this.equipAnimation))
                        {
                            this.swz.Stop(this.equipAnimation);
                        }
                        this.swz.CrossFade(this.walkAnimation, 0f);
                    }
                    // sxl is a random countdown. When it drops below zero it is reseeded with 0 to
                    // 7 seconds and kji(3) or kji(2) is called with equal odds.
                    if (this.sxl >= 0f)
                    {
                        this.sxl -= Time.deltaTime;
                    }
                    else
                    {
                        this.sxl = Random.value * 7f;
                        if (Random.value < 0.5f)
                        {
                            this.swy.apoc().kji(3);
                        }
                        else
                        {
                            this.swy.apoc().kji(2);
                        }
                    }
                    // While swy.apoq() is true, walking plays at 2.5x and kji(5) is called each
                    // tick. Otherwise walking plays at 1.3x, and a hurt clip is stopped once it
                    // has finished one full pass (normalizedTime 1).
                    if (this.swy.apoq())
                    {
                        this.swz[this.walkAnimation].speed = 2.5f;
                        this.swy.apoc().kji(5);
                    }
                    else
                    {
                        this.swz[this.walkAnimation].speed = 1.3f;
                        if (this.swz.IsPlaying(this.hurtAnimation) && (this.swz[this.hurtAnimation].normalizedTime >= 1f))
                        {
                            this.swz.Stop(this.hurtAnimation);
                        }
                    }
                    // UpdateFiring sets firedThisFrame earlier in the same tick. When standing,
                    // PlayNow starts the shoot clip at once, and CompleteOthers makes hold and
                    // then recover wait their turn. When walking, the additive walk-shoot clip is
                    // rewound to 0 so a quick follow-up shot starts it again.
                    if (this.firedThisFrame)
                    {
                        if (this.sxb == 1)
                        {
                            this.swz.Stop();
                            this.swz.CrossFadeQueued(this.shootAnimation, 0f, QueueMode.PlayNow);
                            this.swz.CrossFadeQueued(this.shootHoldAnimation, 0f, QueueMode.CompleteOthers);
                            this.swz.CrossFadeQueued(this.shootRecoverAnimation, 0f, QueueMode.CompleteOthers);
                        }
                        else if (this.sxb == 2)
                        {
                            if (this.swz.IsPlaying(this.walkShootAnimation))
                            {
                                this.swz[this.walkShootAnimation].time = 0f;
                            }
                            else
                            {
                                this.swz.Play(this.walkShootAnimation);
                            }
                        }
                    }
                    // When swy.apou() is true, the hurt overlay that matches the movement state
                    // plays unless it is already running, and kji(5) is called.
                    if (this.swy.apou())
                    {
                        if (this.sxb == 1)
                        {
                            if (!this.swz.IsPlaying(this.hurtAnimation))
                            {
                                this.swz.Play(this.hurtAnimation);
                            }
                        }
                        else if (this.sxb == 2 && !this.swz.IsPlaying(this.walkHurtAnimation))
                        {
                            this.swz.Play(this.walkHurtAnimation);
                        }
                        this.swy.apoc().kji(5);
                    }
                    // sxc is used up here: it is cleared so equip plays once per request. Until it
                    // is cleared, UpdateFiring will not fire.
                    if (this.sxc)
                    {
                        this.sxc = false;
                        if (this.sxb == 1)
                        {
                            if (!this.swz.IsPlaying(this.equipAnimation))
                            {
                                this.swz.Play(this.equipAnimation);
                            }
                        }
                        else if (this.sxb == 2 && !this.swz.IsPlaying(this.walkEquipAnimation))
                        {
                            this.swz.Play(this.walkEquipAnimation);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Firing is possible only when sxb is not 3 and swy.uat() is true. The cooldown ticks down
        /// every frame on that path, even without input.
        /// </summary>
        protected void UpdateFiring()
        {
            if ((this.sxb != 3) && this.swy.uat())
            {
                this.fireCooldown.value -= Time.deltaTime;
                this.firedThisFrame = false;
                IController controller = this.swy.apnz();
                // A shot is allowed when syw is set, or when ammo.areb() is false, or when tlz is
                // positive and (1 + trj) * apni / 100 / acop / tlz is below apnn(). For example,
                // trj 0, apni 50, acop 10 and tlz 1 give 0.05, so the shot is allowed when apnn()
                // is above 0.05.
                bool canFire = this.syw || !this.ammo.areb() || ((this.swy.tlz.value > 0f) && ((1f + this.swy.trj.value) * this.swy.apni() / 100.0 / this.ammo.acop() / this.swy.tlz.value < this.swy.apnn()));
                // The trigger counts only when the controller reports 2 for slot sxd + 1, the
                // cooldown has run out and no equip is pending.
                if (((controller.__nbd4fc42a21f1f860a1030e6e(this.sxd + 1) == 2) && (this.fireCooldown.value <= 0f)) && !this.sxc)
                {
                    // On a dry pull, tgn(2) and apny().ugu() are called. If tlz is zero or less,
                    // every third dry pull also calls swy.ubc() and restarts the count at 3.
                    if (!canFire)
                    {
                        this.tgn(2);
                        this.swy.apny().ugu();
                        if (this.swy.tlz.value <= 0f)
                        {
                            this.emptyShotCount = this.emptyShotCount - 1;
                            if (this.emptyShotCount <= 0)
                            {
                                this.swy.ubc();
                                this.emptyShotCount = 3;
                            }
                        }
                    }
                    else
                    {
                        // The cooldown is set to the full interval, not added to. Any time by
                        // which it overshot below zero is dropped.
                        this.fireCooldown.value = this.fireInterval.value;
                        int shotCost = this.tgo(this.ammo.acoo(), this.ammo.acop());
                        // When areb() is true and syw is false, the shot is paid by swy.uay with
                        // shotCost * apni / 100 / acop / tlz. With shotCost 1, apni 50, acop 10
                        // and tlz 1, that is 0.05, the same figure the canFire check compares when
                        // trj is 0. Otherwise the cost comes out of the ammo counter and apnd() is
                        // called.
                        if (this.ammo.areb() && !this.syw)
                        {
                            this.swy.uay(((shotCost * this.swy.apni()) / 100f) / this.ammo.acop() / this.swy.tlz.value);
                            this.swy.uca(3, 5);
                        }
                        else
                        {
                            this.ammo.acoo(shotCost);
                            this.apnd();
                        }
                        // Setting the flag here, before the effects, lets UpdateAnimation play a
                        // shoot clip on this tick.
                        this.firedThisFrame = true;
                        this.__nb526b58ea54eb5e51923aaa2();
                        // Every weapon except "elect_shot_1" takes the instant-ray path.
                        // "elect_shot_1" spawns a travelling bullet in the else branch.
                        if (WeaponGeneralLogicV2.aapf[this.sxe.value] != "elect_shot_1")
                        {
                            // This uses the integer overload of Random.Range, so the spread is a
                            // whole number of degrees. It is then converted to radians by
                            // multiplying by pi/180.
                            float angle = Random.Range(-this.spreadAngle.value, this.spreadAngle.value) * 0.017453292f;
                            // The unscaled angle drives the collision queries. The angle scaled by
                            // LevelConstants.agxh only goes to Fire for drawing.
                            float scaledAngle = angle * LevelConstants.agxh;
                            // In the mirrored case the angle is reflected about the vertical axis
                            // while keeping its sign. For example, 0.1 becomes about 3.0416 and
                            // -0.1 becomes about -3.0416, and 0 becomes -pi, which points the ray
                            // along negative x.
                            if (this.swy.__n1f18d650d205d71d934c3646())
                            {
                                if (angle > 0f)
                                {
                                    angle = 3.1415927f - angle;
                                    scaledAngle = 3.1415927f - scaledAngle;
                                }
                                else
                                {
                                    angle = -3.1415927f - angle;
                                    scaledAngle = -3.1415927f - scaledAngle;
                                }
                            }
                            // This is the first collision along the ray among the entities chosen
                            // by EntityData.nvk for the holder's side. It can be null.
                            ICollision collision = CollisionManager.kjs(this, angle, EntityData.nvk(this.swy.IsAlly()));
                            // The default tracer reaches twice GetScreenWidth in the facing direction when
                            // nothing is hit.
                            float range = GlobalVars.GetScreenWidth() * 2f;
                            if (this.swy.__n1f18d650d205d71d934c3646())
                            {
                                range = -range;
                            }
                            // This builds the tracer vector: the point at |range| along the angle
                            // in x and z, with y set from the new z times agxh, and then made
                            // relative to the holder's position.
                            Vector3 position = this.sxa.position;
                            position.x += Mathf.Abs(range) * Mathf.Cos(angle);
                            position.z += Mathf.Abs(range) * Mathf.Sin(angle);
                            position.y = position.z * LevelConstants.agxh;
                            position -= this.sxa.position;
                            // isReflect becomes true if a pierced target has the same id as
                            // swy.apoh().
                            bool isReflect = false;
                            if (collision != null)
                            {
                                Vector3 targetPosition = collision.__nbd4fc42a21f1f860a1030e6e();
                                float offsetX = targetPosition.x - this.sxa.position.x;
                                // A target at exactly the holder's x gets an offset of -1 or 1,
                                // matching the mirrored flag, so the miss check always receives a
                                // signed direction.
                                if (offsetX == 0f)
                                {
                                    if (this.swy.__n1f18d650d205d71d934c3646())
                                    {
                                        offsetX = -1f;
                                    }
                                    else
                                    {
                                        offsetX = 1f;
                                    }
                                }
                                // If the base check returns true for this offset and missChance,
                                // the shot counts as a miss: collision is set to null and the
                                // default tracer stays.
                                if (!base.__n43882baa21a7479ae6990c2a(offsetX, this.missChance.value))
                                {
                                    // With chance tfu the shot pierces. kjt collects every
                                    // collision over two screen widths, each one is passed to nyw,
                                    // and tfw is held true around the loop so the attack data
                                    // built for those hits adds the tfv bonus and uses the
                                    // ELEMENTAL level.
                                    if (Random.value < this.tfu.value)
                                    {
                                        position = collision.__nbd4fc42a21f1f860a1030e6e() - this.sxa.position;
                                        // For a piercing shot, the tracer is aimed at the first
                                        // target but extended to the full two-screen-width length.
                                        position = position.normalized * GlobalVars.GetScreenWidth() * 2f;
                                        range = !this.swy.__n1f18d650d205d71d934c3646() ? GlobalVars.GetScreenWidth() * 2 : -GlobalVars.GetScreenWidth() * 2;
                                        List<ICollision> hits = CollisionManager.kjt(this, angle, !this.swy.__n1f18d650d205d71d934c3646() ? (GlobalVars.GetScreenWidth() * 2) : (-GlobalVars.GetScreenWidth() * 2), EntityData.nvk(this.swy.IsAlly()));
                                        this.tfw = true;
                                        using (List<ICollision>.Enumerator enumerator = hits.GetEnumerator())
                                        {
                                            while (enumerator.MoveNext())
                                            {
                                                ICollision current = enumerator.Current;
                                                // Each hit is passed with the sxn contents as an
                                                // array.
                                                InteractiveManager.nyw(this, current, this.sxn.ToArray());
                                                BaseNPC hitNpc = current as BaseNPC;
                                                if (hitNpc != null)
                                                {
                                                    if (this.swy.apoh() != null)
                                                    {
                                                        if (hitNpc.__nce43ee4403938454977cd110() == this.swy.apoh().__nce43ee4403938454977cd110())
                                                        {
                                                            isReflect = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        this.tfw = false;
                                    }
                                    else
                                    {
                                        // For a single hit, the tracer ends at the target, and
                                        // range becomes the signed horizontal distance to it.
                                        position = collision.__nbd4fc42a21f1f860a1030e6e() - this.sxa.position;
                                        range = offsetX;
                                        InteractiveManager.nyw(this, collision, this.sxn.ToArray());
                                    }
                                }
                                else
                                {
                                    collision = null;
                                }
                            }
                            // npc is the first collision even on a piercing shot, so the NPC
                            // effects below apply once per shot, to that target only.
                            BaseNPC npc = collision as BaseNPC;
                            if (npc != null)
                            {
                                // With chance tfs, when a SanManager exists, the san value is
                                // changed by tft.
                                this.__n79c2a5503350b435a0038d95();
                                if (this.tfs.value > 0f)
                                {
                                    if (MonoBasicLevel.levelManager.GetSanManager() != null)
                                    {
                                        if (Random.value < this.tfs.value)
                                        {
                                            MonoBasicLevel.levelManager.GetSanManager().ChangeSan(this.tft.value);
                                        }
                                    }
                                }
                                // Chain effect: every NPC that kjs returns within radius tgc of
                                // the struck NPC's position gets its own roll against tgb. Each
                                // success calls __n76041893ded822cad95e7825 with tgd and, if
                                // swy.tsq is positive, also calls swy.__nff195b3d9f51c9bacaeff317.
                                if (this.tgb.value > 0f)
                                {
                                    if (this.tgc.value > 0f)
                                    {
                                        Vector3 center = npc.__nbd4fc42a21f1f860a1030e6e();
                                        List<ICollision> nearby = CollisionManager.kjs(center.x, center.z, EntityData.nvb, this.tgc.value);
                                        using (List<ICollision>.Enumerator enumerator2 = nearby.GetEnumerator())
                                        {
                                            while (enumerator2.MoveNext())
                                            {
                                                BaseNPC current = enumerator2.Current as BaseNPC;
                                                if (current != null)
                                                {
                                                    if (Random.value < this.tgb.value)
                                                    {
                                                        current.__n76041893ded822cad95e7825(this.tgd.value, 0f);
                                                        if (this.swy.tsq.value > 0f)
                                                        {
                                                            this.swy.__nff195b3d9f51c9bacaeff317();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // When no NPC was struck, which includes misses and non-NPC hits,
                                // uaz is called with tga, and the chain value tgd goes to the
                                // holder through __n216aad30ea7f64d1050f8268 if the chain fields
                                // are set.
                                if (this.tga.value > 0f)
                                {
                                    this.swy.uaz(this.tga.value);
                                }
                                if ((this.tgb.value > 0f) && (this.tgc.value > 0f))
                                {
                                    this.swy.__n216aad30ea7f64d1050f8268(this.tgd.value);
                                }
                            }
                            // swy.udb() runs once if any pierced target, or the first struck NPC,
                            // has the same id as swy.apoh().
                            if (isReflect || (((npc != null) && (this.swy.apoh() != null)) && (npc.__nce43ee4403938454977cd110() == this.swy.apoh().__nce43ee4403938454977cd110())))
                            {
                                this.swy.udb();
                            }
                            // The camera shake is skipped only when nothing was hit and the
                            // weapon's aapc entry is not "pistol_2". A "pistol_2" weapon therefore
                            // shakes the camera on misses as well.
                            this.Fire(scaledAngle, range, position, this.swy.__n1f18d650d205d71d934c3646(), (collision == null) && (WeaponGeneralLogicV2.aapc[this.sxe.value] != "pistol_2"));
                        }
                        else
                        {
                            // For the elect shot, the muzzle effect and shake always play. Bullet
                            // damage is sxh times appy(sxd + 1), and in the mirrored case the
                            // bullet speed is negated so it travels the other way.
                            this.tge.nl(this.sxa.position.x + (!this.swy.__n1f18d650d205d71d934c3646() ? this.muzzleOffsetX : -this.muzzleOffsetX), this.sxa.position.y + this.muzzleOffsetY, this.sxa.position.z, this.swy.__n1f18d650d205d71d934c3646());
                            MonoBasicLevel.levelManager.arnh().ajp(this.shakeStrength, this.shakeDuration);
                            float bulletDamage = this.sxh.value * this.swy.appy(this.sxd + 1);
                            if (this.swy.__n1f18d650d205d71d934c3646())
                            {
                                PlayerElectBullet bullet = MonoBasicLevel.levelManager.arnr().agvv((int) this.sxa.position.x, (int) this.sxa.position.z, -this.electBulletSpeed.value, bulletDamage, 0f, this.electBulletRange.value, this.swy.__nce43ee4403938454977cd110(), this.__ncf9727309c457cc9ea76b82f(), this.__nf54b6bd467e5893e66a69e5e(), this.swy, this.sxe.value, this);
                            }
                            else
                            {
                                PlayerElectBullet bullet = MonoBasicLevel.levelManager.arnr().agvv((int) this.sxa.position.x, (int) this.sxa.position.z, this.electBulletSpeed.value, bulletDamage, 0f, this.electBulletRange.value, this.swy.__nce43ee4403938454977cd110(), this.__ncf9727309c457cc9ea76b82f(), this.__nf54b6bd467e5893e66a69e5e(), this.swy, this.sxe.value, this);
                            }
                        }
                        // tgn(0) follows every shot that is actually made, and tgn(2) marks a dry
                        // pull.
                        this.tgn(0);
                    }
                }
            }
        }

        /// <summary>
        /// This draws one shot. It places the muzzle flash at the offset muzzle, passes the tracer
        /// distance, angle and direction to tge.nl, shakes the camera unless told not to, and
        /// ejects a shell with shellOffset's x mirrored when facingLeft is true.
        /// </summary>
        protected void Fire(float angle, float distance, Vector3 direction, bool facingLeft, bool skipShake)
        {
            Vector3 position = this.sxa.position;
            float x = position.x;
            float y = this.sxa.position.y;
            float z = this.sxa.position.z;
            if (this.swy.__n1f18d650d205d71d934c3646())
            {
                x -= this.muzzleOffsetX;
            }
            else
            {
                x += this.muzzleOffsetX;
            }
            y += this.muzzleOffsetY;
            this.tge.nl(x, y, z, distance, angle, direction, facingLeft);
            if (!skipShake)
            {
                MonoBasicLevel.levelManager.arnh().ajp(this.shakeStrength, this.shakeDuration);
            }
            Vector3 shellPosition = this.shellOffset;
            if (facingLeft)
            {
                shellPosition.x = -shellPosition.x;
            }
            // The six shell parameters go unchanged to arns().ps, one set per weapon from the
            // constructor tables.
            MonoBasicLevel.levelManager.arns().ps(this.sxa.position + shellPosition, this.swy.__n1f18d650d205d71d934c3646(), this.shellParam1, this.shellParam2, this.shellParam3, this.shellParam4, this.shellParam5, this.shellParam6);
        }

        /// <summary>
        /// After the base reset, the cooldown is zeroed so the first shot is immediate. The clip
        /// setup is applied again, which also reseeds sxl, and the gun effect is reset through
        /// tge.nl().
        /// </summary>
        public override void __n58f7b0780592032e4d8602a3(Vector3 position, bool flag)
        {
            base.__n58f7b0780592032e4d8602a3(position, flag);
            this.fireCooldown.value = 0f;
            this.__n30f3eb204192f8496e6b3b83();
            this.tge.nl();
        }

        public override void __na06c8553813cf53188d73c1b()
        {
            base.__na06c8553813cf53188d73c1b();
            // The base call runs first, then the clips are updated for whatever state it leaves.
            this.UpdateAnimation();
        }

        public override void __n6ab26e5d14ad455b0508f428()
        {
            base.__n6ab26e5d14ad455b0508f428();
            this.tge.Update();
        }

        public override int __n2b4c342f5433ebe591a1da77() => 
            999999;

        /// <summary>
        /// Base damage is sxh + tfz * swy.__nd243d708714f4b44c7bcd4db(). During a piercing shot,
        /// tfv times the san ratio is added. The result is scaled by appy(sxd + 1), and a heavy
        /// roll multiplies it by max(1, 2 + tly + tuu). The tdf distance bonus is added after those
        /// multipliers, and __n0b427acd4088d248408e38b3() is applied last. For example, sxh 10,
        /// appy 1 and a heavy roll with tly 0.5 give 25. Then tdf 0.1 at 100 units of horizontal
        /// distance adds 10, for 35.
        /// </summary>
        public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
        {
            float damage = this.sxh.value + (this.tfz.value * this.swy.__nd243d708714f4b44c7bcd4db());
            if (this.tfw)
            {
                if (MonoBasicLevel.levelManager.GetSanManager() != null)
                {
                    damage += this.tfv.value * MonoBasicLevel.levelManager.GetSanManager().GetSanRatio();
                }
            }
            damage *= this.swy.appy(this.sxd + 1);
            AttackData.AttackLevel level = AttackData.AttackLevel.TAP;
            if (base.__n218dce40be32f613cff79013(this.heavyShotChance.value))
            {
                damage *= Mathf.Max(1f, (2f + this.swy.tly.value) + this.swy.tuu.value);
                level = AttackData.AttackLevel.HEAVY;
            }
            // A piercing hit is always ELEMENTAL, even when the heavy roll succeeded.
            if (this.tfw)
            {
                level = AttackData.AttackLevel.ELEMENTAL;
            }
            if (this.tdf.value > 0f)
            {
                damage += this.tdf.value * Mathf.Abs(this.sxa.position.x - target.__nbd4fc42a21f1f860a1030e6e().x);
            }
            damage *= this.__n0b427acd4088d248408e38b3();
            return DataLogicV2.abif(new AttackData(this.__n52b8ce9529783f5de541b487(), damage, this.__na37473f76d4814e67eb34285(target), true, 0f, 0f, DataLogicV2.abif(this.sxe.value), DataLogicV2.aqxq(this.sxe.value), DataLogicV2.aqxr(this.sxe.value), AttackData.AttackRange.RANGED, AttackData.AttackMode.SINGLE, level));
        }

        public int __nce43ee4403938454977cd110() => 
            0;

        /// <summary>
        /// This replaces the interval computed from the weapon rate. The new value takes effect
        /// when the next shot reloads the cooldown.
        /// </summary>
        public override void __n12200e3db252eac7e87be072(float value)
        {
            this.fireInterval.value = value;
        }

        public override float __n471c3cec4a5849072570e14a() => 
            this.fireInterval.value;

        protected const int EmptyShotLimit = 3;
        /// <summary>
        /// This is true only on the tick a shot was made. __nc555eab45d08845ae9f10d45 clears it and
        /// UpdateFiring sets it.
        /// </summary>
        protected bool firedThisFrame;
        protected Counter ammo;
        /// <summary>
        /// These are the seconds left until the next shot. UpdateFiring decrements it every frame
        /// with no floor, so it can go negative.
        /// </summary>
        protected global::SafeFloat fireCooldown;
        protected string idleAnimation;
        protected string walkAnimation;
        protected string walkShootAnimation;
        protected string shootAnimation;
        protected string shootHoldAnimation;
        protected string shootRecoverAnimation;
        protected string hurtAnimation;
        protected string walkHurtAnimation;
        protected string equipAnimation;
        protected string walkEquipAnimation;
        protected string dieAnimation;
        protected global::SafeFloat fireInterval;
        protected global::SafeFloat heavyShotChance;
        protected global::SafeFloat missChance;
        /// <summary>
        /// The spread half-width is in whole degrees. Shots deviate randomly by up to this much on
        /// either side.
        /// </summary>
        protected global::SafeInt spreadAngle;
        protected int muzzleOffsetX;
        protected int muzzleOffsetY;
        protected global::SafeFloat electBulletSpeed;
        protected global::SafeFloat electBulletRange;
        protected float shakeStrength;
        protected float shakeDuration;
        protected Vector3 shellOffset;
        protected Vector2 shellParam1;
        protected Vector2 shellParam2;
        protected Vector2 shellParam3;
        protected Vector2 shellParam4;
        protected int shellParam5;
        protected int shellParam6;
        /// <summary>
        /// This is the number of dry pulls left before swy.ubc() is called, when tlz is zero or
        /// less.
        /// </summary>
        protected int emptyShotCount;
    }
}
