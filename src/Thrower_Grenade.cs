/*
 * Drives a thrown grenade from launch to detonation. The constructor picks the explosion sound by
 * skill name and stores the damage, falloff range and stagger values; then one of three endings
 * runs. doFinishAttack plays the per-type effect and then either hands off to a black-hole
 * explosion or queries targets for a radial hit. The bloom path detonates early on the one
 * collision it finds, and OnEnvironmentHit deals a flat hit. Each damaging path sets state before
 * its query, and getAttackData and the range getter read that state to choose flat or
 * distance-scaled damage.
 */
namespace QuavaVan {
  using QuavaVan;
  using System;
  using System.Collections.Generic;
  using UnityEngine;

  public class Thrower_Grenade : BaseThrower, IAttackerV2 {
    private const int attackerId = 537920000;
    private const float barrierMaxDistanceShield = 40f;
    private const float BarrierMaxDistance = 300f;
    private const float BarrierSpreadNumShield = 3f;
    private const float BarrierSpreadSpaceShield = 0.5f;
    private const float EnergyHitReportGroundCD = 0.6f;
    protected new const int STATE_EXPLODE = 1;
    protected new const int STATE_EXPLODE_HEAL = 2;
    protected new const int STATE_EXPLODE_THUNDER = 3;
    protected new const int STATE_HEAL = 260;
    /// <summary>
    /// Camera-shake range and duration, read from skill data in the constructor and passed to ajp
    /// on every detonation, in both doFinishAttack and showHitTrace.
    /// </summary>
    protected float explodeHealRange;
    protected float explodeHealInterval;
    /// <summary>
    /// Absolute damage floor at or beyond the explode range, computed in the constructor as a ratio
    /// of baseDamage.
    /// </summary>
    private float grenadeMinDamage;
    private float grenadeExplodeRange;
    private float grenadeMaxStiff;
    private float grenadeMinStiff;
    /// <summary>
    /// X position captured at detonation, used as the x origin of the knock angle in getAttackData
    /// instead of the live position.
    /// </summary>
    private float posX;
    /// <summary>
    /// Created only for the bomb_elect skills, so it stays null for every other type; it is played
    /// in doFinishAttack and released in destroy.
    /// </summary>
    private AudioSource throw_d_shot_audio;
    private AudioSource throw_d_explode_audio;
    protected float grenadeDamage;
    /// <summary>
    /// Rolled once per detonation in doFinishAttack; getAttackData reads it for every target hit by
    /// that detonation.
    /// </summary>
    protected bool isCritical;
    /// <summary>
    /// Set true only in the early bloom detonation; getAttackData then scales damage by the bloom
    /// ready percent.
    /// </summary>
    protected bool bloomCheck;
    /// <summary>
    /// Holds 1, 2 or 3 (the STATE_EXPLODE constants); any other value makes the range getter return
    /// 0 and getAttackData use distance falloff.
    /// </summary>
    protected int state;

    public Thrower_Grenade(GameObject startObj, int weaponId, Vector3 startPos, bool isLeft, Vector2 targetOffset, Vector2 weaponSize, Vector2 scaleSize, int playerEffectId, int directionFlag, BasicPlayer player, float attackScale, float damage, float explodeRange, float maxStiff, float minStiff, float minDamageRatio, int skillId, BasePlayerState _playerState) {
      string bundleName;
      // Selects the explosion sound path that is passed to ctor; a skill name not listed here
      // throws before any field is set.
      switch (WeaponGeneralLogicV2.aapf[skillId]) {
        case "bomb_1":
        case "bomb_2":
        case "bomb_5":
        case "bomb_flash_1":
        case "bomb_flash_2":
        case "bomb_flash_3":
        case "bomb_stim_1":
        case "bomb_stim_2":
        case "bomb_3":
        case "bomb_4":
        case "bomb_6":
        case "bomb_7":
        case "bomb_8":
        case "bomb_9":
        case "bomb_10":
        case "bomb_11":
        case "bomb_cherry_1":
        case "bomb_cherry_2":
        case "bomb_purify_1":
        case "bomb_purify_2":
        case "bomb_ice_1":
        case "bomb_ice_2":
          bundleName = "Audio/Sound/Player/Weapons/RPGExplode";
          break;

        case "bomb_elect_1":
        case "bomb_elect_2":
          bundleName = "Audio/Sound/Player/Weapons/RPGExplode";
          // The extra shot sound is instantiated from its asset once per grenade and kept for
          // replay in doFinishAttack.
          this.throw_d_shot_audio = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().GetAsset("Audio/Sound/WeaponEffect/ElectShoot")) as GameObject).GetComponent<AudioSource>();
          this.throw_d_shot_audio.loop = false;
          break;

