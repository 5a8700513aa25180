/*
 * Breakable stone tied to a barrier. Once switched to StateActive, it shows an HP bar, counts its
 * Health down as a timer and plays a heartbeat, while accepted hits fill a gauge. A full gauge
 * breaks it with a flash; running out of time breaks it with an explosion query, sound and camera
 * shake. On breaking, SetState releases the barrier, and the stone later moves to StateDestroyed,
 * which frees the sounds and marks it dead. Every state change goes to the listener set by
 * SetStateChangedListener, and the view script reaches these methods through the overridden
 * transit names.
 */
namespace QuavaVan
{
    using UnityEngine;
	using System.Collections.Generic;

    public class NPC370Stone : BaseDynamicObject, IAttackeeV2, IAttackerV2, IDirectRatioAttacker
    {
        protected const int EntityTypeId = 536880384;

        public const int HitPoints = 100;
        public const int ShieldPoints = 100;
        public const int MaxHitLimit = 100000;
        public const float CooldownDuration = 60.0f;

        // Status ID
        public const int StateDormant = 0;
        public const int StateActive = 1;
        public const int StateBroken = 2;
        public const int StateDestroyed = 3;

        public const float BaseScale = 1.0f;
        public const float BeatInterval = 1.35f;

		protected bool Dead;

        /// <summary>
        /// Collects hit damage up to Threshold. Being full is what breaks the stone by attack.
        /// </summary>
        protected XPer Gauge;

        protected Flasher StoneFlasher;
        protected Flasher HitFlasher;

        /// <summary>
        /// Used as a countdown in seconds while active, not as hit points. Hits fill Gauge instead.
        /// </summary>
        protected float Health;

        /// <summary>
        /// Seconds before another hit is counted. It is reset to HitCooldownTime after each counted
        /// hit.
        /// </summary>
        protected float HitCooldown;
        protected float MaxHealth;
        protected float MaxHitDamage;
        protected float Threshold;
        protected float StaggerValue;
        protected float KnockbackForce;

        protected float ShakeStrength = 0.2f;
        protected float ShakeDuration = 3.0f;

        protected float HitCooldownTime = 0.2f;
        
        private int m_iCurStatus = 0;


        private System.Action<int> m_statChangCB;

        private BaseBarrier m_Barrier;

        private HPBar m_cHPBar;
        
        protected AudioSource ExplodeAudio;
        protected AudioSource GroundAudio;
		protected AudioSource HeartAudio;
		public float BeatTimer;

		public float BeatSpeed = 1.0f;

		public NPC370Stone(GameObject p_Prefab, int p_iCampID,
			int p_iX, int p_iZ, float p_fMaxHealth, float p_fMaxHitDamage,
			float p_fThreshold, float p_fStaggerValue, float p_fKnockbackForce, float p_fHitCooldownTime)
			: base(p_Prefab, EntityTypeId, p_iX, p_iZ, p_iCampID, true, false)
		{
			MaxHealth = p_fMaxHealth;
			MaxHitDamage = p_fMaxHitDamage;
			Threshold = p_fThreshold;
			StaggerValue = p_fStaggerValue;
			KnockbackForce = p_fKnockbackForce;
			HitCooldownTime = p_fHitCooldownTime;
			Dead = false;

			Gauge = new XPer(Threshold, false, MonoBasicLevel.levelManager.GetEntityGroupManager().AddPercentage);
			// Both flashers act on the first Renderer found under the entity: StoneFlasher for the
			// break flash, HitFlasher for single hit flashes.
			StoneFlasher = new Flasher(this.m_goEntity.GetComponentInChildren<Renderer>(), NPCData.HighlightColor, 0.04f, 0.04f, 0.04f, 2);
			HitFlasher = new Flasher(this.m_goEntity.GetComponentInChildren<Renderer>(), StaticObjectData.ivy, 0.04f, 0.04f, 0.04f, 1);
            // The barrier is generated at the stone's own spot and released when the stone breaks.
            m_Barrier = MonoBasicLevel.levelManager.GetBarrierPool().GenerateBarrier(p_iX, p_iZ);

			Health = MaxHealth;

			m_knRectTee.GetComponent<MonoNPC370StoneScript>().Init(this);

			ExplodeAudio = (GameObject.Instantiate(AssetBundleManager.getInstance().getObject("Audio/Sound/NPC/NPC370/NPC370FoxStoneExplode")) as GameObject).GetComponent<AudioSource>();
			ExplodeAudio.loop = false;
			GroundAudio = (GameObject.Instantiate(AssetBundleManager.getInstance().getObject("Audio/Sound/NPC/NPC370/NPC370FoxStoneGround")) as GameObject).GetComponent<AudioSource>();
			GroundAudio.loop = false;
			HeartAudio = (GameObject.Instantiate(AssetBundleManager.getInstance().getObject("Audio/Sound/NPC/NPC370/NPC370FoxStoneHeart")) as GameObject).GetComponent<AudioSource>();
			HeartAudio.loop = false;

            m_iCurStatus = StateDormant;

            // The HP bar sits 150 units above the stone. It is hidden by zero scale until
            // SetState(StateActive) scales it to one.
            m_cHPBar = new HPBar(m_knRectTee, new Vector3(0.0f, 150.0f, 0.0f));
            m_cHPBar.GetTransform().localScale = Vector3.zero;
        }

