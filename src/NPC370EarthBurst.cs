/*
 * Runs a timed ground-burst effect that repeatedly damages the player side while it lasts, then
 * removes itself. The constructor fixes a total duration of 0.5 + lifeTime + 3 seconds and counts
 * it down in clipTime. HandleAngularVelocity maps the elapsed time to particle phases: fast dust,
 * then a pause, then the main effect. UpdatePosition runs hit checks and camera shake at
 * 0.5-second intervals during the main phase. A static counter shared by all bursts limits how
 * many burst sounds start at once, and ResetItem sets it back to zero.
 */
using UnityEngine;

namespace QuavaVan {
	public class NPC370EarthBurst : BaseDynamicObject, IAttackerV2 {

		private const int typeEntityDataNPCThrowAttacker = 0x20002A00;
		/// <summary>
		/// Length of the opening dust phase; the constructor's lifeTime parameter hides this name,
		/// so it is reached as NPC370EarthBurst.lifeTime.
		/// </summary>
		private const float lifeTime = 0.5f;
		private const float graphTime = 3f;
		/// <summary>
		/// Interval between hit checks, and also the length of the fast dust phase.
		/// </summary>
		private const float deltaHitTime = 0.5f;
		/// <summary>
		/// Hit checks stop once clipTime falls to this value or below.
		/// </summary>
		private const float hitCheckTime = 1.15f;
		private const float hitTime = 2f;
		private const float smokeTime = 3f;
		/// <summary>
		/// States for each instance's sound: not started, playing and counted, or finished or
		/// skipped.
		/// </summary>
		private const int clipNull = 0;
		private const int clipPlaying = 1;
		private const int clipEnd = 2;

		private bool dead;
		private float distance = 0.2f;
		private float explosionDamage = 3f;
		private float weaponAtk;
		private float weaponHalfRadius;
		private float weaponDeltaTime;
		private float weaponLifeTime;
		private float weaponRadian = 1f;
		private float clipTime;
		private float time;
		protected AudioSource fxClip;

		/// <summary>
		/// Counts burst sounds currently playing across all instances; being static, it outlives
		/// any single burst.
		/// </summary>
		private static int totalSpearFX;

		private Transform m_NPC370EarthBurst_root;
	    private int m_NPC370EarthBurst_state;

		public NPC370EarthBurst(GameObject gameObject, Vector3 position,
			int super, float atk, float halfRadius, float lifeTime, float radian)
			: base (gameObject, typeEntityDataNPCThrowAttacker, position.x, position.z, super, true, false) {

			this.dead = false;
			this.weaponAtk = atk;
			this.weaponHalfRadius = halfRadius;
			this.weaponDeltaTime = lifeTime;
			// Example: lifeTime 1 gives 0.5 + 1 + 3 = 4.5 seconds. The main phase starts when
			// clipTime reaches 3, that is after 1.5 seconds, which is exactly where the pause
			// phase in HandleAngularVelocity ends.
			this.weaponLifeTime = NPC370EarthBurst.lifeTime + this.weaponDeltaTime + graphTime;
			this.weaponRadian = radian;
			this.clipTime = this.weaponLifeTime;
			// Starting at 0 makes the first hit check fire on the first frame of the main phase.
			this.time = 0f;

			// Root of the particle hierarchy; DestroySelf clears it so HandleAngularVelocity stops
			// touching it.
			this.m_NPC370EarthBurst_root = this.transform.Find ("NPC_370EarthBurst");

	        ((Renderer)m_NPC370EarthBurst_root.renderer).materials[0].renderQueue = 3100;
	        ((Renderer)m_NPC370EarthBurst_root.Find("smoke").renderer).materials[0].renderQueue = 3100;
	        ((Renderer)m_NPC370EarthBurst_root.Find("Star").renderer).materials[0].renderQueue = 3100;
	        ((Renderer)m_NPC370EarthBurst_root.Find("BottomShimmer").renderer).materials[0].renderQueue = 3100;

	        this.fxClip = ((AudioSource) ((GameObject) GameObject.Instantiate (
				AssetBundleManager.GetInstance().AssetBundleLoad ("Audio/Sound/NPC/NPC370/NPC370FoxEarthSingle"))).GetComponent<AudioSource> ());
			fxClip.loop = false;

			this.m_NPC370EarthBurst_state = clipNull;
		}

		public static void ResetItem()
		{
			// 全局
			NPC370EarthBurst.totalSpearFX = 0;
		}

