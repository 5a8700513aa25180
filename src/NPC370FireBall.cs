/*
 * Runs a homing fireball that chases a target across the ground plane, starting with the main
 * player, and explodes on contact or fizzles when its timer runs out. The constructor reads its
 * lifetime from the speed parameter, its chase speed from force and its damage from atk. It also
 * attaches a star particle raised 120 units above it. UpdatePosition counts the timer down, checks
 * for contact, then retargets and moves. Both the explosion and the timeout spawn the same
 * follow-up particle and end in MarkForRemove, which sets the dead flag and releases the sound and
 * the star.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace QuavaVan {

	public class NPC370FireBall : BaseDynamicObject, IAttackerV2, IDirectRatioAttacker {

		private const int typeEntityDataNPCThrowAttacker = 0x20002400;
		/// <summary>
		/// Once dieTime drops below this value, HandleAngularVelocity stops the star particle every
		/// frame.
		/// </summary>
		private const float hitDeadTime = 0.5f;
		private bool dead;
		private float weaponVelocity;
		private int weaponInnerDamage;
		private IAttackeeV2 targetAttackee;
		private float timRange;
		private float dieTime;
		protected float weaponHalfRadius;
		protected float weaponStraightRange;
		protected AudioSource fxClip;
		private BaseShurikenParticle fxStar;

		public NPC370FireBall(GameObject gameObject,
			int super, float initialX, float initialY, float atk, float range, float force, float innerDamage, float speed)
			: base(gameObject, typeEntityDataNPCThrowAttacker,
				initialX, initialY, super, true, false) {

			// atk is stored as weaponHalfRadius and becomes the damage value in CalAttackData.
			this.weaponHalfRadius = atk;
			this.weaponStraightRange = range;

			this.weaponInnerDamage = (int)innerDamage;
			// force becomes the chase speed in units per second, and speed sets the lifetime
			// through timRange.
			this.weaponVelocity = force;
			this.timRange = speed;

			this.dieTime = timRange;

			Vector3 fxPos = this.transform.position;
			// Particles sit 120 units above the fireball on y.
			fxPos.y += 120;

			this.fxStar =
				MonoBasicLevel.levelManager.GetShurikenParticleManager ().LoadShurikenParticle (20, fxPos);
			if (this.fxStar != null) {
				// Parents the star to this transform so it follows the fireball.
				if(this.fxStar.GetModelTransform() != null)
					((Transform)this.fxStar.GetModelTransform ()).parent = this.transform;
			}

			fxClip = ((AudioSource)((GameObject)GameObject.Instantiate(
				AssetBundleManager.GetInstance().AssetBundleLoad("Audio/Sound/NPC/NPC370/NPC370FoxFireBallExplode"))).GetComponent<AudioSource>());
			// Sound setup is skipped when the instantiated object has no AudioSource.
			if ((Component)fxClip != (Component)null) {
				fxClip.loop = false;
			}

			this.targetAttackee = MonoBasicLevel.levelManager.GetMainPlayer ();
		}

		protected override void HandleAngularVelocity() {
			if ( fxStar == null ) {
				return;
			}

			if (this.dieTime < hitDeadTime) {
				ShurikenParticleManager.Stop(fxStar.GetModelTransform());
			}
		}

		protected override void UpdatePosition() {
			this.dieTime -= Time.deltaTime;
			// Timeout: the fireball fizzles with the follow-up particle but queries no targets.
			if (this.dieTime < 0f) {
				Vector3 fxPos = this.transform.position;
				fxPos.y += 120;
				this.MarkForRemove ();

				BaseShurikenParticle shuInnerParticle = MonoBasicLevel.levelManager.GetShurikenParticleManager ().LoadShurikenParticle (21, fxPos, 1);
				return;
			}

			// Contact explodes the fireball on this frame; the dead check below then skips
			// movement.
			if (isHitEnermy ()) {
				gotoExplode ();
			} 

			if (this.dead) {
				return;
			}

			// Retargets first so that the move aims at a live target.
			FindTargetAttackee ();
			// 移动
			DoMove ();

		}

		public override void FixedUpdatePosition() {
			base.FixedUpdatePosition ();
		}

		public void MarkForRemove() {
			this.dead = true;
			// Delaying destruction by the clip length lets an explosion sound that has just
			// started play out.
			if ((Component)this.fxClip != (Component)null) {
				UnityEngine.Object.Destroy ((UnityEngine.Object)this.fxClip.gameObject, this.fxClip.clip.length);
			}
			// Unparents the star before marking it for destruction and drops the reference, so
			// HandleAngularVelocity returns early from then on.
			if (this.fxStar != null) {
				(this.fxStar.GetModelTransform () as Transform).parent = null;
				fxStar.MarkForDestroy ();
				this.fxStar = null;
			}
		}

		public override bool CheckToBeDeleted() {
			return this.dead;
		}
			
		/// <summary>
		/// 重新选择追踪目标
		/// </summary>
		private void FindTargetAttackee() {
			// Falls back to the main player when the target is missing or inactive, or when its
			// entity type matches this data value.
			if (this.targetAttackee == null || !(this.targetAttackee as ICollision).IsActive () || EntityClassifier.IsData ((this.targetAttackee as ICollision).GetEntityType(), 0x40000000)) {
				// 对方已死亡
				this.targetAttackee = MonoBasicLevel.levelManager.GetMainPlayer ();
			}
		}

		/// <summary>
		/// 追踪移动
		/// </summary>
		public void DoMove() {
			if (this.targetAttackee != null) {
				Vector2 dir;
				Vector3 v = this.targetAttackee.GetPosition ();
				// The direction uses only x and z, so height differences don't affect the chase.
				dir =  new Vector2 (v.x - this.transform.position.x, this.targetAttackee.GetPosition ().z - this.transform.position.z);
				// normalized gives a zero vector when the fireball sits on the target's x and z,
				// so the fireball stays put instead of dividing by zero.
				dir = dir.normalized;
			
				// Moves weaponVelocity units per second along the direction, at constant speed
				// whatever the distance.
				this.transform.AppendPositionX(dir.x * this.weaponVelocity * Time.deltaTime);
				this.transform.AppendPositionZ(dir.y * this.weaponVelocity * Time.deltaTime);
			} else {
				// 结束
				this.MarkForRemove ();
			}
		}
		/// <summary>
		/// 判断球体碰撞盒碰撞到碰撞
		/// </summary>
		/// <returns><c>true</c>, if collision was hit, <c>false</c> otherwise.</returns>
		protected bool isHitEnermy() {
			// Any player2 collider returned counts as a hit.
			List<ICollision> list_disposeCollisions = CollisionManager.GetComponent (this, EntityData.player2, 5);
			if (list_disposeCollisions.Count > 0) {
				return true;
			}
			return false;
		}
		/// <summary>
		/// 进入到达目的，爆炸。范围伤害
		/// </summary>
		protected void gotoExplode() {
			// 爆炸范围中心
			InteractiveManager.GetCollisionAABB_List (this, EntityData.player2, new int[]{InteractionClassifier.attack, InteractionClassifier.attack3D});

			Vector3 fxPos = this.transform.position;
			fxPos.y += 120;

			BaseShurikenParticle shuInnerParticle =
				MonoBasicLevel.levelManager.GetShurikenParticleManager ().LoadShurikenParticle (21, fxPos, 1);
			// The sound plays only if it was set up and audio isn't muted; MarkForRemove then
			// schedules its destruction after the clip length.
			if ((Component)fxClip != (Component)null) {
				if (!AudioGeneralLogicV2.IsMuted ()) {
					this.fxClip.Play ();
				}
			}

			this.MarkForRemove ();
		}

		public AttackData CalAttackData(ICollision collision) {
			// Damage is a flat weaponHalfRadius; the direction flag is true when the hit entity is
			// left of the fireball.
			return DataLogicV2.FillAttackInfo (new AttackData (this.GetWeaponOwner (), this.weaponHalfRadius,
				(collision.GetPosition ().x - this.transform.position.x) < 0f, true,
				0f, 0f,
				AttackData.AttackFeature.NONE, AttackData.AttackType.IMPACT, AttackData.AttackSource.NONE,
				AttackData.AttackRange.LONG, AttackData.AttackMode.SOLID, AttackData.AttackLevel.LIGHT));
		}

		public override IEntity GetWeaponOwner() {
			// Looks up the owner through the entity manager by weaponOwnerId on every call.
			return MonoBasicLevel.levelManager.GetEntityManager ().GetEntityByID (weaponOwnerId);
		}

		public override int GetWeaponId() {
			// The weapon id comes from the innerDamage constructor argument, which the constructor
			// already truncated to int.
			return (int)this.weaponInnerDamage;
		}

		public override float GetWeaponScaleV2() {
			return 1f;
		}

		/// <summary>
		/// These forward to the named direct-ratio methods below, so either name gives the same
		/// result.
		/// </summary>
		public bool __na37473f76d4814e67eb34285(ICollision collision) => HandleRight(collision);
		public float __n43f49fdc2a29a7892a8ecf82() => HandleStraightRange();
		public float __ncbc2e44043c8b5adad4fc1a9() => GetStraightRange();

		/// <summary>
		/// 是否从右边击中
		/// NPC370范围伤害子弹
		/// </summary>
		/// <returns><c>true</c>, if right was handled, <c>false</c> otherwise.</returns>
		/// <param name="collision">Collision.</param>
		public bool HandleRight(ICollision collision) {
			Vector3 position = collision.GetPosition ();
			// An equal x counts as a hit from the right.
			if (position.x - this.transform.position.x < 0f) {
				return false;
			}
			return true;
		}
		/// <summary>
		/// NPC370范围伤害子弹
		/// </summary>
		/// <returns>The straight range.</returns>
		public float HandleStraightRange() {
			// 无关范围
			return 0.0f;
		}

		public float GetStraightRange() {
			// Returns the range given to the constructor.
			return this.weaponStraightRange;
		}
	}
}