        case "bomb_blackhole_1":
        case "bomb_blackhole_2":
          bundleName = "Audio/Sound/Player/Weapons/BlackHoleExplode";
          break;

        case "bomb_tesla_1":
        case "bomb_tesla_2":
          bundleName = "Audio/Sound/Player/Weapons/ThrowDExplode";
          break;

        case "bomb_heal_1":
        case "bomb_heal_2":
        case "bomb_heal_3":
          bundleName = "Audio/Sound/WeaponEffect/BottleBreak";
          break;

        case "bomb_dark_sanction1":
        case "bomb_dark_sanction2":
          bundleName = "Audio/Sound/Player/Weapons/BlackHoleExplode";
          break;

        case "bomb_iceberg1":
        case "bomb_iceberg2":
          bundleName = "Audio/Sound/Player/Weapons/FreezeExplode";
          break;

        default:
          throw new MoleExceptions.InvalidStateException();
      }
      this.explodeHealRange = WeaponGeneralLogicDataV2.getSkillCameraShakeRange(skillId);
      // The shake time is stretched by half again for grenades. A time of 2 becomes 3.
      this.explodeHealInterval = WeaponGeneralLogicDataV2.getSkillCameraShakeTime(skillId) * 1.5f;
      // All per-grenade values below are assigned after ctor runs, so ctor cannot see them; target
      // type 1 is added to whatever list ctor leaves.
      this.ctor(startObj, 537920000, weaponId, startPos, isLeft, targetOffset, weaponSize, scaleSize, playerEffectId, directionFlag, player, true, -1f, 0.6f, bundleName, skillId, _playerState, true);
      this.targetType.Add(1);
      // baseDamage, taken from attackScale, is the full damage at the blast centre; grenadeDamage
      // is used for the crit roll and the black-hole explosion instead.
      this.baseDamage = attackScale;
      this.grenadeDamage = damage;
      // grenadeMinDamage is stored as an absolute value: the ratio times attackScale. It must be
      // set after this.baseDamage is assigned, or the ratio would scale the old value.
      this.grenadeMinDamage = minDamageRatio * this.baseDamage;
      this.grenadeExplodeRange = explodeRange;
      this.grenadeMaxStiff = maxStiff;
      this.grenadeMinStiff = minStiff;
    }

    protected override void doFinishAttack() {
      if (this.isDead) {
        return;
      }
      // Effects, the query and getAttackData's angle all work from this detonation point.
      Vector3 position = this.thing.position;
      this.posX = position.x;
      // The crit result is fixed here, before any target is queried, so every target of one blast
      // shares it.
      if (this.weaponEffect.__n218dce40be32f613cff79013(this.grenadeDamage)) {
        this.isCritical = true;
      } else {
        this.isCritical = false;
      }
      bool flag = true;
      // Chooses the visual for each grenade type and whether the radial hit runs (flag); only the
      // black-hole types turn it off and hand damage to LaunchBlackhole.
      switch (WeaponGeneralLogicV2.aapf[this.weaponIndex]) {
        case "bomb_flash_1":
        case "bomb_flash_2":
        case "bomb_flash_3":
          MonoBasicLevel.levelManager.GetLevelEffectDataSource().BirthGlitterTwinkle(this.thing.position, false, 1, 1f);
          MonoBasicLevel.levelManager.arnj().FlashScreen();
          break;

        case "bomb_1":
        case "bomb_2":
        case "bomb_5":
        case "bomb_7":
        case "bomb_8":
        case "bomb_9":
        case "bomb_10":
        case "bomb_11":
        case "bomb_stim_1":
        case "bomb_stim_2":
          MonoBasicLevel.levelManager.GetLevelEffectDataSource().BirthGlitterTwinkle(this.thing.position, false, 1, 1f);
          break;

        case "bomb_3":
        case "bomb_4":
        case "bomb_6":
          MonoBasicLevel.levelManager.GetLevelEffectDataSource().BirthGlitterTwinkle(this.thing.position, true, 1, 1f);
          break;

        case "bomb_elect_1":
        case "bomb_elect_2":
          MonoBasicLevel.levelManager.GetLevelEffectDataSource().po(this.thing.position);
          if (!AudioGeneralLogicV2.IsSoundMuted()) {
            // throw_d_shot_audio exists only for these elect types, since the constructor creates
            // it only for them.
            this.throw_d_shot_audio.Play();
          }
          break;

        case "bomb_heal_1":
        case "bomb_heal_2":
        case "bomb_heal_3":
          MonoBasicLevel.levelManager.GetLevelEffectDataSource().pl(this.thing.position, false, 1, 1f);
          break;

        case "bomb_tesla_1":
        case "bomb_tesla_2":
          MonoBasicLevel.levelManager.GetLevelEffectDataSource().po(this.thing.position);
          break;

        case "bomb_blackhole_1":
        case "bomb_blackhole_2":
          flag = false;
          this.LaunchBlackhole();
          break;

        case "bomb_dark_sanction1":
        case "bomb_dark_sanction2":
          MonoBasicLevel.levelManager.GetLevelEffectDataSource().BirthGlitterTwinkle(this.thing.position, false, 1, 1f);
          break;

        case "bomb_iceberg1":
        case "bomb_iceberg2":
          flag = true;
          MonoBasicLevel.levelManager.GetLevelShootEffectDataSource().CreateShootEffect(0x1c, this.thing.position, new int?(1));
          // Places 3 barriers 0.5 radians apart on a 300-unit arc; see LaunchBarrier for the
          // positions.
          this.LaunchBarrier(300f, 3, 0.5f);
          break;

        case "bomb_cherry_1":
        case "bomb_cherry_2":
          MonoBasicLevel.levelManager.GetLevelShootEffectDataSource().pl(this.thing.position, false, 1, 1f);
          flag = true;
          break;

        case "bomb_purify_1":
        case "bomb_purify_2":
        {
          BaseShurikenParticle _particle = MonoBasicLevel.levelManager.GetLevelShootEffectDataSource().CreateShootEffect(0x43, this.thing.position, default(int?));
          flag = true;
          break;
        }

        case "bomb_ice_1":
        case "bomb_ice_2":
          MonoBasicLevel.levelManager.GetLevelEffectDataSource().pm(this.thing.position);
          flag = true;
          break;

        default:
          throw new MoleExceptions.InvalidStateException();
      }
      if (flag) {
        this.LaunchGrenadeExplode();
        this.state = 1;
        // Assigning state 1 before this query makes the effect range report the explode range
        // during the hit. LaunchGrenadeExplode may have set state 2 just before.
        List<ICollision> source = InteractiveManager.GetInteractiveValues(this, EntityData.nvk(this.owner.IsAlly()), this.targetType.ToArray());
        bool bloomResistCheck = false;
        // The loop stops at the first NPC that matches the owner's entity, after bloomResistCheck
        // has already been set for that NPC.
        for (int i = 0; i < source.Count; i++) {
          if (source[i] is BaseNPC) {
            bloomResistCheck = true;
          }
          // Getting the owner's entity is repeated here because its kill (udb) is called while
          // the list is still being walked.
          if ((source[i] is BaseNPC) && (this.owner.apoh() != null)) {
            if ((source[i] as BaseNPC).__nce43ee4403938454977cd110() == this.owner.apoh().__nce43ee4403938454977cd110()) {
              this.owner.udb();
              break;
            }
          }
        }
        if (bloomResistCheck) {
          // Called at most once per blast, after the loop, however many NPCs were hit.
          this.weaponEffect.__n79c2a5503350b435a0038d95();
        }
      }
      // The screen shake runs for every grenade type, including black holes and the no-damage
      // path.
      MonoBasicLevel.levelManager.arnh().ajp(this.explodeHealRange, this.explodeHealInterval);
      if (!AudioGeneralLogicV2.IsSoundMuted()) {
        this.audio.Play();
      }
      // The grenade ends here on every path that returns normally, whether or not damage was
      // dealt.
      this.onAtkEnd();
    }

    /// <summary>
    /// Same per-type visuals as doFinishAttack, with no crit roll, no target query and no black
    /// hole or barriers; the later types show no effect here but still get shake, sound and
    /// onAtkEnd.
    /// </summary>
    public override void showHitTrace() {
      switch (WeaponGeneralLogicV2.aapf[this.weaponIndex]) {
        case "bomb_1":
        case "bomb_2":
        case "bomb_5":
        case "bomb_flash_1":
        case "bomb_flash_2":
        case "bomb_flash_3":
        case "bomb_stim_1":
        case "bomb_stim_2":
        case "bomb_3":
        case "bomb_4":
        case "bomb_6":
        case "bomb_7":
        case "bomb_8":
        case "bomb_9":
        case "bomb_10":
        case "bomb_11":
          MonoBasicLevel.levelManager.GetLevelEffectDataSource().BirthGlitterTwinkle(this.thing.position, false, 1, 1f);
          break;

        case "bomb_elect_1":
        case "bomb_elect_2":
          MonoBasicLevel.levelManager.GetLevelEffectDataSource().po(this.thing.position);
          break;

        case "bomb_heal_1":
        case "bomb_heal_2":
        case "bomb_heal_3":
          MonoBasicLevel.levelManager.GetLevelEffectDataSource().pl(this.thing.position, false, 1, 1f);
          break;

        case "bomb_tesla_1":
        case "bomb_tesla_2":
          MonoBasicLevel.levelManager.GetLevelEffectDataSource().po(this.thing.position);
          break;

        case "bomb_blackhole_1":
        case "bomb_blackhole_2":
          break;

        case "bomb_dark_sanction1":
        case "bomb_dark_sanction2":
        case "bomb_iceberg1":
        case "bomb_iceberg2":
        case "bomb_cherry_1":
        case "bomb_cherry_2":
        case "bomb_purify_1":
        case "bomb_purify_2":
        case "bomb_ice_1":
        case "bomb_ice_2":
          break;

        default:
          throw new MoleExceptions.InvalidStateException();
      }
      MonoBasicLevel.levelManager.arnh().ajp(this.explodeHealRange, this.explodeHealInterval);
      if (!AudioGeneralLogicV2.IsSoundMuted()) {
        this.audio.Play();
      }
      this.onAtkEnd();
    }

    protected override void __n4e399d0536e9eb556ea05e7c() {
      base.__n4e399d0536e9eb556ea05e7c();
      // Early detonation runs only when not power-immense and the bloom is not fully charged; at
      // exactly 1 the grenade carries on to its normal finish.
      if (!this.IsPowerImmense()) {
        if (this.weaponEffect.GetBloomReadyPercent() != 1f) {
          // Looks for one collision of type 3 on the opposing side; with none, this frame does
          // nothing more.
          ICollision energy = CollisionManager.kjs(this, EntityData.nvk(this.owner.IsAlly()), 3);
          if (energy != null) {
            this.posX = this.thing.position.x;
            // bloomCheck makes getAttackData scale damage by the bloom ready percent. This
            // happens only on this path, where the percent is below 1.
            this.bloomCheck = true;
            this.LaunchGrenadeExplode();
            this.state = 1;
            // Only this single collision is hit, not a radial query, and onAtkEnd then ends the
            // grenade so doFinishAttack's blast does not follow on this path.
            InteractiveManager.Interact(this, energy, this.targetType.ToArray());
            MonoBasicLevel.levelManager.GetLevelShootEffectDataSource().CreateShootEffect(0x1a, this.thing.position, new int?(1));
            this.onAtkEnd();
          }
        }
      }
    }

    /// <summary>
    /// Does nothing when startHurtTime is negative, leaving HurtTimes unchanged and the extra-hit
    /// bonus in getAttackData at its earlier value.
    /// </summary>
    protected void LaunchGrenadeExplode() {
      if (this.startHurtTime >= 0f) {
        this.state = 2;
        // The count of matching entities becomes HurtTimes, which feeds the multi-hit bonus in
        // getAttackData.
        List<ICollision> list = InteractiveManager.GetInteractiveValues(this, new int[] { 536876800, 536876032, 536877568, 536872704, 536883968, 536882688, 536883200 }, new int[] { 0x31 });
        this.HurtTimes = list.Count;
      }
    }

    /// <summary>
    /// Reports a value by state, truncated to int: state 1 gives the explode range (150.7 becomes
    /// 150), state 2 gives startHurtTime, state 3 gives 260, and anything else gives 0.
    /// </summary>
    public override int __n2b4c342f5433ebe591a1da77() {
      int num = 0;
      switch (this.state) {
        case 1:
          num = (int) this.grenadeExplodeRange;
          break;

        case 2:
          num = (int) this.startHurtTime;
          break;

        case 3:
          num = 260;
          break;
      }
      return num;
    }

    public override int GetReportElementType() {
      return 40;
    }

    public override float __n01ba4719c80b6fe911b091a7() {
      return 1f;
    }

    public override AttackData getAttackData(ICollision entity) {
      // State 3 comes from OnEnvironmentHit: damage is the owner's tmv value with no falloff,
      // crit, stiffness or angle.
      if (this.state == 3) {
        return DataLogicV2.ApplyAttackModifiers(new AttackData(this.owner, this.owner.tmv.value, (entity.GetPosition().x - this.thing.position.x) < 0f, true, 0f, 0f, DataLogicV2.getAttackerElementType(this.weaponIndex), DataLogicV2.getAttackSkillId(this.weaponIndex), DataLogicV2.getAppendSkillId(this.weaponIndex), AttackData.AttackRange.BALL, AttackData.AttackMode.Burst, AttackData.AttackLevel.NORMAL));
      }
      Vector3 position = entity.GetPosition();
      // Distance is measured in the x-z plane only; the height difference is ignored.
      float num = position.x - this.thing.position.x;
      float num2 = position.z - this.thing.position.z;
      float num3 = Mathf.Sqrt((num * num) + (num2 * num2));
      // Falloff runs from 1 at the centre to 0 at the explode range and is clamped at 0 beyond it.
      // With range 200 and distance 50 it is 0.75.
      float num4 = 1f - (num3 / this.grenadeExplodeRange);
      num4 = (num4 < 0f) ? 0f : num4;
      // Linear blend from the floor to baseDamage. With baseDamage 100 and floor 20, falloff 0.75
      // gives 20 + 80 * 0.75 = 80, and anything at or past the range gets 20.
      float num5 = ((this.baseDamage - this.grenadeMinDamage) * num4) + this.grenadeMinDamage;
      AttackData.AttackLevel burst = AttackData.AttackLevel.NORMAL;
      if (this.isCritical) {
        // The crit multiplier is 2 plus the owner's tly value, never below 1. A tly of 0.5 gives
        // 2.5, and a tly of -1.5 gives 0.5, which is raised to 1.
        num5 *= Mathf.Max(1f, 2f + this.owner.tly.value);
        burst = AttackData.AttackLevel.CRIT;
      }
      num5 *= this.weaponEffect.__n0b427acd4088d248408e38b3();
      if (this.bloomCheck) {
        num5 *= this.weaponEffect.GetBloomReadyPercent();
      }
      if (this.extraHitBonus > 0f) {
        // Each entity counted by LaunchGrenadeExplode adds one bonus step. A bonus of 0.1 with
        // HurtTimes 3 multiplies damage by 1.3.
        num5 *= 1f + (this.extraHitBonus * this.HurtTimes);
      }
      // Stagger scales with the same falloff, from grenadeMinStiff at the edge to grenadeMaxStiff
      // at the centre.
      float stiffMin = this.grenadeMinStiff + ((this.grenadeMaxStiff - this.grenadeMinStiff) * num4);
      // The direction flag is true when the target is left of the grenade. The angle uses the
      // captured posX, so it is taken from the detonation point.
      return DataLogicV2.ApplyAttackModifiers(new AttackData(this.getCaster(), num5, (entity.GetPosition().x - this.thing.position.x) < 0f, true, stiffMin, Mathf.Atan2(position.z - this.thing.position.z, position.x - this.posX), DataLogicV2.getAttackerElementType(this.weaponIndex), DataLogicV2.getAttackSkillId(this.weaponIndex), DataLogicV2.getAppendSkillId(this.weaponIndex), AttackData.AttackRange.BALL, AttackData.AttackMode.Burst, burst));
    }

    public override IEntity getCaster() {
      return this.owner;
    }

    public override void destroy() {
      // The Unity object test skips null or already destroyed sources; the delay of one clip
      // length lets a sound that is playing finish before its object goes.
      if (this.throw_d_shot_audio) {
        UnityEngine.Object.Destroy(this.throw_d_shot_audio.gameObject, this.throw_d_shot_audio.clip.length);
      }
      if (this.throw_d_explode_audio) {
        UnityEngine.Object.Destroy(this.throw_d_explode_audio.gameObject, this.throw_d_explode_audio.clip.length);
      }
      base.destroy();
    }

    public void LaunchBlackhole() {
      List<int> list = new List<int>();
      // Passes a fresh copy of targetType, so the explosion does not share this grenade's list.
      list.AddRange(this.targetType.ToArray());
      // Hands the damage, range, stiffness and floor values to a separate explosion object; the
      // rest of the blast is handled there, not by this grenade.
      BaseExplosion explosion = MonoBasicLevel.levelManager.GetLevelExplosionDataSource().agvv(this.thing.position, this.owner, this.weaponEffect, list, this.baseDamage, this.grenadeDamage, this.grenadeExplodeRange, this.grenadeMaxStiff, this.grenadeMinStiff, this.grenadeMinDamage, 0.25f, 0.12f, 0.3f, 0f, AttackData.AttackType.GRADUAL_LINEAR, new Action<Vector3>(MonoBasicLevel.levelManager.arnt().apay));
    }

    public void LaunchBarrier(float center_dis, int barrier_num, float barrier_space) {
      // Takes a negative x scale to mean facing right, as the variable name says; the two branches
      // mirror each other.
      bool isFacingRight = this.thing.localScale.x < 0f;
      if (isFacingRight) {
        // Angles in radians are centred on pi around a circle whose centre is center_dis ahead in
        // x, so the middle barrier lands on the grenade. With 300, 3 and 0.5, the angles are
        // pi-0.5, pi and pi+0.5, giving x offsets of about 36.7, 0 and 36.7 and z offsets of about
        // +143.8, 0 and -143.8.
        float num = 3.1415927f - (((barrier_num - 1) * barrier_space) / 2f);
        Vector3 barrierCenter = this.thing.position + new Vector3(center_dis, 0f, 0f);
        for (int i = 0; i < barrier_num; i++) {
          float num3 = num + (barrier_space * i);
          float num4 = barrierCenter.x + (Mathf.Cos(num3) * center_dis);
          float num5 = barrierCenter.z + (Mathf.Sin(num3) * center_dis);
          // Only z is kept inside the level's bounds, and x and z are truncated to int for ahip; x
          // is not clamped.
          num5 = Mathf.Clamp(num5, (float) MonoBasicLevel.levelManager.getMinimumZ(), (float) MonoBasicLevel.levelManager.getMaximumZ());
          BaseBarrier barrier = MonoBasicLevel.levelManager.arnq().ahip((int) num4, (int) num5, this.weaponEffect.__nb59853b60c2016ea3ce197b2());
        }
      } else {
        // The mirror case: the centre is behind in x and the angles are 0.5, 0 and -0.5, so the
        // arc bends the other way and the middle barrier again sits on the grenade.
        float num6 = ((barrier_num - 1) * barrier_space) / 2f;
        Vector3 vector2 = this.thing.position + new Vector3(-center_dis, 0f, 0f);
        for (int j = 0; j < barrier_num; j++) {
          float num8 = num6 - (barrier_space * j);
          float num9 = vector2.x + (Mathf.Cos(num8) * center_dis);
          float num10 = vector2.z + (Mathf.Sin(num8) * center_dis);
          num10 = Mathf.Clamp(num10, (float) MonoBasicLevel.levelManager.getMinimumZ(), (float) MonoBasicLevel.levelManager.getMaximumZ());
          BaseBarrier obj2 = MonoBasicLevel.levelManager.arnq().ahip((int) num9, (int) num10, this.weaponEffect.__nb59853b60c2016ea3ce197b2());
        }
      }
    }

    protected override void OnEnvironmentHit() {
      if (this.owner != null) {
        // A flat hit happens only when the owner exists and its tmv value is positive; otherwise
        // an environment hit does nothing here.
        if (this.owner.tmv.value > 0f) {
          BaseShurikenParticle _particle = MonoBasicLevel.levelManager.GetLevelShootEffectDataSource().CreateShootEffect(0x6a, this.GetPosition(), default(int?));
          // State 3 must be set before the query so getAttackData uses the flat tmv damage and the
          // range getter reports 260.
          this.state = 3;
          InteractiveManager.GetInteractiveValues(this, EntityData.nvk(this.owner.IsAlly()), new int[] { 1 });
          if (!AudioGeneralLogicV2.IsSoundMuted()) {
            // The explode sound is created once on first use and replayed on later environment
            // hits; destroy releases it.
            if (this.throw_d_explode_audio == null) {
              this.throw_d_explode_audio = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().GetAsset("Audio/Sound/WeaponEffect/ThreeExplode")) as GameObject).GetComponent<AudioSource>();
              this.throw_d_explode_audio.loop = false;
            }
            this.throw_d_explode_audio.Play();
          }
        }
      }
    }
  }
}