		/// <summary>
		/// Elapsed time is weaponLifeTime − clipTime. The branches are tested in order, so a level
		/// pause overrides every phase.
		/// </summary>
		protected override void HandleAngularVelocity() {
			if (this.m_NPC370EarthBurst_root == null)
				return;

			if (MonoBasicLevel.levelManager.IsPaused ()) {
				// 暂停播放
				ShurikenParticleManager.Pause(m_NPC370EarthBurst_root);
			}
			else if(this.weaponLifeTime - this.clipTime < deltaHitTime) {
				// 显示尘土飞扬效果
				ShurikenParticleManager.Play(m_NPC370EarthBurst_root);
				// 加速播放
				ShurikenParticleManager.zm(m_NPC370EarthBurst_root, 4f);
			}
			else if( this.weaponLifeTime - this.clipTime < deltaHitTime + this.weaponDeltaTime ) {
				// 关闭尘土飞扬效果
				ShurikenParticleManager.Pause(m_NPC370EarthBurst_root);
			}
			else if( this.clipTime <= graphTime) {
				// 播放其他效果
				ShurikenParticleManager.Play(m_NPC370EarthBurst_root);
				ShurikenParticleManager.zm(m_NPC370EarthBurst_root, 1f);
			}
		}

		protected override void UpdatePosition() {

			// Counts the total duration down; every phase and check keys off this value.
			this.clipTime -= Time.deltaTime;

			if ( this.clipTime <= 0 ) {
				// Perform explode when it ends.
				this.dead = true;
			} else {
				// 触发爆炸的时间
				if ( this.clipTime <= graphTime) {
					// 间隔触发
					this.time -= Time.deltaTime;
					// With the 0.5 interval and the 1.15 cutoff, checks land at about clipTime 3,
					// 2.5, 2 and 1.5, so each burst makes four hits and shakes, give or take frame
					// timing.
					if (this.time <= 0f && this.clipTime > hitCheckTime) {
						this.time = deltaHitTime;
						// Only player2 entities with attack interactions are queried; no owner
						// side is consulted.
						InteractiveManager.GetCollisionAABB_List (this, EntityData.player2, new int[]{InteractionClassifier.attack});
						MonoBasicLevel.levelManager.GetInteractiveCameraManager ().AddShake(this.distance, this.explosionDamage);
					}

					// Handle audio
					if (!AudioGeneralLogicV2.IsMuted ()) {
						// When audio is muted the state stays at clipNull, so the sound can still
						// start on a later frame if audio is unmuted during the main phase.
						if(m_NPC370EarthBurst_state == clipNull) {
							// 触发播放时检查是否播完所有
							if(NPC370EarthBurst.totalSpearFX > 3) {
								// 丢弃剩余的
								m_NPC370EarthBurst_state = clipEnd;
							} else {
								// 播放
								NPC370EarthBurst.totalSpearFX++;
								// Starting is allowed while the counter is 0 to 3, so at most four
								// burst sounds count as playing at once.
								this.fxClip.Play ();
								m_NPC370EarthBurst_state = clipPlaying;
							}

						}
						else if(m_NPC370EarthBurst_state == clipPlaying) {
							// 尝试跳出播放
							if ( !this.fxClip.isPlaying ) {
								// 播放完毕
								NPC370EarthBurst.totalSpearFX--;
								// Gives back this burst's slot; each instance takes and returns at
								// most one.
								m_NPC370EarthBurst_state = clipEnd;
							}
						}
					}
				}
			}
		}

		public void MarkForDestroy() {
			this.dead = true;
		}

		public override bool CheckToBeDeleted() {
			return this.dead;
		}

		public override void FixedUpdatePosition() {
			base.FixedUpdatePosition ();
		}

		public override void DestroySelf(){
			base.DestroySelf ();
			// The sound object lives on for its clip length after the burst is gone.
			UnityEngine.Object.Destroy (this.fxClip.gameObject, this.fxClip.clip.length);
			this.m_NPC370EarthBurst_root = null;
		}

		public override int GetWeaponId() {
			return (int)this.weaponHalfRadius;
		}

		public override float GetWeaponScaleV2() {
			return 1f;
		}

		public AttackData CalAttackData(ICollision collision) {
			Vector3 position = collision.GetPosition ();
			// Atan2(dz, dx) is the ground-plane angle from the burst centre to the hit entity; the
			// direction flag is true when the entity lies to the left.
			return DataLogicV2.FillAttackInfo (new AttackData (this.GetWeaponOwner (), weaponAtk,
				(collision.GetPosition ().x - this.transform.position.x) < 0f, true,
				weaponHalfRadius, Mathf.Atan2 (position.z - this.transform.position.z, position.x - this.transform.position.x),
				AttackData.AttackFeature.NONE, AttackData.AttackType.IMPACT, AttackData.AttackSource.NONE,
				AttackData.AttackRange.LONG, AttackData.AttackMode.SOLID, AttackData.AttackLevel.LIGHT));
		}

		public override IEntity GetWeaponOwner() {
			// Looks up the owner through the entity manager by weaponOwnerId on every call.
			return MonoBasicLevel.levelManager.GetEntityManager ().GetEntityByID (weaponOwnerId);
		}
	}

}
