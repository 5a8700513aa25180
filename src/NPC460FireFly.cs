/*
 * Runs a fire-fly that moves on the x-z plane at a fixed speed, bounces inside bounds set by its
 * owner and the level, and checks for contacts with InteractiveManager.nyy about every 0.1 s.
 * After a 0.4 s spawn delay it creates a notice effect that drifts above it, and it feeds
 * playSound a value that falls off with distance from the player. Any contact changes its heading,
 * and a matching contact also triggers the owning NPC_460_Base. __nab897fbdedfa502b2d839b6a
 * reports true only after MarkDefeated, and each attack is credited to the owner npc.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class NPC460FireFly : BaseDynamicObject, IAttackerV2
    {
        protected const int TypeId = 536889600;

        private bool isDead;

        protected static float InitialSpawnDelay = 0.4f;
        protected float SpawnDelay;
        protected float AttackTimer;
        protected float AttackCooldown = 0.1f;
        protected float IdleCooldown = 0.2f;
        protected float Lifetime = 3f;

        private const float NOTICE_MOVE_TIME = 2f;
        private const float RADIUS_SOUND = 200f;
        private float fAtk;
        private float r;
        private float flowLastTime;
        private Vector3 velocity;
        private float maxSpeed;

		private float movement_v_timer;
		private Vector3 movement_v_start;
		private Vector3 movement_v_end;
        
        private BaseNPC npc;
        private ShadowParticle shadow;
        private BaseShurikenParticle flying_notice;
        private readonly static Vector3 flying_notice_offset = new Vector3(0, 100, 0);

        public NPC460FireFly(GameObject cfg, Vector3 pos, float fAtk, float flowLastTime, float r, float maxSpeed, BaseNPC npc, int id) : base(cfg, TypeId, pos.x, pos.z, id)
        {
            this.isDead = false;
            this.fAtk = fAtk;
            this.flowLastTime = flowLastTime;
            this.r = r;
            this.npc = npc;
            SpawnDelay = InitialSpawnDelay;
            AttackTimer = AttackCooldown;
            this.maxSpeed = maxSpeed;

            // 随机产生初始速度方向
            var flowRadius = Random.Range(0, 360) * Mathf.Deg2Rad;
            // Integer Random.Range excludes 360, so the heading is a whole degree from 0 to 359
            // and the speed is maxSpeed.
            velocity.x = maxSpeed * Mathf.Cos(flowRadius);
            velocity.z = maxSpeed * Mathf.Sin(flowRadius);
            this.shadow = MonoBasicLevel.levelManager.arns().pl(this.entityRoot, 0.3f, false, 1f, 0f, 2f);
            var broken = MonoBasicLevel.levelManager.arnt().zk(87, this.entityRoot.position);

            setupSound(
                    "Audio/Sound/NPC/NPC460/NPC460FireFlyAttack",
                    "Audio/Sound/NPC/NPC460/NPC460FireFlyActive"
                    );
            playSound("Audio/Sound/NPC/NPC460/NPC460FireFlyActive", true);
        }

        protected override void __nca6c6588fa01171b20074034()
        {
            // The spawn delay only counts down. When it ends, the notice is created and
            // movement_v_timer is zeroed, so the next frame picks the first drift leg.
            if (SpawnDelay > 0f)
            {
                SpawnDelay -= Time.deltaTime;
                if (SpawnDelay <= 0)
                {
                    flying_notice = MonoBasicLevel.levelManager.arnt().zk(86, this.entityRoot.position + flying_notice_offset);
                    movement_v_timer = 0f;
                }
            } 
            else
            {
				if (flying_notice != null)
				{
					movement_v_timer -= Time.deltaTime;
					if (movement_v_timer < 0)
					{
                        // Every 2 s a new leg starts from the notice's current offset, stored in
                        // movement_v_end. It heads toward a random vertical offset between -50 and
                        // 19.
                        movement_v_timer = 2f;
                        movement_v_end = flying_notice.__n2b4c342f5433ebe591a1da77().position - this.entityRoot.position - flying_notice_offset;
						movement_v_start = new Vector3(0, Random.Range(-50, 20), 0);
					}
					// t falls from 1 to 0 as the timer counts down, so the offset moves from end
					// toward start. At timer 1.5, t is 0.75 and the offset is 0.25 of start plus
					// 0.75 of end. Starting at the current offset means the notice never jumps.
					var cur_v = Vector3.Lerp(
						movement_v_start, movement_v_end,
						Mathf.Clamp01(movement_v_timer/2)
						);
					flying_notice.__n2b4c342f5433ebe591a1da77().position = this.entityRoot.position + flying_notice_offset + cur_v;
				}
                
				var distance = Vector3.Distance(MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e(), this.__nbd4fc42a21f1f860a1030e6e());
				// The value falls off linearly with the player's distance: 0.75 at 50 units, and 0
				// at 200 units or more.
				playSound("Audio/Sound/NPC/NPC460/NPC460FireFlyActive", Mathf.Clamp01(1 - distance/RADIUS_SOUND) );
                updatePositionAndVelocity();
            }
        }

        protected override void __n4e399d0536e9eb556ea05e7c()
        {
            // AttackTimer is reset as soon as it goes negative, so this check stays true and a
            // query runs about every AttackCooldown.
            if (AttackTimer >= 0)
            {
                AttackTimer -= Time.deltaTime;
                if (AttackTimer < 0)
                {
                    AttackTimer = AttackCooldown;
                    List<ICollision> list = InteractiveManager.nyy(this, EntityData.nvh, new int[] { 1 });
                    bool flag = false;
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (EntityClassifier.MatchAssignation(list[i].__ndbc1b4c900ffe48d575b5da5(), 1073741824))
                        {
                            flag = true;
                            break;
                        }
                    }
                    // The owner callback and attack sound need both a contact that passes the MatchAssignation
                    // test and an owner of type NPC_460_Base.
                    if (flag && npc is NPC_460_Base)
                    {
                        (npc as NPC_460_Base).ppf();
                        playSound("Audio/Sound/NPC/NPC460/NPC460FireFlyAttack", false);
                    }
                    // Only the first contact steers. Both positions are flattened to y = 0, and
                    // the new heading in degrees is abbh of the points plus 180 plus abbi of their
                    // offset and the velocity. The speed stays at maxSpeed.
                    if (list.Count > 0)
                    {
                        Vector3 v = __nbd4fc42a21f1f860a1030e6e();
                        Vector3 up = new Vector3(v.x, 0, __nbd4fc42a21f1f860a1030e6e().z);
                        Vector3 v2 = list[0].__nbd4fc42a21f1f860a1030e6e();
                        Vector3 down = new Vector3(v2.x, 0, list[0].__nbd4fc42a21f1f860a1030e6e().z);
                        float num = LDUtils.abbh(up, down);
                        float num2 = LDUtils.abbi(down - up, new Vector3(velocity.x, 0, velocity.z));
						float num3 = num + 180 + num2;
						velocity.x = maxSpeed * Mathf.Cos(num3 * Mathf.Deg2Rad);
                        velocity.z = maxSpeed * Mathf.Sin(num3 * Mathf.Deg2Rad);
                    }
                }
            }
        }

        private void updatePositionAndVelocity()
        {
            // The y step is velocity.z times LevelConstants.agxh, so height follows depth.
            this.entityRoot.position += new Vector3(velocity.x, velocity.z * LevelConstants.agxh, velocity.z) * Time.deltaTime;
            // When a bound is crossed, the position is clamped back and that velocity component is
            // reversed. x must stay 220 below the owner's x and no lower than aron(), and z must
            // stay between arof() and aroh().
            if (this.entityRoot.position.x > npc.__nbd4fc42a21f1f860a1030e6e().x - 220)
            {
                this.entityRoot.aopq( npc.__nbd4fc42a21f1f860a1030e6e().x - 220);
                velocity.x *= -1;
            }
            else if (this.entityRoot.position.x < MonoBasicLevel.levelManager.aron())
            {
                this.entityRoot.aopq(MonoBasicLevel.levelManager.aron());
                velocity.x *= -1;
            }
            if (this.entityRoot.position.z > MonoBasicLevel.levelManager.aroh())
            {
                this.entityRoot.aops(MonoBasicLevel.levelManager.aroh());
                velocity.z *= -1;
            }
            else if (this.entityRoot.position.z < MonoBasicLevel.levelManager.arof())
            {
                this.entityRoot.aops(MonoBasicLevel.levelManager.arof());
                velocity.z *= -1;
            }
        }

        public void MarkDefeated()
        {
            isDead = true;
        }

        public override bool __nab897fbdedfa502b2d839b6a()
        {
            return isDead;
        }

        public override void __n064b59039fc2d97b04d82933()
        {
            // The notice goes back to arnt().zk under id 86, the same id used to create it. Both
            // fields are nulled before the base cleanup.
            if (shadow != null)
            {
                shadow.zf();
                shadow = null;
            }
            if (flying_notice != null)
            {
				MonoBasicLevel.levelManager.arnt().zk(86, flying_notice);
                flying_notice = null;
            }
            base.__n064b59039fc2d97b04d82933();
        }

        public override void __nc555eab45d08845ae9f10d45()
        {
            base.__nc555eab45d08845ae9f10d45();
        }

        public override void __n42809720add7c9285d851b6b()
        {
            MarkDefeated();
        }

        public override int __n2b4c342f5433ebe591a1da77()
        {
            // flowLastTime is truncated, so 2.9 returns 2.
            return (int) flowLastTime;
        }

        public override float __n01ba4719c80b6fe911b091a7()
        {
            return 1;
        }

        public AttackData __n3b1b07a15d2ef91320f5ba77(ICollision a)
        {
            var pos = a.__nbd4fc42a21f1f860a1030e6e();
            // The side flag is true when the target is at a lower x. The angle is the Atan2
            // direction, in radians, from the fire-fly to the target on x-z.
            AttackData data = new AttackData(__n52b8ce9529783f5de541b487(), fAtk, (a.__nbd4fc42a21f1f860a1030e6e().x - this.entityRoot.position.x < 0), true, r, Mathf.Atan2(pos.z - this.entityRoot.position.z, pos.x - this.entityRoot.position.x), AttackData.AttackFeature.None, AttackData.AttackType.NormalAttack, AttackData.AttackSource.Normal, AttackData.AttackRange.Single, AttackData.AttackMode.Normal, AttackData.AttackLevel.Light);
            return DataLogicV2.abif(data);
        }

        public override IEntity __n52b8ce9529783f5de541b487()
        {
            return npc;
        }
    }
}
