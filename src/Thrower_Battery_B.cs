/*
 * Runs a placed automatic weapon that, once its placement attack finishes, keeps searching for the
 * nearest qualifying monster and firing until a lifetime countdown runs out. The constructor maps
 * weaponId to one of three shot modes, binds onShoot to it, and loads only that mode's effects and
 * sound. doFinishAttack then swaps in the deployed model and starts the timers. The per-frame
 * __n4e399d0536e9eb556ea05e7c override drives the search, the shots and the beam effect.
 * NormalShoot fires one spread shot through a GunFirer, ChargeShoot hits many targets along a
 * fixed line, and FireThrow defers a capped piercing shot through delayInvoke. getAttackData turns
 * hurt, the owner's stats and the isAttackUp flag into damage, and destroy releases what the
 * constructor created.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Besides its BaseThrower role, the class answers for its own attack data, facing and lifetime
    /// end through the overrides and the IAttackerV2 and IRemovee members below.
    /// </summary>
    public class Thrower_Battery_B : BaseThrower, IAttackerV2, IRemovee
    {
        /// <summary>
        /// Holds the mode-specific shot routine chosen in the constructor. The update loop invokes
        /// it each time the discharge countdown fires with a target, or always in FireThrow mode.
        /// </summary>
        public delegate void OnShoot();

        /// <summary>
        /// getShootType returns ChargeShoot for a map value of 0, FireThrow for 1, and Normal for
        /// anything else, including a null weaponId.
        /// </summary>
        public enum ShootType
        {
            Normal,
            ChargeShoot,
            FireThrow
        }

        private const int MACHINE_GUN_FIRE = 537920768;
        private const float SHOOT_OFFSET = -0.5f;
        private const float MACHINE_GUN_GUN_FIRE_MAX_LENGTH = 1200f;
        protected const float SKY_HEIGHT = 0.8f;
        private const int FLAME_CNT = 999;

        /// <summary>
        /// Largest depth (z) gap between a monster and the weapon that dischargeFireball still
        /// accepts; with 100, a monster 120 units away in z is ignored.
        /// </summary>
        protected float flameOffset = 100f;
        private const int FLAME_NORMAL_CNT = 73;

        private const int FLAME_MAX_CNT = 3;
        protected float shootShakeTimer;
        protected float shootShakeAmplitude;
        /// <summary>
        /// Set in doFinishAttack and never cleared in this class; __n8cbe9b40a9caad8751f0d148
        /// reports it.
        /// </summary>
        private bool shootFlags;
        /// <summary>
        /// Lifetime countdown seeded from interval. The frame it drops below zero, expire is
        /// called. If interval is zero or negative, the countdown block never runs, so it never
        /// ends the weapon.
        /// </summary>
        private float windupTimer;
        /// <summary>
        /// Countdown to the next target search. After a shot it is reset to shootInterval, and
        /// after a search with no target it is reset to searchInterval.
        /// </summary>
        private float dischargeTimer;
        private float interval;
        /// <summary>
        /// Result of the latest dischargeFireball, or null when nothing qualifies. updateVFX also
        /// reads it to turn the beam effect and looping sound on or off.
        /// </summary>
        private IAttackeeV2 targetMonster;
        private float hurt;
        /// <summary>
        /// Seconds between shots, taken from the hurtIncrement constructor argument; FireThrow mode
        /// raises it to at least 0.5.
        /// </summary>
        private float shootInterval;
        /// <summary>
        /// Retry delay when a search finds nothing. It is also the first delay after activation, so
        /// the first search comes 0.3 seconds after doFinishAttack.
        /// </summary>
        private float searchInterval = 0.3f;
        /// <summary>
        /// speedMin and speedMax hold startAngle and endAngle and are handed to the weaponEffect
        /// checks in NormalShoot. pickAngle holds hurtBonus and is the half-width, in degrees, of
        /// the random shot spread.
        /// </summary>
        private float speedMax;
        private float speedMin;
        private float pickAngle;
        /// <summary>
        /// Static, so every instance shares one effect object. It is created the first time a
        /// Normal-mode weapon is built and passed to each GunFirer.
        /// </summary>
        protected static GameObject prefab;
        /// <summary>
        /// Offset from the weapon at which the bullet-case effect spawns; shoot mirrors its x when
        /// flip is true.
        /// </summary>
        protected Vector3 flameOffsetXY = new Vector3(10f, 90f, 0f);
        protected Vector2 FlameSpeedMinAndMax = new Vector2(300f, 400f);
        protected Vector2 FlameRangeYMinAndMax = new Vector2(500f, 600f);
        protected Vector2 FlameRotateSpeedMinAndMax = new Vector2(-5f, -20f);
        protected Vector2 FlameScaleMinAndMax = new Vector2(1f, 1f);
        /// <summary>
        /// FlameRotateSpeed and FlameLifeTime are truncated to int when passed to the bullet-case
        /// effect, giving 720 and 4. FlameSpawnTimer is divided by shootInterval to set the fire
        /// animation speed.
        /// </summary>
        protected float FlameRotateSpeed = 720f;
        protected float FlameLifeTime = 4f;
        protected float FlameSpawnTimer = 0.1667f;
        protected GunFirer gunFirer;
        /// <summary>
        /// firePointOffsetX also serves as the smallest x distance a target may have in
        /// dischargeFireball, so monsters closer than the fire point are never picked.
        /// </summary>
        protected float firePointOffsetX;
        protected float firePointOffsetY;
        protected AudioSource fireSound;
        protected AudioSource fireMachineGunSound;
        /// <summary>
        /// Beam effect, created only in ChargeShoot mode; updateVFX returns at once while it is
        /// null.
        /// </summary>
        protected GameObject particleParent;
        /// <summary>
        /// Assigned only in the FireThrow branch of the constructor, so it stays 0 in the other
        /// modes. With shootInterval 1.0 it is 0.8: the charge effect stops 0.5 seconds after
        /// FireThrow starts, and the shot lands at 0.8 seconds.
        /// </summary>
        private readonly float CHARGE_SHOOT_DELAY;
        protected GameObject particleParent2;
        protected GameObject arrow;
        protected Animator animatorArrow;
        private string weaponId;
        private ShootType shootType;
        protected OnShoot onShoot;
        /// <summary>
        /// Written only when a single-shot hit passes the range check in NormalShoot, and kept
        /// until the next such hit. getAttackData reads it to double damage and raise the attack
        /// level.
        /// </summary>
        protected bool isAttackUp = false;
        /// <summary>
        /// Set in the constructor when owner.tpo.value is positive. The particle itself is created
        /// lazily in the update loop, at most once while go_AttackUp2 stays non-null.
        /// </summary>
        private bool isNeedAttackUp = false;
        private GameObject go_AttackUp2;
        /// <summary>
        /// Static and built on the first lookup, so all instances share one table.
        /// </summary>
        private static Dictionary<string, int> shootTypeMap;
        /// <summary>
        /// Several arguments are stored under other roles: finalHurt becomes hurt, hurtIncrement
        /// the shot interval, startAngle and endAngle the bounds for the weaponEffect checks, and
        /// hurtBonus the spread angle. weaponId is read by weaponIndex, so that index must be valid
        /// for WeaponGeneralLogicV2.weaponId.
        /// </summary>
        public Thrower_Battery_B(GameObject prefab, int configId, Vector3 position, bool faceRight, Vector2 boomBundleMinXY, Vector2 boomBundleMaxXY, Vector2 boomBundlePower, int numSmall, int numBig, BasicPlayer player, float interval, int bulletHurt, float finalHurt, float hurtIncrement, float startAngle, float endAngle, float hurtBonus, int level, BasePlayerState belongToState) : base(prefab, 537920768, configId, position, faceRight, boomBundleMinXY, boomBundleMaxXY, boomBundlePower, numSmall, numBig, player, false, -1f, 0.8f, "Audio/Sound/Player/Weapons/ThrowAExplode", level, belongToState, true)
        {
            this.shootShakeTimer = WeaponGeneralLogicDataV2.getSkillCameraShakeRange(level);
            this.shootShakeAmplitude = 1.5f * WeaponGeneralLogicDataV2.getSkillCameraShakeTime(level);
            // The targetType list is converted to an array and passed to getHitActor on every hit.
            this.targetType.Add(1);
            this.shootFlags = false;
            this.interval = interval;
            this.hurt = finalHurt;
            this.shootInterval = hurtIncrement;
            this.speedMin = startAngle;
            this.speedMax = endAngle;
            this.pickAngle = hurtBonus;
            this.firePointOffsetX = WeaponGeneralLogicDataV2.getSkillShootOffset(level).x;
            this.firePointOffsetY = WeaponGeneralLogicDataV2.getSkillShootOffset(level).y;
            this.fireSound = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().load("Audio/Sound/Player/Weapons/ThrowAExplode"))).GetComponent<AudioSource>();
            this.fireSound.loop = false;
            this.weaponId = WeaponGeneralLogicV2.weaponId[this.weaponIndex];
            this.shootType = getShootType(this.weaponId);

            // Each branch binds onShoot and creates only the effects and the fireMachineGunSound
            // clip that its mode uses; the other mode fields stay null.
            if (this.shootType == ShootType.ChargeShoot)
            {
                this.onShoot = ChargeShoot;
                if (this.particleParent == null)
                {
                    initializeFlame();
                }
                this.fireMachineGunSound = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().load("Audio/Sound/Player/Weapons/Flame"))).GetComponent<AudioSource>();
                this.fireMachineGunSound.loop = false;
            }
            else if (this.shootType == ShootType.FireThrow)
            {
                this.onShoot = FireThrow;
                // Example: hurtIncrement 0.3 becomes 0.5, which makes CHARGE_SHOOT_DELAY 0.3. The
                // floor keeps the FireThrow stop delay (CHARGE_SHOOT_DELAY - 0.3) from going
                // negative.
                this.shootInterval = Mathf.Max(this.shootInterval, 0.5f);
                this.CHARGE_SHOOT_DELAY = this.shootInterval - 0.2f;
                if (this.particleParent2 == null)
                {
                    initializeChargeShoot();
                }
                this.fireMachineGunSound = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().load("Audio/Sound/Player/Weapons/ThrowChargeFire"))).GetComponent<AudioSource>();
                this.fireMachineGunSound.loop = false;
            }
            else
            {
                this.onShoot = NormalShoot;
                if (Thrower_Battery_B.prefab == null)
                {
                    Thrower_Battery_B.prefab = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().load("Effect/GunFire/GunEffect_04"));
                }
                // A gunFirer exists only in Normal mode; the update loop, shoot and onAtkEnd all
                // skip it when it is null.
                this.gunFirer = new GunFirer(2, Thrower_Battery_B.prefab, 1, this);
                this.fireMachineGunSound = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().load("Audio/Sound/Player/Weapons/AutogunFire"))).GetComponent<AudioSource>();
                this.fireMachineGunSound.loop = false;
            }

            if (this.owner.tpo.value > 0.0)
            {
                isNeedAttackUp = true;
            }
        }

        /// <summary>
        /// Example: "place_autogun_battery_11" maps to 1 and returns FireThrow, while an unlisted
        /// id falls through to Normal.
        /// </summary>
        private ShootType getShootType(string weaponId)
        {
            string text = weaponId;
            if (text != null)
            {
                if (shootTypeMap == null)
                {
                    shootTypeMap = new Dictionary<string, int>(4)
                    {
                        {
                            "place_autogun_battery_9",
                            0
                        },
                        {
                            "place_autogun_battery_10",
                            0
                        },
                        {
                            "place_autogun_battery_11",
                            1
                        },
                        {
                            "place_autogun_battery_12",
                            1
                        }
                    };
                }
                int num;
                if (shootTypeMap.TryGetValue(text, out num))
                {
                    switch (num)
                    {
                        case 0:
                            return ShootType.ChargeShoot;
                        case 1:
                            return ShootType.FireThrow;
                    }
                }
            }
            return ShootType.Normal;
        }

        /// <summary>
        /// Destroys the current audio object and replaces it with another clip before playing it.
        /// Unlike expire, this path ends the attack without checking isDead.
        /// </summary>
        public override void __n7c6348f7ea8a4e831aafe688()
        {
            UnityEngine.Object.Destroy(this.audio.gameObject);
            this.audio = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().load("Audio/Sound/Player/Weapons/ThrowAbandon"))).GetComponent<AudioSource>();
            this.audio.loop = false;
            MonoBasicLevel.levelManager.getWorldSfxSystem().pn(this.transform.position);
            if (!AudioGeneralLogicV2.getisSoundOff())
            {
                this.audio.Play();
            }
            this.onAtkEnd();
        }

        /// <summary>
        /// The isDead guard makes repeat calls harmless, for example from the lifetime countdown
        /// and from onLifeEnd in the same life.
        /// </summary>
        public void expire()
        {
            if (this.isDead)
            {
                return;
            }
            MonoBasicLevel.levelManager.getWorldSfxSystem().pn(this.transform.position);
            if (!AudioGeneralLogicV2.getisSoundOff())
            {
                this.audio.Play();
            }
            this.onAtkEnd();
        }

        /// <summary>
        /// Swaps the placement model for the deployed one, re-seats it in the world, and then
        /// starts the firing timers.
        /// </summary>
        protected override void doFinishAttack()
        {
            Vector3 position = this.transform.position;
            // Calls the base version directly, so the flag here is the base value, not the
            // inverted one this class returns everywhere else.
            bool flag = base.__n1f18d650d205d71d934c3646();
            UnityEngine.Object.Destroy(this.knd);
            // animation and knf are rebound right after, so later animation calls act on the new
            // model.
            this.knd = (GameObject)UnityEngine.Object.Instantiate(MonoBasicLevel.levelManager.arnr().agvz(this.weaponIndex));
            this.animation = this.knd.animation;
            this.knf = this.knd.transform;
            TransformExtension.setEulerAngleZ(this.transform, -0.5f);
            this.transform.position = position;
            // y is rebuilt from z. Later, NormalShoot's between vector relies on y equalling z
            // times ACTIVE_WORLD_VERTICAL_OFFSET.
            TransformExtension.setPositionY(this.transform, position.z * LevelConstants.ACTIVE_WORLD_VERTICAL_OFFSET);
            Transform scaleTarget = this.transform;
            float localScale;
            // The current z scale is kept when the base flag is true and negated otherwise, so
            // each run of this method decides the sign again from the present scale.
            if (flag)
            {
                localScale = this.transform.localScale.z;
            }
            else
            {
                localScale = -this.transform.localScale.z;
            }
            TransformExtension.setScaleZ(scaleTarget, localScale);
            // These two ids are the FireThrow ids in shootTypeMap, and their model sits 10 units
            // lower.
            if (this.weaponId == "place_autogun_battery_11" || this.weaponId == "place_autogun_battery_12")
            {
                TransformExtension.setPositionY(this.transform, this.transform.position.y - 10f);
            }
            MonoBasicLevel.levelManager.getWorldSfxSystem().pn(this.transform.position);
            this.shadowObj = MonoBasicLevel.levelManager.getWorldSfxSystem().pl(this.transform, 0.8f, false, 1f, 0f, 2f);
            // Shooting starts only here. Until then canUse is false and the update returns early.
            this.shootFlags = true;
            this.windupTimer = this.interval;
            this.dischargeTimer = this.searchInterval;
            this.targetMonster = null;
            if (!AudioGeneralLogicV2.getisSoundOff())
            {
                this.fireSound.Play();
            }
        }

        public override void doUpdate()
        {
            base.doUpdate();
        }

        /// <summary>
        /// Order per frame: base logic, activation and pause gates, then lifetime, search and shot,
        /// GunFirer update and the beam effect. Timers use Time.deltaTime and do not advance while
        /// the level is paused.
        /// </summary>
        protected override void __n4e399d0536e9eb556ea05e7c()
        {
            base.__n4e399d0536e9eb556ea05e7c();
            if (!this.shootFlags)
            {
                return;
            }

            if (MonoBasicLevel.levelManager.isPaused())
            {
                return;
            }
            if (this.isNeedAttackUp)
            {
                if (this.go_AttackUp2 == null)
                {
                    this.initGo_AttackUp();
                }
            }
            // The return skips searching and shooting on the frame the weapon expires. Afterwards
            // the timer stays negative, so this block never runs again.
            if (this.windupTimer > 0f)
            {
                this.windupTimer -= Time.deltaTime;
                if (this.windupTimer < 0f)
                {
                    expire();
                    return;
                }
            }
            // Example with shootInterval 0.5: while a target keeps being found, a shot follows
            // every 0.5 seconds. Without one, the search repeats every 0.3 seconds. FireThrow
            // shoots on every cycle whether or not a target was found.
            if (this.dischargeTimer >= 0f)
            {
                this.dischargeTimer -= Time.deltaTime;
                if (this.dischargeTimer < 0f)
                {
                    dischargeFireball();
                    if (this.shootType == ShootType.FireThrow || this.targetMonster != null)
                    {
                        this.onShoot();
                        this.dischargeTimer = this.shootInterval;
                    }
                    else
                    {
                        this.dischargeTimer = this.searchInterval;
                    }
                }
            }
            if (this.gunFirer != null)
            {
                this.gunFirer.Update();
            }
            updateVFX();
        }

        /// <summary>
        /// Keeps the candidate with the smallest x distance among those that pass every filter.
        /// Example: weapon at x 0 with the flag false and firePointOffsetX 60, monsters at 40, 300
        /// and 900 at the same depth: 40 is too close, so 300 is chosen.
        /// </summary>
        public void dischargeFireball()
        {
            ICollision neareastMonster = null;
            List<ICollision> collisionList = CollisionManager.kjs(EntityData.nvk(this.owner.IsAlly()));
            using (List<ICollision>.Enumerator enumerator = collisionList.GetEnumerator())
            {
                ICollision candidate;
                float candidateDist;
                while (enumerator.MoveNext())
                {
                    candidate = enumerator.Current;
                    if (!candidate.isMonster())
                    {
                        continue;
                    }
                    if (Mathf.Abs(candidate.getPosition().z - this.transform.position.z) > this.flameOffset)
                    {
                        continue;
                    }
                    if (Mathf.Abs(candidate.getPosition().x - this.transform.position.x) < this.firePointOffsetX)
                    {
                        continue;
                    }
                    // When the inverted facing is true, only candidates to the left within 1200 units
                    // pass. Otherwise, only candidates to the right within 1200 units pass.
                    if (__n1f18d650d205d71d934c3646() && (candidate.getPosition().x - this.transform.position.x >= 0f || this.transform.position.x - candidate.getPosition().x > 1200f))
                    {
                        continue;
                    }
                    if (__n1f18d650d205d71d934c3646() || (candidate.getPosition().x - this.transform.position.x > 0f && candidate.getPosition().x - this.transform.position.x <= 1200f))
                    {
                        // The first passing candidate seeds the search, and later ones replace it
                        // only when strictly closer in x.
                        if (neareastMonster == null)
                        {
                            neareastMonster = candidate;
                        }
                        candidateDist = Mathf.Abs(candidate.getPosition().x - this.transform.position.x);
                        float neareastDist = Mathf.Abs(neareastMonster.getPosition().x - this.transform.position.x);
                        if (candidateDist < neareastDist)
                        {
                            neareastMonster = candidate;
                        }
                    }
                }
            }
            // The as-cast yields null when the nearest collision does not implement IAttackeeV2,
            // which the update loop treats as no target.
            this.targetMonster = (neareastMonster as IAttackeeV2);
        }

        /// <summary>
        /// Fires one shot at a random angle within plus or minus pickAngle degrees, checks the
        /// single collision found along that angle, and hands the tracer data to shoot.
        /// </summary>
        public void NormalShoot()
        {
            float num = UnityEngine.Random.Range(-this.pickAngle, this.pickAngle);
            // Degrees to radians; num2 is the same angle scaled by the vertical offset for the
            // shot itself.
            num *= 0.0174532924f;
            float num2 = num * LevelConstants.ACTIVE_WORLD_VERTICAL_OFFSET;
            // Mirrors the angle to the other side while keeping its sign. Example: 5 degrees
            // (0.0873 rad) becomes 3.054, and -5 degrees becomes -3.054.
            if (__n1f18d650d205d71d934c3646())
            {
                if (num > 0f)
                {
                    num = 3.14159274f - num;
                    num2 = 3.14159274f - num2;
                }
                else
                {
                    num = -3.14159274f - num;
                    num2 = -3.14159274f - num2;
                }
            }
            ICollision hitGround = CollisionManager.kjs(this, num, EntityData.nvk(this.owner.IsAlly()));
            // Default tracer length of two feet in horizontal units, signed toward the side the
            // flag selects.
            float num3 = GlobalVars.getHorizontalUnitsPerFoot() * 2f;
            if (__n1f18d650d205d71d934c3646())
            {
                num3 = -num3;
            }
            // between ends |num3| along the shot angle in x and z. Since doFinishAttack set y from
            // z, its y works out to the z step times ACTIVE_WORLD_VERTICAL_OFFSET.
            Vector3 between = this.transform.position;
            between.x += Mathf.Abs(num3) * Mathf.Cos(num);
            between.z += Mathf.Abs(num3) * Mathf.Sin(num);
            between.y = between.z * LevelConstants.ACTIVE_WORLD_VERTICAL_OFFSET;
            between -= this.transform.position;
            if (hitGround != null)
            {
                float temporaryDir = 0f;
                temporaryDir = hitGround.getPosition().x - this.transform.position.x;
                // A hit exactly level in x would give a zero direction, so it is replaced by -1 or
                // 1 according to the flag before the range check.
                if (temporaryDir == 0f)
                {
                    if (__n1f18d650d205d71d934c3646())
                    {
                        temporaryDir = -1f;
                    }
                    else
                    {
                        temporaryDir = 1f;
                    }
                }
                // The hit counts only when the range check rejects it. In that case the tracer is
                // cut to the hit point. Otherwise the hit is dropped and the bullet flies its
                // default length.
                if (!this.weaponEffect.__n43882baa21a7479ae6990c2a(temporaryDir, this.speedMax))
                {
                    between = hitGround.getPosition() - this.transform.position;
                    // From here, num3 is the signed x distance to the hit rather than the default
                    // length, and between points at the hit.
                    num3 = temporaryDir;
                    if (this.weaponEffect.__n218dce40be32f613cff79013(this.speedMin))
                    {
                        this.isAttackUp = true;
                    }
                    else
                    {
                        this.isAttackUp = false;
                    }
                    ICollision hitActor = InteractiveManager.getHitActor(this, hitGround, this.targetType.ToArray());
                }
                else
                {
                    hitGround = null;
                }
            }
            // Only an NPC hit that passed the range check remains here, because a rejected hit was
            // set to null above.
            if (hitGround is BaseNPC)
            {
                this.weaponEffect.__n79c2a5503350b435a0038d95();
            }
            // owner.udb() is called when the NPC hit and owner.apoh() share the same
            // __nce43ee4403938454977cd110() value.
            if (hitGround is BaseNPC && this.owner.apoh() != null)
            {
                if ((hitGround as BaseNPC).__nce43ee4403938454977cd110() == this.owner.apoh().__nce43ee4403938454977cd110())
                {
                    this.owner.udb();
                }
            }
            this.shoot(num2, num3, between, __n1f18d650d205d71d934c3646());
            // Ties the fire animation to the shot rate. Example: 0.1667 / 0.5 gives a speed of
            // about 0.33.
            this.animation["MachineGunFireAni"].speed = this.FlameSpawnTimer / this.shootInterval;
            this.animation.Play("MachineGunFireAni");
        }

        /// <summary>
        /// The fire point is offset by firePointOffsetX toward the shot side and raised by
        /// firePointOffsetY. Camera shake, a bullet-case effect and the shot sound follow on each
        /// call.
        /// </summary>
        private void shoot(float temporaryAngle, float temporaryDir, Vector3 between, bool flip = false)
        {
            float num = this.transform.position.x;
            float num2 = this.transform.position.y;
            float num3 = this.transform.position.z;
            if (__n1f18d650d205d71d934c3646())
            {
                num -= this.firePointOffsetX;
            }
            else
            {
                num += this.firePointOffsetX;
            }
            num2 += this.firePointOffsetY;
            if (this.gunFirer != null)
            {
                this.gunFirer.Fire(num, num2, num3, temporaryDir, temporaryAngle, between, flip);
            }
            MonoBasicLevel.levelManager.arnh().ajp(this.shootShakeTimer, this.shootShakeAmplitude);
            Vector3 off = this.flameOffsetXY;
            if (flip)
            {
                off.x = -off.x;
            }
            MonoBasicLevel.levelManager.getWorldSfxSystem().createBulletCaseFlyWorldSfx(this.transform.position + off, __n1f18d650d205d71d934c3646(), this.FlameSpeedMinAndMax, this.FlameRangeYMinAndMax, this.FlameRotateSpeedMinAndMax, this.FlameScaleMinAndMax, (int)this.FlameRotateSpeed, (int)this.FlameLifeTime);
            if (!AudioGeneralLogicV2.getisSoundOff())
            {
                // The sound is stopped before Play, so each shot starts the clip from the
                // beginning.
                if (this.fireMachineGunSound.isPlaying)
                {
                    this.fireMachineGunSound.Stop();
                }
                this.fireMachineGunSound.Play();
            }
        }

        /// <summary>
        /// Same fire animation as NormalShoot, but the hit is a piercing line that can strike up to
        /// 999 NPCs; no tracer or shot sound is made here.
        /// </summary>
        protected void ChargeShoot()
        {
            this.NormalShoot(999);
            this.animation["MachineGunFireAni"].speed = this.FlameSpawnTimer / this.shootInterval;
            bool flag = this.animation.Play("MachineGunFireAni");
        }

        /// <summary>
        /// The prefab must contain every named child, because Transform.Find returns null for a
        /// missing one. The effect is stopped and powered off until updateVFX plays it.
        /// </summary>
        protected void initializeFlame()
        {
            this.particleParent = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().load("Effect/PureParticle/AutogunLaserParticle"));
            this.particleParent.transform.renderer.materials[0].renderQueue = 3100;
            this.particleParent.transform.Find("FireStarsTrail").renderer.materials[0].renderQueue = 3100;
            this.particleParent.transform.Find("Rays").renderer.materials[0].renderQueue = 3100;
            this.particleParent.transform.Find("Line").renderer.materials[0].renderQueue = 3100;
            this.particleParent.transform.Find("Smoke").renderer.materials[0].renderQueue = 3100;
            this.particleParent.transform.Find("Smoke02").renderer.materials[0].renderQueue = 3100;
            this.particleParent.transform.Find("Star").renderer.materials[0].renderQueue = 3100;
            ShurikenParticleManager.stopParticle(this.particleParent.transform);
            ShurikenParticleManager.powerOff(this.particleParent.transform);
        }

        /// <summary>
        /// Keeps the beam at the fire point each frame, turned 0 or 180 degrees around Y by the
        /// flag. While a target is held, the sound is started again whenever it finishes.
        /// </summary>
        protected void updateVFX()
        {
            if (this.particleParent == null)
            {
                return;
            }
            if (__n1f18d650d205d71d934c3646())
            {
                TransformExtension.setEulerAngleY(this.particleParent.transform, 0f);
                this.particleParent.transform.localPosition = this.transform.position + new Vector3(-this.firePointOffsetX, this.firePointOffsetY, -5f);
            }
            else
            {
                TransformExtension.setEulerAngleY(this.particleParent.transform, 180f);
                this.particleParent.transform.localPosition = this.transform.position + new Vector3(this.firePointOffsetX, this.firePointOffsetY, -5f);
            }
            if (targetMonster != null)
            {
                ShurikenParticleManager.playParticle(this.particleParent.transform);
                if (!AudioGeneralLogicV2.getisSoundOff())
                {
                    if (!this.fireMachineGunSound.isPlaying)
                    {
                        this.fireMachineGunSound.Play();
                    }
                }
            }
            else
            {
                ShurikenParticleManager.stopParticle(this.particleParent.transform);
                if (!AudioGeneralLogicV2.getisSoundOff())
                {
                    if (this.fireMachineGunSound.isPlaying)
                    {
                        this.fireMachineGunSound.Stop();
                    }
                }
            }
        }

        /// <summary>
        /// onShoot runs every shootInterval and the shot lands CHARGE_SHOOT_DELAY later, which is
        /// 0.2 seconds before the next charge begins. Example with 0.5: charge at t, stop at t+0,
        /// fire at t+0.3, next charge at t+0.5.
        /// </summary>
        protected void FireThrow()
        {
            if (this.particleParent2 != null)
            {
                this.particleParent2.particleSystem.Play();
            }
            if (this.animatorArrow != null)
            {
                this.animatorArrow.SetBool("Play", false);
            }
            MonoBasicLevel.levelManager.delayInvoke(new System.Action(this.attackUpDone1), this.CHARGE_SHOOT_DELAY - .3f);
            MonoBasicLevel.levelManager.delayInvoke(new System.Action(this.fireThrow), this.CHARGE_SHOOT_DELAY);
        }

        /// <summary>
        /// The charge effect is placed 200 units to the flagged side and 37 units down, once, at
        /// construction. Nothing in this class moves it afterwards.
        /// </summary>
        private void initializeChargeShoot()
        {
            this.particleParent2 = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().load("Effect/PureParticle/ChargeShootParticle"));
            this.particleParent2.particleSystem.Stop();
            this.particleParent2.renderer.materials[0].renderQueue = 3100;
            this.particleParent2.transform.Find("Rays").renderer.materials[0].renderQueue = 3100;
            Transform particleTransform = this.particleParent2.transform;
            Vector3 a = this.getPosition();
            float num;
            if (__n1f18d650d205d71d934c3646())
            {
                num = -1f;
            }
            else
            {
                num = 1f;
            }
            particleTransform.position = a + new Vector3(num * 200f, -37f, 0f);
            this.arrow = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().load("DynamicObject/ChargeShootArrow"));
            this.animatorArrow = this.arrow.GetComponent<Animator>();
            this.animatorArrow.SetBool("Play", false);
            // A queue of 3110 draws the arrow after the 3100 effects.
            this.arrow.transform.Find("AniObject/ggne").renderer.materials[0].renderQueue = 3110;
        }

        /// <summary>
        /// Piercing hit along a fixed 1200-unit line at a random spread angle. Only the first
        /// enemyCnt BaseNPC entries are hit, while non-NPC entries are always passed on. Example
        /// with 3: NPC, NPC, wall, NPC, NPC hits the first three NPCs and the wall and skips the
        /// last.
        /// </summary>
        private void NormalShoot(int enemyCnt)
        {
            float num = UnityEngine.Random.Range(-this.pickAngle, this.pickAngle);
            num *= 0.0174532924f;
            float num2 = num * LevelConstants.ACTIVE_WORLD_VERTICAL_OFFSET;
            float num3 = 1200f;
            if (__n1f18d650d205d71d934c3646())
            {
                if (num > 0f)
                {
                    num = 3.14159274f - num;
                    num2 = 3.14159274f - num2;
                }
                else
                {
                    num = -3.14159274f - num;
                    num2 = -3.14159274f - num2;
                }
                num3 = -1200f;
            }
            List<ICollision> groundCollisionListForItem = CollisionManager.kjt(this, num, num3, EntityData.nvk(this.owner.IsAlly()));
            bool flag = false;
            bool flag2 = false;
            int num4 = 0;
            using (List<ICollision>.Enumerator enumerator2 = groundCollisionListForItem.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    ICollision current2 = enumerator2.Current;
                    if (current2 is BaseNPC)
                    {
                       
                        if (num4 >= enemyCnt)
                        {
                            continue;
                        }
                        else
                        {
                            num4++;
                        }
                    }
                    ICollision hitActor = InteractiveManager.getHitActor(this, current2, this.targetType.ToArray());
                    if (!flag2 && current2 is BaseNPC)
                    {
                        flag2 = true;
                    }
                    if (!flag && current2 is BaseNPC)
                    {
                        if (this.owner.apoh() != null && (current2 as BaseNPC).__nce43ee4403938454977cd110() == this.owner.apoh().__nce43ee4403938454977cd110())
                        {
                            flag = true;
                        }
                    }
                }
            }
            // weaponEffect is notified and owner.udb() is called at most once per shot, however
            // many NPCs were hit.
            if (flag2)
            {
                this.weaponEffect.__n79c2a5503350b435a0038d95();
            }
            if (flag)
            {
                this.owner.udb();
            }
        }

        /// <summary>
        /// Sound objects are destroyed after their clip length so a playing sound can finish, which
        /// requires each clip to be set. Effects go at once, and base.destroy runs last.
        /// </summary>
        public override void destroy()
        {
            if (this.fireSound != null)
            {
                UnityEngine.Object.Destroy(this.fireSound.gameObject, this.fireSound.clip.length);
                this.fireSound = null;
            }
            if (this.fireMachineGunSound != null)
            {
                UnityEngine.Object.Destroy(this.fireMachineGunSound.gameObject, this.fireMachineGunSound.clip.length);
                this.fireMachineGunSound = null;
            }
            if (this.particleParent)
            {
                UnityEngine.Object.Destroy(this.particleParent);
                this.particleParent = null;
            }
            if (this.particleParent2)
            {
                UnityEngine.Object.Destroy(this.particleParent2);
                this.particleParent2 = null;
            }
            if (this.arrow)
            {
                UnityEngine.Object.Destroy(this.arrow);
                this.arrow = null;
            }
            this.animatorArrow = null;
            base.destroy();
        }

        /// <summary>
        /// Same steps as expire, but without the isDead guard.
        /// </summary>
        public void __n1b9182302d3fd5a06d908f10()
        {
            MonoBasicLevel.levelManager.getWorldSfxSystem().pn(this.transform.position);
            if (!AudioGeneralLogicV2.getisSoundOff())
            {
                this.audio.Play();
            }
            this.onAtkEnd();
        }
        /// <summary>
        /// The GunFirer is reset after the base ending, in Normal mode only.
        /// </summary>
        public override void onAtkEnd()
        {
            base.onAtkEnd();
            if (this.gunFirer != null)
            {
                this.gunFirer.Reset();
            }
        }
        public override bool __n8cbe9b40a9caad8751f0d148()
        {
            return this.shootFlags;
        }

        public override int getUsageCount()
        {
            return 999999;
        }

        public override int __ne77b9a9ae9e30b0dbdb6f510()
        {
            return 50;
        }
        /// <summary>
        /// Example: hurt 100, tpo 0.5 and agvw() 0.2 give 110. With isAttackUp and tly 0 that
        /// becomes 220 at LEVEL2, before the weaponEffect multiplier. The Max keeps the boost
        /// factor at 1 or more when tly is below -1.
        /// </summary>
        public override AttackData getAttackData(ICollision other)
        {
            float hitPoint = this.hurt * (1f + (float)this.owner.tpo.value * MonoBasicLevel.levelManager.arnr().agvw());

            AttackData.AttackLevel level;
            if (this.isAttackUp)
            {
                hitPoint *= Mathf.Max(1f, 2f + this.owner.tly.value);
                level = AttackData.AttackLevel.LEVEL2;
            }
            else
            {
                level = AttackData.AttackLevel.LEVEL1;
            }
            hitPoint *= this.weaponEffect.__n0b427acd4088d248408e38b3();
            return DataLogicV2.getHittedData(new AttackData(this.getCaster(), hitPoint, __n1f18d650d205d71d934c3646(), true, 0f, 0f, DataLogicV2.getBuffPercent(this.weaponIndex), DataLogicV2.getBuffMinTime(this.weaponIndex), DataLogicV2.getBuffMaxTime(this.weaponIndex), AttackData.AttackRange.LONG_RANGE, AttackData.AttackMode.INVALID, level));
        }

        /// <summary>
        /// Every facing check in this class uses this inverted value, except the direct base call
        /// in doFinishAttack.
        /// </summary>
        public override bool __n1f18d650d205d71d934c3646()
        {
            return !base.__n1f18d650d205d71d934c3646();
        }
        public void onLifeEnd()
        {
            this.expire();
        }
        private void initGo_AttackUp()
        {
            this.go_AttackUp2 = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.getInstance().load("Effect/PureParticle/AttackUp2Particle"));
            // Parented to the weapon so it follows it, sitting 10 units ahead in z.
            this.go_AttackUp2.transform.parent = this.transform;
            this.go_AttackUp2.transform.localPosition = new Vector3(0f, 0f, 10f);
            MonoBasicLevel.levelManager.arnj().agoq(this.go_AttackUp2, 3100);
        }
        /// <summary>
        /// Runs through delayInvoke, and nothing here cancels that call, so the isDead check keeps
        /// it from acting after the weapon has ended.
        /// </summary>
        private void attackUpDone1()
        {
            if (!this.isDead)
            {
                if (this.particleParent2 != null)
                {
                    this.particleParent2.particleSystem.Stop();
                }
            }
        }
        /// <summary>
        /// Delayed half of FireThrow. It returns the arrow to its idle state, aims it 180 degrees
        /// when flagged and 73 units above the weapon, plays it, and hits at most 3 NPCs. Nothing
        /// happens without an arrow animator or after death.
        /// </summary>
        private void fireThrow()
        {
            if (!this.isDead)
            {
                if (this.animatorArrow != null)
                {
                    if (!this.animatorArrow.GetCurrentAnimatorStateInfo(0).IsName("New State"))
                    {
                        this.animatorArrow.Play("New State");
                    }
                    if (this.animation != null)
                    {
                        bool flag = this.animation.Play("MachineGunFireAni");
                    }
                    if (this.arrow != null)
                    {
                        if (this.transform != null)
                        {
                            TransformExtension.setEulerAngleZ(this.arrow.transform, (!__n1f18d650d205d71d934c3646()) ? 0 : 180);
                            this.arrow.transform.position = this.transform.position + new Vector3(0f, 73f, 0f);
                        }
                    }
                    this.animatorArrow.SetBool("Play", true);
                    this.NormalShoot(3);
                    if (!AudioGeneralLogicV2.getisSoundOff())
                    {
                        if (this.fireMachineGunSound != null)
                        {
                            if (this.fireMachineGunSound.isPlaying)
                            {
                                this.fireMachineGunSound.Stop();
                            }
                            this.fireMachineGunSound.Play();
                        }
                    }
                }
            }
        }
    }
}