        protected override void UpdateEffects()
        {
            StoneFlasher.Flash();
            HitFlasher.Flash();
        }

        protected override void UpdateBehaviour()
        {
            if (m_iCurStatus == StateActive)
            {
                HitCooldown -= Time.deltaTime;
                // For example, MaxHealth 20 gives the player 20 s of active time before the
                // timeout break.
                Health -= Time.deltaTime;
                if (Health <= 0)
                {
                    SetState(StateBroken);
					PlayBreakEffect(false);
				}
				else 
				{
					// Heartbeat
					BeatTimer -= Time.deltaTime;
					if(BeatTimer <= 0){
						// Interval = 1.35 / (BeatSpeed × 1). For example, BeatSpeed 1.5 gives a
						// beat every 0.9 s. When muted, the timer still resets but nothing plays.
						BeatTimer = BeatInterval / (this.BeatSpeed * BaseScale);
						if(!AudioGeneralLogicV2.isMute()){
							// If the last beat is still sounding, it is stopped and the timer is
							// zeroed, so the beat plays again on the next active frame.
							if(HeartAudio.isPlaying)
							{
								HeartAudio.Stop();
								BeatTimer = 0.0f;
							}
							else
								HeartAudio.Play();
						}

					}

				}
            }
            else if (m_iCurStatus == StateBroken)
            {
                // Broken advances to Destroyed only after the gauge is full or the time has run
                // out, and the break flash has ended.
                if (Gauge.IsFull() || Health <= 0)
                {
                    // After a timeout no StoneFlasher flash was started, so the stone reaches
                    // StateDestroyed on the next frame. After a gauge break, it waits for the
                    // six-flash effect to end.
                    if (!StoneFlasher.IsFlashing())
                    {
                        this.SetState(StateDestroyed);
                    }
                }
            }
        }

        protected void PlayBreakEffect(bool p_bFlash)
        {
            if (p_bFlash)
            {
                StoneFlasher.StartFlash(6);
            }
            else
            {
                // The timeout explosion queries bodies around the stone before the sound and
                // shake.
                List<ICollision> list_ = InteractiveManager.GetBodyCollisionWithinRange(this, EntityData.player2, new int[] { 1, 45 });
                if (!AudioGeneralLogicV2.isMute())
                {
					ExplodeAudio.Play();
                }
				// Snaps the Y coordinate to the pseudo-3D value derived from z.
				TransformExtension.SetY(m_knRectTee, m_knRectTee.position.z * LevelConstants.PSEUDO_3D_Y_PARAM);

				MonoBasicLevel.levelManager.GetCameraController().ShockWave(ShakeStrength, ShakeDuration);
            }
        }

        public void DestroyAudio()
        {
            Dead = true;

            // Each sound object is destroyed after its clip length, so a sound already playing can
            // finish.
            UnityEngine.Object.Destroy(ExplodeAudio.gameObject, ExplodeAudio.clip.length);
            UnityEngine.Object.Destroy(GroundAudio.gameObject, GroundAudio.clip.length);
            UnityEngine.Object.Destroy(HeartAudio.gameObject, HeartAudio.clip.length);
        }

        public override bool IsDead()
        {
            return Dead;
        }

        public override int GetScore()
        {
            return ShieldPoints;
        }

        public override int GetCurrentHitPoints()
        {
            // Reports 100 only while active and 0 in every other state.
            if (m_iCurStatus != StateActive)
                return 0;

            return HitPoints;
        }

        public override int __n2b4c342f5433ebe591a1da77() => GetHitLimit();

        public override int GetHitLimit()
        {
            return MaxHitLimit;
        }

        public override float GetDamageMultiplier()
        {
            return 1.0f;
        }

        public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target) => CreateAttackData(target);

        public AttackData CreateAttackData(ICollision target)
        {
            Vector3 targetPos = target.GetPosition();

            return DataLogicV2.FinalizeAttackData(new AttackData(GetOwner(), 1f, (target.GetPosition().x - m_knRectTee.position.x < 0), true,
                KnockbackForce, Mathf.Atan2(targetPos.z - m_knRectTee.position.z, targetPos.x - m_knRectTee.position.x), AttackData.AttackFeature.Normal, AttackData.AttackType.Hurt,
				AttackData.AttackSource.EnergyDamage, AttackData.AttackRange.TargetPoint, AttackData.AttackMode.Normal, AttackData.AttackLevel.L0
                ));
        }

