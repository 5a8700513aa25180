/*
 * A shielded enemy that walks to its target, strikes it at close range and fires a charged laser
 * while its shield holds. The constructor reads per-level stats from NPC_340_Data, swaps in
 * UniqueNPCData values for elites after base.Init, and builds a separate shield pool beside life.
 * UpdateAI runs a state machine (0 born, 1 idle, 2 chase, 3 death, 4 laser wind-up, 5 laser
 * firing), while UpdateAnimation drives animator flags and calls UpdateShield, which moves the
 * shield through stages 0, 1 and 2. OnDamaged and IsShieldBlocking send hits from the shielded
 * side to the shield instead of life.
 */
using UnityEngine;
using QuavaVan.Config;
using System;
using System.Collections.Generic;
using QuavaVan;

namespace QuavaVan
{
  /// <summary>
  /// DamageShield and IsShieldBlocking are the public shield entry points; the rest overrides
  /// BaseNPCG hooks.
  /// </summary>
  public class NPC_340: BaseNPCG, IAntiShieldee
  {
    /// <summary>This enemy's own move speed and active flag.</summary>
    protected new float moveSpeed;
    /// <summary>
    /// Declared with new, so this class reads these fields while code in the base type reads its
    /// own fields of the same names. isActive gates OnDamaged, DamageShield and the idle and chase
    /// states.
    /// </summary>
    protected new bool isActive;

