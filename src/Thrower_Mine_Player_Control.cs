/*
 * A mine variant that, once triggered, slides straight along x at 220 units per second and
 * detonates only when struck by its owner. Its tick override replaces the base one entirely, so
 * the fuse, contact check and stalker movement of Thrower_Mine never run. It ends itself once it
 * passes 300 units beyond the bounds returned by arol and aroj.
 */
using UnityEngine;

namespace QuavaVan
{
	public class Thrower_Mine_Player_Control : Thrower_Mine, IAttackeeV2
	{
		private const int QUAVAVAN_ID_899 = 537921280;
		private const float STALKER_INIT_SPEED = 220f;

		private bool isPlayerL;
		private bool isHit;

		public Thrower_Mine_Player_Control(GameObject projectile, 
											int projectileId, 
											Vector3 direction, 
											bool isPlayerControlX, 
											Vector2 videoInfo, 
											Vector2 createTimeInfo, 
											Vector2 destroyTimeInfo, 
											int activatedTimebaseScale, 
											int deadTimebaseScale, 
											BasicPlayer owner, 
											float damage, 
											float critRate, 
											float damageRadius, 
											float maxStunTime, 
											float minStunTime, 
											float minDamageRatio, 
											int type, 
											int skillIndex, 
											float fuseTime, 
											BasePlayerState playerState) : 
			base(projectile, 
				projectileId, 
				direction, 
				isPlayerControlX, 
				videoInfo, 
				createTimeInfo, 
				destroyTimeInfo, 
				activatedTimebaseScale, 
				deadTimebaseScale, 
				owner, 
				damage, 
				critRate, 
				damageRadius, 
				maxStunTime, 
				minStunTime, 
				minDamageRatio, 
				type, 
				skillIndex, 
				fuseTime, 
				playerState, 
				537921280)
		{
            // Read once here, so the slide direction stays fixed even if the owner's flag changes
            // later.
            this.isPlayerL = owner.__n1f18d650d205d71d934c3646();
            this.animations["Throw_1_Ani"].speed = 3f;
        }
        protected override void __n4e399d0536e9eb556ea05e7c()
        {
            this.kyf();
            if (this.isTriggered)
            {
                if (!this.isDead)
                {
                    // A true flag moves left and false moves right; a 0.02 s tick moves 220 * 0.02
                    // = 4.4 units.
                    this.thing.position += new Vector3(220f * Time.deltaTime * ((!this.isPlayerL) ? 1f : -1f), 0f, 0f);
                    if (this.thing.position.x > MonoBasicLevel.levelManager.arol() + 300 || this.thing.position.x < MonoBasicLevel.levelManager.aroj() - 300)
                    {
                        this.__n68aa2e2ee5dff96e3355e6c7();
                    }
                }
            }
            // Counted even before triggering, unlike in the base class.
            this.elapsedTime += Time.deltaTime;
        }
        public override int __ne77b9a9ae9e30b0dbdb6f510()
        {
            return 100;
        }
        /// <summary>
        /// Explodes once when the hit comes from the owner, either as the colliding object or as
        /// the attack source. Null data, repeat hits and other attackers return false.
        /// </summary>
        public bool __nccbc7e295b64b8522d1a9776(ICollision a, AttackData b)
        {
            if (b == null)
            {
                return false;
            }
            if (!this.isHit)
            {
                if (a as BasicPlayer == this.owner || b.abgp() == this.owner)
                {
                    this.isHit = true;
                    this.explode();
                    return true;
                }
            }
            return false;
        }
    }
}