        public override bool IsHittable()
        {
            // Broken stones still count as hittable, but OnAttacked ignores hits on them.
            return (m_iCurStatus == StateActive || m_iCurStatus == StateBroken) && (m_knRectTee != null);
        }

        public bool __nccbc7e295b64b8522d1a9776(ICollision p_WeaponCollision, AttackData p_AttackData) => OnAttacked(p_WeaponCollision, p_AttackData);

        public bool OnAttacked(ICollision p_WeaponCollision, AttackData p_AttackData)
        {
            // Returns true even for ignored hits: when not active, when the gauge is already full,
            // or during cooldown.
            if (m_iCurStatus != StateActive || Gauge.IsFull() || HitCooldown > 0)
                return true;

            // Each hit is capped. For example, with MaxHitDamage 50, a computed 80 adds only 50 to
            // the gauge.
            float fHurt = Mathf.Min(MaxHitDamage, DataLogicV2.GetHPDamageAmount(this, p_AttackData));

			AttackData.AttackLevel sLevel = AttackData.AttackLevel.L0;

            Gauge.ChangeCurrPoint(fHurt);
			GameObject numberUI = MonoBasicLevel.levelManager.GetUIDamageNumberActor().ShowDamageText(sLevel, (int)fHurt, m_knRectTee.position, false);

            HitFlasher.StartFlash(1);

            // Breaking by gauge uses the flash path. The barrier is released inside SetState.
            if (Gauge.IsFull())
            {
                SetState(StateBroken);
                PlayBreakEffect(true);
            }

            m_cHPBar.SetPercent(Gauge.GetCurPer());
            // The HP bar shows the gauge percentage, so it fills as the stone is hit.
            HitCooldown = HitCooldownTime;

            return true;
        }

        public float GetRemainingHealth()
        {
            return Gauge.GetCurr();
        }

        public override Vector3 GetPosition()
        {
            return m_knRectTee.position;
        }

        public bool __na37473f76d4814e67eb34285(ICollision target) => IsAttackFromLeft(target);

        public bool IsAttackFromLeft(ICollision target)
        {
            Vector3 v3Target = target.GetPosition();
            return v3Target.x - m_knRectTee.position.x < 0;
        }

        public float __n43f49fdc2a29a7892a8ecf82() => GetStaggerValue();
        public float __ncbc2e44043c8b5adad4fc1a9() => GetPullReductionRadious();

        public float GetStaggerValue()
        {
            return StaggerValue;
        }

        public float GetPullReductionRadious()
        {
            return 0;
        }

        public float GetHealthRatio()
        {
            // Fraction of active time left. For example, 10 of 20 seconds gives 0.5.
            return Health / MaxHealth;
        }

        public void SetState(int id)
        {
            m_iCurStatus = id;
            if (m_iCurStatus == StateActive)
            {
                m_cHPBar.GetTransform().localScale = Vector3.one;
            } 
            else if(m_iCurStatus == StateBroken)
            {
                m_Barrier.Release();
                m_cHPBar.Hide();
            }
            else if (m_iCurStatus == StateDestroyed)
            {
                DestroyAudio();
            }

            // The listener is invoked unguarded, so SetStateChangedListener must run before the
            // first SetState call.
            m_statChangCB(m_iCurStatus);
        }

        public int GetState()
        {
            return m_iCurStatus;
        }

        public void SetStateChangedListener(System.Action<int> p_CB)
        {
            m_statChangCB = p_CB;
        }

		public void PlayGroundSound()
		{
			if(!AudioGeneralLogicV2.isMute())
				GroundAudio.Play();
		}

		public void SetBeatSpeed(float value)
		{
			this.BeatSpeed = value;
		}

		// The names the stone's view script (MonoNPC370StoneScript) calls.
		public override void setOnTransitFunc(System.Action<int> p0) => SetStateChangedListener(p0);
		public override void SetTransitState(int p0) => SetState(p0);
		public override int getCurTransit_ClientOnly() => GetState();
		public override float GetTransitTimer() => GetHealthRatio();
		public override void SetTransitTimer(float p0) => SetBeatSpeed(p0);
		/// <summary>
		/// Returns the raw seconds left rather than the ratio.
		/// </summary>
		public override float getKillTimer() => Health;
		public override void doBoom_ClientOnly() => PlayGroundSound();

        public override IEntity GetOwner()
        {
            // The owner is found by looking up this stone's own entityId in the entity manager.
            return MonoBasicLevel.levelManager.GetEntityManager().GetEntityByID(entityId);
        }
    }
}