    /// <summary>
    /// Order matters: plain stats come first, base.Init runs next, and only after it are IsElite
    /// and curUniqueNPCID read for the elite overrides. Born runs before the shield effect and glow
    /// material are looked up.
    /// </summary>
    public NPC_340(GameObject classData, int typeId, int tag, bool skipBorn, int maxLife, List<int> avatarId, List<int> classParam, List<int> confDirectParams, List<int> eliteAvatarId, List<int> orbsData, bool isGhost, bool born, int level)
    {
      int levelId = MonoBasicLevel.levelManager.GetLevelID();
      this.typeFlags = 805314816;
      this.score = 60;
      this.experience = NPC_340_Data.EXPERIENCE(levelId);
      this.bodyWidth = 66f;
      this.bodyDepth = 66f;
      this.bodyHeight = 120f;
      this.mass = 1f;
      this.sightRange = 866f;
      this.normalLife = NPC_340_Data.SHIELD_NORMAL_LIFE(levelId);
      this.attackInterval = 0.11f;
      this.attackRange = 90f;
      this.attackEnterDistance = 45f;
      this.attackExitDistance = 100f;
      this.depthScale = 0.8f;
      this.moveSpeed = 800f;
      this.groundDamage = NPC_340_Data.DAMAGE_GROUND(levelId);
      this.coins = 100;
      // laserLength, laserForce, laserThickness, laserDepthRange and laserDuration are static, so
      // this block rewrites them for every live NPC_340 each time one is built.
      laserDamage = NPC_340_Data.DAMAGE_LASER(levelId);
      laserLength = 1100f;
      laserForce = 50f;
      laserThickness = 40f;
      laserDepthRange = 20f;
      laserInterval = 3f;
      laserDuration = 2f;
      this.laserCooldown = NPC_340_Data.CD_LASER(levelId);
      // laserTimer only counts down in the idle state, so the first laser needs at least 0.5 s of
      // idle time.
      this.laserTimer = 0.5f;
      this.laserHitTimer = 0f;
      base.Init(classData, 805314816, typeId, tag, maxLife, avatarId, classParam, confDirectParams, eliteAvatarId, orbsData, isGhost, born, level);
      this.shieldLifeRate = NPC_340_Data.FRAGMENT_LIFE_RATE(levelId);
      this.laserCooldown = NPC_340_Data.CD_LASER(levelId);
      // Elites replace the shield rate, laser interval and laser damage with values keyed by
      // curUniqueNPCID.
      if (base.IsElite())
      {
        this.shieldLifeRate = UniqueNPCData.GetFragmentLifeRate(this.curUniqueNPCID);
        laserInterval = UniqueNPCData.damageLaserTime[this.curUniqueNPCID];
        laserDamage = UniqueNPCData.GetDamageLaser(this.curUniqueNPCID);
      }
      // The shield pool is sized from shieldLifeRate × maxLife, e.g. 0.5 × 1000 = 500, and is
      // given the execution manager's UpdateBossHpBar as its callback.
      this.shieldLife = new XPer(this.shieldLifeRate * this.maxLife, false, new System.Action<float, float, float>(MonoBasicLevel.levelManager.GetExecutionManager().UpdateBossHpBar));
      this.extraText = string.Empty;
      // Indexed by state number: 0.833 s born, 3.4 s death, 0.49 s laser wind-up. Entries 1, 2 and
      // 5 are zero because idle and chase are untimed and state 5 times itself with laserDuration.
      this.stateDurations = new float[]
      {
        0.833f,
        0f,
        0f,
        3.4f,
        0.49f,
        0f
      };
      this.bornStateName = "BaseLayer.NPC_340Born";
      this.runStateName = "BaseLayer.NPC_340Run";
      this.dieStateName = "BaseLayer.NPC_340Die";
      this.attack1StateName = "BaseLayer.NPC_340Attack_1";
      this.attack2StateName = "BaseLayer.NPC_340Attack_2";
      this.shoot1StateName = "BaseLayer.NPC_340Shoot_1";
      this.shootLoopStateName = "BaseLayer.NPC_340Shoot_Loop";
      this.shoot2StateName = "BaseLayer.NPC_340Shoot_2";
      AudioSource component = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Audio/Sound/NPC/NPC340Laser")) as GameObject).GetComponent<AudioSource>();
      component.loop = false;
      this.audioSources.Add(component);
      this.Born(skipBorn);
      // The shield flash sits under the shield joint at zero scale and stays hidden until
      // ShowShieldEffect sets its scale to one.
      this.shieldEffect = (UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/Particle/ShieldEffect")) as GameObject);
      this.shieldEffect.transform.position = this.mainRoot.position;
      this.shieldEffect.transform.parent = this.mainRoot.Find("BodyRoot/UpBody/Shiled/Shiled_J");
      this.shieldEffect.transform.localScale = Vector3.zero;
      this.shieldEffect.transform.localPosition += new Vector3(0f, -80f, 1f);
      // renderer.material gives this renderer its own material instance, so fading the glow alpha
      // affects only this enemy.
      this.glowMaterial = this.showRoot.transform.Find("NPC_340_Glow").renderer.material;
      this.glowTimer = 0f;
      this.bossLaserEffect = null;
      this.laserColor = NPC_340_Data.laserColor;
    }

    protected NPC_340()
    {
    }

    protected void InitBase(GameObject classData, int typeFlags, int typeId, int tag, int maxLife, List<int> avatarId, List<int> classParam, List<int> confDirectParams, List<int> eliteAvatarId, List<int> orbsData, bool isGhost, bool born, int level)
    {
      this.Init(classData, typeFlags, typeId, tag, maxLife, avatarId, classParam, confDirectParams, eliteAvatarId, orbsData, isGhost, born, level);
    }

    /// <summary>
    /// Clears motion, force and attack state and sets shield stage 0. With skipAnimation it goes
    /// straight to idle without the born timer; either way the animator's Shild flag is switched
    /// on.
    /// </summary>
    protected override void Born(bool skipAnimation)
    {
      this.idleVoiceTimer = UnityEngine.Random.value * 5f;
      this.velocityX = 0f;
      this.velocityZ = 0f;
      this.attackTimer = 0f;
      this.isInAttackRange = false;
      this.renderQueue = this.GetSkinnedMeshRenderer().materials[0].renderQueue;
      this.forceX = 0f;
      this.forceZ = 0f;
      this.shieldStage = 0;
      if (!skipAnimation)
      {
        // stateTimer starts exactly equal to stateDurations[0], which is what lets UpdateAI's
        // equality test play the born sound on the first born frame only.
        this.state = 0;
        this.stateTimer = this.stateDurations[0];
        this.StartBorn();
      }
      else
      {
        this.state = 1;
        this.animator.SetInteger("State", 1);
      }
      this.animator.SetBool("Shild", true);
    }

    /// <summary>
    /// Rebuilds the shield at full size from the current maxLife, using the same callback as the
    /// constructor.
    /// </summary>
    public override void ResetNPC()
    {
      base.ResetNPC();
      this.shieldLife = new XPer(this.shieldLifeRate * this.maxLife, false, new System.Action<float, float, float>(MonoBasicLevel.levelManager.GetExecutionManager().UpdateBossHpBar));
    }

    public override void OnRelease()
    {
      if (this.shieldEffect != null)
      {
        UnityEngine.Object.Destroy(this.shieldEffect);
      }
      if (this.laserEffect != null)
      {
        MonoBasicLevel.levelManager.GetParticleManager().Recycle(42, this.laserEffect);
        this.laserEffect = null;
      }
      base.OnRelease();
    }

    /// <summary>
    /// While the shield holds, this switches the mesh to its damaged look at half shield, fades the
    /// glow and retires the charge particle. When the shield hits zero, it hides the shield joints
    /// once by moving to stage 2.
    /// </summary>
    protected virtual void UpdateShield()
    {
      if (!this.shieldLife.IsReachZero())
      {
        // Runs once: e.g. a 500-point shield falling to 250 gives rate 0.5 and moves stage 0 to 1,
        // and the stage check stops it from repeating.
        if (this.shieldLife.GetValueRate() <= 0.5f && this.shieldStage == 0)
        {
          this.shieldStage = 1;
          // This edits a copy of the mesh owned by this renderer, so other renderers sharing the
          // original keep their look. Entries 68 to 71 are replaced by the four UVs in
          // NPC_340_Data.shieldDecorateUVs.
          SkinnedMeshRenderer skinRenderer = this.showRoot.transform.Find("NPC_Skin").renderer as SkinnedMeshRenderer;
          Mesh skinMesh = UnityEngine.Object.Instantiate(skinRenderer.sharedMesh) as Mesh;
          Vector2[] array = skinMesh.uv;
          for (int i = 0; i < 4; i++)
          {
            array[68 + i] = NPC_340_Data.shieldDecorateUVs[i];
          }
          skinMesh.uv = array;
          skinRenderer.sharedMesh = skinMesh;
        }
        if (this.glowTimer > 0f)
        {
          if (this.glowMaterial)
          {
            this.glowTimer -= Time.deltaTime;
            // With glowTimer set to 1 when a laser starts, alpha is 1 − 2|t − 0.5|: 0 at t = 1,
            // full at t = 0.5 and back to 0 at t = 0, so the glow pulses over one second.
            this.glowMaterial.color = new Color(1f, 1f, 1f, 1f - 2f*Mathf.Abs(this.glowTimer - 0.5f));
          }
        }
        if (this.laserChargeParticle != null)
        {
          // laserChargeTime is set to the 0.49 s wind-up. Once it runs out, emission is stopped
          // first, and the particle is only returned to the pool on a later frame when no
          // particles remain alive, so the visible ones finish.
          if (this.laserChargeTime > 0f)
          {
            this.laserChargeTime -= Time.deltaTime;
          }
          else
          {
            if (this.laserChargeParticle.GetTransform().particleSystem.IsAlive())
            {
              this.laserChargeParticle.GetTransform().particleSystem.Stop();
            }
            else
            {
              MonoBasicLevel.levelManager.GetShurikenPool().Recycle(7, this.laserChargeParticle);
              this.laserChargeParticle = null;
            }
          }
        }
      }
      else if (this.shieldStage != 2)
      {
        // Stage 2 guards this branch, so the animator flag and the three shield joints are changed
        // once. Zero scale hides the shield and its upper and lower decorations.
        this.shieldStage = 2;
        this.animator.SetBool("Shild", false);
        this.mainRoot.Find("BodyRoot/UpBody/Shiled/Shiled_J").localScale = new Vector3(0f, 0f, 0f);
        this.mainRoot.Find("BodyRoot/UpBody/Shiled/ShiledDecorate/ShiledDecorate_Up/ShiledDecorate_Up_J").localScale = new Vector3(0f, 0f, 0f);
        this.mainRoot.Find("BodyRoot/UpBody/Shiled/ShiledDecorate/ShiledDecorate_Down/ShiledDecorate_Down_J").localScale = new Vector3(0f, 0f, 0f);
      }
    }

    /// <summary>
    /// When in range, it turns toward the target, attacks on a timer and leaves range past the exit
    /// distance. Otherwise it moves straight toward the target. Entry at 45 and exit at 100 (plus
    /// target radius) keep it from toggling at the edge.
    /// </summary>
    protected override void UpdateChase()
    {
      if (!base.IsTargetAvailable())
      {
        return;
      }
      Vector3 vector = this.targetInterface.GetPosition();
      if (this.isInAttackRange)
      {
        // The sign of localScale.x is the facing. A target to the right makes it negative, and the
        // z scale supplies the magnitude so only the sign changes.
        float num = vector.x - this.mainRoot.position.x;
        if (num > 0f && this.mainRoot.localScale.x > 0f)
        {
          TransformExtension.SetLocalScaleX(this.mainRoot, -this.mainRoot.localScale.z);
        }
        else if (num < 0f && this.mainRoot.localScale.x < 0f)
        {
          TransformExtension.SetLocalScaleX(this.mainRoot, this.mainRoot.localScale.z);
        }
        // attackInterval is 0.11 s, so Attack runs about nine times a second while in range.
        this.attackTimer -= Time.deltaTime;
        if (this.attackTimer <= 0f)
        {
          this.attackTimer = this.attackInterval;
          this.Attack();
          // Checking isPlaying keeps the attack sound from restarting on every 0.11 s attack.
          if (!this.audioSources[2].isPlaying)
          {
            this.PlaySound(2, false);
          }
        }
        // The distance scales depth by depthScale 0.8: dx 60 and dz 50 give (60, 40), a distance
        // of about 72.1. With a target radius of 30, this exits above 130.
        if (!base.IsTargetAvailable() || Vector2.Distance(new Vector2(0f, 0f), new Vector2(vector.x - this.mainRoot.position.x, (vector.z - this.mainRoot.position.z) * this.depthScale)) > this.attackExitDistance + this.targetInterface.GetRadius())
        {
          this.StopAttack();
        }
      }
      else
      {
        // Moves along the normalized ground direction at moveSpeed (800 units/s). The new y is
        // derived from the new z times DEPTH_HEIGHT_RATE.
        Vector2 vector2 = new Vector2(vector.x - this.mainRoot.position.x, vector.z - this.mainRoot.position.z);
        Vector2 vector3 = vector2.normalized;
        float num2 = vector3.x * this.moveSpeed * Time.deltaTime;
        float num3 = vector2.normalized.y * this.moveSpeed * Time.deltaTime;
        this.mainRoot.position = new Vector3(this.mainRoot.position.x + num2, (this.mainRoot.position.z + num3) * LevelConstants.DEPTH_HEIGHT_RATE, this.mainRoot.position.z + num3);
        if (Vector2.Distance(new Vector2(0f, 0f), new Vector2(vector.x - this.mainRoot.position.x, (vector.z - this.mainRoot.position.z) * this.depthScale)) < this.attackEnterDistance + this.targetInterface.GetRadius())
        {
          this.isInAttackRange = true;
          // Starting attackTimer at the full interval delays the first hit by 0.11 s after
          // entering range.
          this.attackTimer = this.attackInterval;
          this.StartAttack();
        }
      }
    }

    /// <summary>
    /// Dead enemies ignore hits, and a broken shield makes the body flash. An inactive enemy takes
    /// nothing. A hit whose direction flag differs from the facing, with the shield up, not Level4
    /// and not TransparentDefence, goes to the shield and returns early, so life and base handling
    /// are skipped. Every other hit sets isHit and goes to the base.
    /// </summary>
    protected override void OnDamaged(bool attacker, float damage, AttackData.AttackFeature feature, AttackData.AttackType type, AttackData.AttackLevel level, AttackData.AttackRange range, AttackData.AttackMode mode, IEntity receiver)
    {
      if (this.life.IsReachZero())
      {
        return;
      }
      if (this.shieldLife.IsReachZero())
      {
        this.oav.StartFlash(1);
      }
      if (!this.isActive)
      {
        return;
      }
      if (attacker != this.IsFacingLeft() && !this.shieldLife.IsReachZero())
      {
        if (!this.IsDead() && level != AttackData.AttackLevel.Level4 && feature != AttackData.AttackFeature.TransparentDefence)
        {
          this.shieldLife.Decrease(damage);
          this.ShowShieldEffect();
          // Bully numbers stack. If the last number sits less than damageNumberSpacing above this
          // enemy's position plus 90, all are pushed up by the shortfall. For example, spacing 40
          // and a gap of 20 push each number up 20. A destroyed last number counts as a full
          // spacing, so nothing moves.
          if (mode == AttackData.AttackMode.Bully)
          {
            GameObject damageNumber = MonoBasicLevel.levelManager.GetDamageTextManager().ShowDamage(level, (int)damage, this.mainRoot.position, true);
            if (this.damageNumbers.Count > 0)
            {
              float num = (this.damageNumbers[this.damageNumbers.Count - 1] != null) ? (this.damageNumbers[this.damageNumbers.Count - 1].transform.position.y - this.GetPosition().y - 90f) : this.damageNumberSpacing;
              if (num < this.damageNumberSpacing)
              {
                for (int i = 0; i < this.damageNumbers.Count; i++)
                {
                  if (this.damageNumbers[i])
                  {
                    TransformExtension.TranslateY(this.damageNumbers[i].transform, this.damageNumberSpacing - num);
                  }
                }
              }
            }
            this.damageNumbers.Add(damageNumber);
          }
          else
          {
            GameObject gameObject = MonoBasicLevel.levelManager.GetDamageTextManager().ShowDamage(level, (int)damage, this.mainRoot.position, false);
          }
          return;
        }
      }
      this.isHit = true;
      base.OnDamaged(attacker, damage, feature, type, level, range, mode, receiver);
    }

    public override void AddForce(int force, float angle)
    {
      if (this.life.IsReachZero())
      {
        return;
      }
      // The force is scaled, then truncated by the int cast: 100 × (0.5 × 1 × 1.2) = 60.
      force = (int)(force * (this.forceResistance * this.forceRate * NPCData.GetForceRate(MonoBasicLevel.levelManager.GetLevelID(), this.GetDifficulty(null))));
      // During death (state 3) force is ignored. Otherwise it ends any melee attack, adds to the
      // accumulated force and marks the hit as a retreat for UpdateAnimation.
      if (this.state != 3)
      {
        if (this.isInAttackRange)
        {
          this.isInAttackRange = false;
          this.StopAttack();
        }
        this.forceX += force * Mathf.Cos(angle);
        this.forceZ += force * Mathf.Sin(angle);
        this.isHitRetreat = true;
      }
    }


    /// <summary>
    /// Takes damage straight from the attack data, with no facing check, and shows it as a Level1
    /// number; it does nothing while inactive.
    /// </summary>
    public void DamageShield(AttackData data)
    {
      if (this.isActive)
      {
        this.shieldLife.Decrease(data.GetDamage());
        MonoBasicLevel.levelManager.GetDamageTextManager().ShowDamage(AttackData.AttackLevel.Level1, (int)data.GetDamage(), this.mainRoot.position, false);
      }
    }


    public bool IsShieldBlocking(bool attackDir)
    {
      // Uses the same direction test as OnDamaged, so both agree on which side the shield covers.
      return attackDir != this.IsFacingLeft() && !this.shieldLife.IsReachZero() && !this.IsDead();
    }

    protected override bool CanStartChase()
    {
      bool result = base.CanStartChase();
      return result;
    }

    /// <summary>
    /// Used from idle, knockback, laser aborts and chase exits. It returns to idle unless dying,
    /// recycles the laser effect only while in use, clears the glow, returns the charge particle at
    /// once and stops the laser sound.
    /// </summary>
    public override void StopAttack()
    {
      base.StopAttack();
      this.isInAttackRange = false;
      this.attackTimer = 0f;
      if (!this.life.IsReachZero())
      {
        if (this.state != 3)
        {
          this.state = 1;
          this.stateTimer = this.stateDurations[1];
          this.animator.SetInteger("State", 1);
        }
      }
      if (this.laserEffect != null && this.laserEffect.IsInUse())
      {
        MonoBasicLevel.levelManager.GetParticleManager().Recycle(42, this.laserEffect);
        this.laserEffect = null;
      }
      if (this.glowMaterial)
      {
        this.glowMaterial.color = new Color(1f, 1f, 1f, 0f);
      }
      if (this.laserChargeParticle != null)
      {
        MonoBasicLevel.levelManager.GetShurikenPool().Recycle(7, this.laserChargeParticle);
        this.laserChargeParticle = null;
      }
      this.StopSound(4);
    }

    protected override void UpdateAI()
    {
      switch (this.state)
      {
        case 0:
          // True only on the first born frame, because stateTimer is set to exactly this value in
          // Born and is decremented right after.
          if (this.stateTimer == this.stateDurations[0])
          {
            this.PlaySound(1, false);
          }
          this.stateTimer -= Time.deltaTime;
          if (this.stateTimer <= 0f)
          {
            this.state = 1;
            this.animator.SetInteger("State", 1);
          }
          break;
        case 1:
          if (this.isActive)
          {
            this.UpdateTarget();
            this.MoveToBasePoint();
            if (this.isInAttackRange)
            {
              this.StopAttack();
            }
            this.laserTimer -= Time.deltaTime;
            // Out of bounds, MoveToBasePoint steers it back, and both chase and laser are skipped.
            if (!this.IsOutOfBackUpBound() && !this.IsOutOfRightBound() && !this.IsOutOfFrontUpBound())
            {
              // Chasing and the laser are checked separately. If both qualify in one frame, the
              // laser branch runs last and the state ends as 4.
              if (this.CanStartChase())
              {
                this.state = 2;
                this.stateTimer = this.stateDurations[2];
                this.animator.SetInteger("State", 2);
              }
              // A laser needs the timer done, not busy, a target, the shield up, a depth gap under
              // laserDepthRange (20), a horizontal gap under laserLength (1100) and no charm.
              if (!this.IsBusy() && this.laserTimer <= 0f)
              {
                if (this.IsTargetAvailable())
                {
                  if (!this.shieldLife.IsReachZero())
                  {
                    Vector3 vector = this.targetInterface.GetPosition();
                    if (Mathf.Abs(vector.z - this.mainRoot.position.z) < laserDepthRange)
                    {
                      Vector3 vector2 = this.targetInterface.GetPosition();
                      if (Mathf.Abs(vector2.x - this.mainRoot.position.x) < laserLength)
                      {
                        if (!this.IsCharmed())
                        {
                          Vector3 vector3 = this.targetInterface.GetPosition();
                          float num = vector3.x - this.mainRoot.position.x;
                          if (num > 0f)
                          {
                            Vector3 localScale = this.mainRoot.localScale;
                            if (localScale.x > 0f)
                            {
                              TransformExtension.SetLocalScaleX(this.mainRoot, -this.mainRoot.localScale.z);
                            }
                          }
                          if (num < 0f)
                          {
                            Vector3 localScale2 = this.mainRoot.localScale;
                            if (localScale2.x < 0f)
                            {
                              TransformExtension.SetLocalScaleX(this.mainRoot, this.mainRoot.localScale.z);
                            }
                          }
                          // The timer only counts in idle, so shots are at least 0.49 + 2 + 3 =
                          // 5.49 s apart with default values.
                          this.laserTimer = laserInterval;
                          this.state = 4;
                          this.stateTimer = this.stateDurations[4];
                          this.animator.SetInteger("State", 4);
                          // The beam starts 75 ahead and 92 up; elites use 92 × 1.3 = 119.6 to
                          // match their larger body.
                          Vector3 offset = new Vector3((!this.IsFacingLeft()) ? 75f : -75f, 92f * ((!this.IsElite()) ? 1f : 1.3f), -10f);
                          if (this.laserEffect != null)
                          {
                            MonoBasicLevel.levelManager.GetParticleManager().Recycle(42, this.laserEffect);
                            this.laserEffect = null;
                          }
                          // The effect lives for the wind-up plus the firing time: 0.49 + 2 = 2.49
                          // s.
                          this.laserEffect = MonoBasicLevel.levelManager.GetParticleManager().SpawnLaserEffect(this.mainRoot.position + offset, this.IsFacingLeft(), this.stateDurations[4] + laserDuration, this.laserColor);
                          Vector3 localPosition = new Vector3((!this.IsFacingLeft()) ? 115f : -115f, 92f * ((!this.IsElite()) ? 1f : 1.3f), -10f);
                          // laserChargeTime equals the wind-up, so UpdateShield stops the charge
                          // glow as firing begins.
                          if (this.laserChargeParticle == null)
                          {
                            this.laserChargeParticle = MonoBasicLevel.levelManager.GetShurikenPool().Spawn(7, this.mainRoot.position + localPosition);
                            if (this.laserChargeParticle != null)
                            {
                              this.laserChargeTime = this.stateDurations[4];
                              this.laserChargeParticle.GetTransform().particleSystem.startColor = this.laserColor;
                            }
                          }
                          if (this.glowMaterial)
                          {
                            this.glowTimer = 1f;
                          }
                          this.PlaySound(4, false);
                        }
                      }
                    }
                  }
                }
              }
            }
          }
          break;
        case 2:
          if (this.isActive)
          {
            this.UpdateChase();
          }
          break;
        case 3:
          this.UpdateDeath();
          // The 3.4 s death timer is only counted here; UpdateDeath handles the rest.
          this.stateTimer -= Time.deltaTime;
          // The death blink starts once stateTimer drops to 0.72. With the 3.4-second death
          // duration that is about 2.68 seconds in.
          if (this.stateTimer <= 0.72f && !this.dieFadeOut.IsFlashing())
          {
            this.dieFadeOut.StartFlash(6);
          }
          break;
        case 4:
          // After the 0.49 s wind-up, state 5 reuses stateTimer for laserDuration.
          this.stateTimer -= Time.deltaTime;
          if (this.stateTimer <= 0f)
          {
            this.state = 5;
            this.animator.SetInteger("State", 5);
            this.stateTimer = laserDuration;
          }
          break;
        case 5:
          // On expiry it returns to idle and clears knockback, but UpdateLaser still runs for this
          // last frame.
          this.stateTimer -= Time.deltaTime;
          if (this.stateTimer <= 0f)
          {
            this.state = 1;
            this.animator.SetInteger("State", 1);
            this.forceX = 0f;
            this.forceZ = 0f;
          }
          // Leaving bounds or losing the shield ends the laser through StopAttack, which also puts
          // it back to idle.
          if (!this.IsOutOfBackUpBound() && !this.IsOutOfRightBound() && !this.IsOutOfFrontUpBound() && !this.shieldLife.IsReachZero())
          {
            this.UpdateLaser();
          }
          else
          {
            this.StopAttack();
          }
          break;
        default:
          throw new MoleExceptions.InvalidStateException();
      }
    }

    /// <summary>
    /// Picks the target's position, or the throng position without one. If out of bounds, it
    /// instead uses an offset from its own position, checked in the order front-up, back-up, right.
    /// The chosen point goes to CollisionManager.kjs.
    /// </summary>
    protected void MoveToBasePoint()
    {
      if (this.IsImmobile())
      {
        return;
      }
      Vector3 basePosition = this.mainRoot.position;
      if (this.IsTargetAvailable())
      {
        basePosition = this.targetInterface.GetPosition();
      }
      else if (this.IsCharmed())
      {
        basePosition = MonoBasicLevel.levelManager.GetThrongPosition().GetPosition();
      }
      else
      {
        basePosition = MonoBasicLevel.levelManager.GetThrongPosition().GetPosition();
      }
      if (this.IsOutOfFrontUpBound())
      {
        basePosition = this.mainRoot.position + this.basePointFrontUp;
      }
      else if (this.IsOutOfBackUpBound())
      {
        basePosition = this.mainRoot.position + this.basePointBackUp;
      }
      else if (this.IsOutOfRightBound())
      {
        basePosition = this.mainRoot.position + this.basePointRight;
      }
      CollisionManager.kjs(this, basePosition);
    }

    protected void UpdateLaser()
    {
      this.laserHitTimer -= Time.deltaTime;
      // Hit queries run every 0.25 s, about 8 per 2 s beam. Charmed enemies aim at monsters
      // instead of avatars.
      if (this.laserHitTimer <= 0f)
      {
        this.laserHitTimer = 0.25f;
        int[] targetMask = (!this.IsCharmed()) ? EntityData.avatarMaskLayer : EntityData.monsterMaskLayer;
        List<ICollision> list = InteractiveManager.nyz(this, laserThickness, laserLength, targetMask, new int[] { 1 });
      }
      // Both effects follow the body every frame, using the same offsets they were spawned with.
      if (this.laserEffect != null)
      {
        if (this.laserEffect.IsInUse())
        {
          Vector3 position = new Vector3((!this.IsFacingLeft()) ? 75f : -75f, 92f * ((!this.IsElite()) ? 1f : 1.3f), -10f);
          this.laserEffect.GetTransform().position = this.mainRoot.position + position;
        }
      }
      if (this.laserChargeParticle != null)
      {
        if (this.laserChargeParticle.IsInUse())
        {
          Vector3 position2 = new Vector3((!this.IsFacingLeft()) ? 115f : -115f, 92f * ((!this.IsElite()) ? 1f : 1.3f), -10f);
          this.laserChargeParticle.GetTransform().position = this.mainRoot.position + position2;
        }
      }
    }

    public override void Die(bool attacker, bool bully)
    {
      // Death animation and timer are set only if base.Die left it not yet dead. The laser
      // effects, glow, charge particle and laser sound are cleared either way.
      base.Die(attacker, bully);
      if (!this.IsDead())
      {
        this.animator.SetInteger("State", 3);
        this.stateTimer = this.stateDurations[3];
      }
      if (this.bossLaserEffect != null)
      {
        MonoBasicLevel.levelManager.GetParticleManager().Recycle(38, this.bossLaserEffect);
        this.bossLaserEffect = null;
      }
      if (this.laserEffect != null)
      {
        MonoBasicLevel.levelManager.GetParticleManager().Recycle(42, this.laserEffect);
        this.laserEffect = null;
      }
      if (this.glowMaterial != null)
      {
        this.glowMaterial.color = new Color(1f, 1f, 1f, 0f);
      }
      if (this.laserChargeParticle != null)
      {
        MonoBasicLevel.levelManager.GetShurikenPool().Recycle(7, this.laserChargeParticle);
        this.laserChargeParticle = null;
      }
      this.StopSound(4);
    }

    public override void Freeze(float seconds)
    {
      if (this.life.IsReachZero())
      {
        return;
      }
      this.ReportEvent(1, 116);
      this.ReportEvent(1, 135);
      // Freeze time is scaled, e.g. 2 s × freezeTimeRate 0.5 × level rate 1 = 1 s. The buff
      // receives shieldStage + 1, a value from 1 to 3.
      if (this.freezeModifier != null)
      {
        seconds *= this.freezeTimeRate;
      }
      seconds *= NPCData.GetFreezeRate(MonoBasicLevel.levelManager.GetLevelID(), this.GetDifficulty(null));
      bool isStrong = this.buffManager.AddBuff(new NPCFreezeBuff(this, seconds, this.shieldStage + 1));
    }

    /// <summary>
    /// Runs only when neither paused nor frozen, and UpdateShield is called from here, so shield
    /// stages, glow and charge particle also pause then.
    /// </summary>
    protected override void UpdateAnimation()
    {
      if (!this.IsPaused() && !this.IsFrozen())
      {
        this.animator.speed = 1f;
        AnimatorStateInfo currentAnimatorStateInfo = this.animator.GetCurrentAnimatorStateInfo(0);
        if (currentAnimatorStateInfo.nameHash == Animator.StringToHash(this.runStateName))
        {
          // States 0 and 1 keep the animator on 1 while the run clip plays.
          if (this.state < 2)
          {
            this.animator.SetInteger("State", 1);
          }
          if (this.state != 3)
          {
            if (this.isHit)
            {
              if (this.isHitRetreat)
              {
                this.animator.SetBool("OnHitRetreat", true);
              }
              else
              {
                this.animator.SetBool("OnHit", true);
              }
              this.odx.kji(3);
            }
            else
            {
              this.animator.SetBool("OnHit", false);
              this.animator.SetBool("OnHitRetreat", false);
            }
            // The idle voice repeats at random gaps between 0 and 5 s.
            if (this.idleVoiceTimer >= 0f)
            {
              this.idleVoiceTimer -= Time.deltaTime;
            }
            if (this.idleVoiceTimer < 0f)
            {
              this.idleVoiceTimer = UnityEngine.Random.value * 5f;
              this.odx.kji(2);
            }
          }
        }
        else if (currentAnimatorStateInfo.nameHash == Animator.StringToHash(this.dieStateName) || currentAnimatorStateInfo.nameHash == Animator.StringToHash(this.deadStateName))
        {
          // State −1 tells the animator the death clip is already reached.
          this.animator.SetInteger("State", -1);
          if (!this.IsDead())
          {
            this.odx.kji(4);
          }
        }
        this.UpdateShield();
      }
    }

    public XPer GetShieldLife()
    {
      return this.shieldLife;
    }

    public override float GetTotalLifeRate()
    {
      // Life and shield are summed: (600 + 100) / (1000 + 500) ≈ 0.467.
      return (this.GetLife().GetValue() + this.shieldLife.GetValue()) / (this.GetLife().GetMax() + this.shieldLife.GetMax());
    }

    public override BaseNPC Clone()
    {
      // After the base copy, the clone's shield gets this shield's current value.
      NPC_340 npc = base.Clone() as NPC_340;
      npc.GetShieldLife().SetValue(this.shieldLife.GetValue());
      return npc;
    }

    public override AttackData GetAttackData(ICollision collisionObject)
    {
      Vector3 vector = collisionObject.GetPosition();
      float num = this.groundDamage;
      AttackData.AttackRange range = AttackData.AttackRange.Normal;
      float atk = this.attackForce;
      // State 5 swaps in laser damage, Large range and laserForce. The angle points from this
      // enemy to the hit object on the x–z plane.
      if (this.state == 5)
      {
        num = laserDamage;
        range = AttackData.AttackRange.Large;
        atk = laserForce;
      }
      return DataLogicV2.AdjustSlipperyTimeByWeapon(new AttackData(this.GetEntityId(), num, this.IsFacingLeft(), true, atk, Mathf.Atan2(vector.z - this.mainRoot.position.z, vector.x - this.mainRoot.position.x), AttackData.AttackFeature.Normal, AttackData.AttackType.FixPosition, AttackData.AttackSource.Normal, range, AttackData.AttackMode.UnSync, AttackData.AttackLevel.Level1));
    }

    public override SkinnedMeshRenderer GetSkinnedMeshRenderer()
    {
      // Looked up by child name on every call; Born and UpdateShield rely on this same child.
      return this.showRoot.transform.Find("NPC_Skin").renderer as SkinnedMeshRenderer;
    }

    /// <summary>
    /// Restarts the flash, makes it visible and jitters it: x within ±10, y between −116 and −56
    /// around the shield joint.
    /// </summary>
    protected void ShowShieldEffect()
    {
      this.shieldEffect.animation.Play("ShieldEffectAni");
      this.shieldEffect.transform.localScale = Vector3.one;
      Vector2 insideUnitCircle = UnityEngine.Random.insideUnitCircle;
      this.shieldEffect.transform.localPosition = new Vector3(insideUnitCircle.x * 10f, (insideUnitCircle.y - 0.2f) * 30f - 80f, 1f);
    }

    protected const float IDLE_VOICE_MAX_INTERVAL = 5f;

    protected const int LASER_SOUND = 4;

    /// <summary>
    /// The switch in UpdateAI uses these values literally; death is state 3 and has no constant
    /// here.
    /// </summary>
    protected const int STATE_LASER = 5;

    protected const float LASER_START_DELAY = 0.5f;

    protected const int STATE_BORN = 0;

    protected const int STATE_IDLE = 1;

    protected const int STATE_CHASE = 2;

    protected const string SHIELD_EFFECT_ANIMATION = "ShieldEffectAni";

    protected const int STATE_SHOOT = 4;

    /// <summary>
    /// Set in the constructor to the same value passed to base.Init.
    /// </summary>
    protected int typeFlags;

    protected float idleVoiceTimer;

    protected int renderQueue;

    protected string attack1StateName;

    protected string attack2StateName;

    /// <summary>
    /// laserDamage and laserInterval are per instance. The other laser fields are static, so each
    /// constructor writes them for every instance of this class.
    /// </summary>
    protected float laserDamage;

    protected static float laserThickness;

    protected static float laserLength;

    protected static float laserForce;

    public static Vector2 laserOffset;

    public static float laserDepthRange;

    public float laserInterval;

    public static float laserDuration;

    protected string shoot1StateName;

    protected string shootLoopStateName;

    protected string shoot2StateName;

    /// <summary>
    /// Counts down only in idle and is reset to laserInterval when a laser starts.
    /// </summary>
    protected float laserTimer;

    /// <summary>
    /// Period of laser hit queries, reset to 0.25 s after each query.
    /// </summary>
    protected float laserHitTimer;

    protected BossLaserEffectParticle bossLaserEffect;

    protected XPer shieldLife;

    /// <summary>
    /// Fraction of maxLife used for the shield size; re-applied by ResetNPC.
    /// </summary>
    protected float shieldLifeRate;

    /// <summary>
    /// 0 whole, 1 after half damage with the damaged mesh, 2 broken; also feeds the freeze buff.
    /// </summary>
    protected int shieldStage;

    protected Material glowMaterial;

    /// <summary>
    /// Set to 1 when a laser starts and counted down to drive the glow pulse.
    /// </summary>
    protected float glowTimer;

    protected string extraText;

    public Color laserColor;

    protected GameObject shieldEffect;

    protected NPCLaserEffect laserEffect;

    /// <summary>
    /// Pooled particle shown during wind-up; null when no particle is active.
    /// </summary>
    protected BaseShurikenParticle laserChargeParticle;

    /// <summary>
    /// Seconds of wind-up left before UpdateShield stops the charge particle.
    /// </summary>
    protected float laserChargeTime;
  }
}
