/*
 * Runs a rail-gun area that charges for 2 s, then switches on its ray particles, queries contacts
 * every 0.3 s and follows the player at 100 units per second. It stops when ttl2 runs out, when
 * the owner is null, when __ne7cf46a078fed4fafd0b5e3a returns false, or when
 * __n6deee4c736ca38568070d985 returns true. After stopping it lingers for up to 3 s before
 * reporting dead. Its looping charge sound pauses while arpa() is true and plays again afterwards,
 * and mind-rob calls are passed on to the owner.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class NPC470RailGunArea : BaseDynamicObject, IAttackerV2, IMindRober
	{
		private const int ID = 536890880;

		private const string RAIL_GUN_PATH = "Effect/PureParticle/NPC480SeeleRailGun";

		public const float MoveSpeed = 100f;

		private bool isDead;

		private float fAttackDelay;

		private float fAtk;

		private float initTtl;

		private float ttl2;

		protected BaseNPC Owner;

		private GameObject rail_gun;

		private Transform rail_gun_particle_ray;

		private Transform rail_gun_particle_element;

		private bool rail_gun_frezing;

		protected bool IsCharged;

		private int force;

		protected AudioSource ChargeSound;

		private float audio_start_delay = 3;

		private float ray_start_delay = 2;

		protected float DamageInterval = 0.3f;

		public NPC470RailGunArea(GameObject cfg, int posX, int posY, int defaultLifeTime, float fAtk, float ttl, float initTtl, int staticId, BaseNPC npc) : base(cfg, ID, posX, posY, defaultLifeTime, true, false)
		{
			this.fAtk = fAtk;
			this.fAttackDelay = 0f;
			this.isDead = false;
			this.ttl2 = ttl;
			this.initTtl = initTtl;
			this.Owner = npc;
			// The staticId argument is stored as force and is what GetMindRobCount returns.
			this.force = staticId;
			this.rail_gun = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh(RAIL_GUN_PATH)) as GameObject;
			this.rail_gun.transform.position = this.entityRoot.position;
			this.rail_gun_particle_ray = this.rail_gun.transform.Find("RailGun");
			this.rail_gun_particle_element = this.rail_gun.transform.Find("Element_Ice");
			ShurikenParticleManager.zk(this.rail_gun.transform, 3100);
			//播放音效
			this.IsCharged = true;
			this.ChargeSound = ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/NPC480/NPC480RailGun"))).GetComponent<AudioSource>();
			this.ChargeSound.loop = true;
			if (!AudioGeneralLogicV2.IsSoundMute())
			{
				this.ChargeSound.Play();
			}
		}

		protected override void __nca6c6588fa01171b20074034()
		{

		}
		

		protected override void __n4e399d0536e9eb556ea05e7c()
		{
			if (Owner == null || !Owner.__ne7cf46a078fed4fafd0b5e3a() || Owner.__n6deee4c736ca38568070d985())
			{
				// Setting ttl2 to -1 stops the gun in this same frame. After that StopGun runs
				// again on every frame.
				ttl2 = -1;
			}
			ttl2 -= Time.deltaTime;
			if (ttl2 < 0)
			{
				StopGun();
			}
			//音效播放
			if(MonoBasicLevel.levelManager.arpa())
			{
				if(ChargeSound.isPlaying)
				{
					ChargeSound.Pause();
				}
			}
			else if(ChargeSound.time!=0)
			{
				// A non-zero time means the clip had already started, so a paused charge sound is
				// replayed only in that case and only when not muted.
				if (!AudioGeneralLogicV2.IsSoundMute())
				{
					if(!ChargeSound.isPlaying)
					{
						ChargeSound.Play();
					}
				}
			}
			//播放音效结束
			if (rail_gun_frezing)
			{
				audio_start_delay -= Time.deltaTime;
				// The area dies 3 s after stopping or as soon as the root particle system is
				// empty, whichever comes first.
				if (audio_start_delay <= 0 || rail_gun.particleSystem.particleCount<=0)
				{
					isDead = true;
				}
			}
			else
			{
				// For the first 2 s the method returns here, so nothing is damaged and nothing
				// moves. The ray and element children switch on at the moment the delay ends.
				if (ray_start_delay > 0)
				{
					ray_start_delay -= Time.deltaTime;
					if (ray_start_delay <= 0)
					{
						this.rail_gun_particle_ray.gameObject.SetActive(true);
						this.rail_gun_particle_element.gameObject.SetActive(true);
						this.rail_gun_particle_ray.particleSystem.Play();
						this.rail_gun_particle_element.particleSystem.Play();
					}
					return;
				}
				fAttackDelay -= Time.deltaTime;
					// fAttackDelay starts at 0, so the first query runs on the first frame after
					// the charge and then every DamageInterval.
					if (fAttackDelay < 0)
					{
						this.fAttackDelay = DamageInterval;
						List<ICollision> @add = InteractiveManager.nyy(this, EntityData.nvg, new int[] { 1, 77 });
					}
					BasicPlayer basicPlayer = MonoBasicLevel.levelManager.arnk();
					if (basicPlayer != null && basicPlayer.__ne7cf46a078fed4fafd0b5e3a())
					{
						Vector3 vector = Vector3.MoveTowards(this.entityRoot.position, basicPlayer.__nbd4fc42a21f1f860a1030e6e(), MoveSpeed * Time.deltaTime);
						// y is rebuilt from z with LevelConstants.agxh instead of taken from the
						// player, and the rail-gun object moves with the root.
						vector.y = vector.z * LevelConstants.agxh;
						this.entityRoot.position = vector;
						this.rail_gun.transform.position = this.entityRoot.position;
					}
				}
		}

		public override bool __nab897fbdedfa502b2d839b6a()
		{
			return isDead;
		}

		public override void __nc555eab45d08845ae9f10d45()
		{
			base.__nc555eab45d08845ae9f10d45();
		}

		public override void __n064b59039fc2d97b04d82933()
		{
			if (this.rail_gun != null)
			{
				UnityEngine.Object.Destroy(this.rail_gun);
			}
			if (ChargeSound != null)
			{
				ChargeSound.Stop();
				UnityEngine.Object.Destroy(ChargeSound.gameObject);
			}
			base.__n064b59039fc2d97b04d82933();
		}

		public override float __n01ba4719c80b6fe911b091a7()
		{
			return 1f;
		}

		public override IEntity __n52b8ce9529783f5de541b487()
		{
			return this.Owner;
		}

		public void StopGun()
		{
			rail_gun.particleSystem.Stop();
			this.rail_gun_frezing = true;
		}

		public int GetMindRobCount()
		{
			return this.force;
		}


		public void SetMindRobCount(int direction)
		{
			// Does nothing when the owner is null or is not an IMindRober.
			if (this.Owner != null && this.Owner is IMindRober)
			{
				(this.Owner as IMindRober).SetMindRobCount(direction);
			}
		}

		public override int __n2b4c342f5433ebe591a1da77()
		{
			return (int)this.initTtl;
		}

		public AttackData __n3b1b07a15d2ef91320f5ba77(ICollision a)
		{
			Vector3 vector = a.__nbd4fc42a21f1f860a1030e6e();
			// This is a line attack from the environment. The side flag is true when the target is
			// at a lower x, and the angle is Atan2 in radians toward the target on x-z.
			AttackData data = new AttackData(__n52b8ce9529783f5de541b487(), this.fAtk, a.__nbd4fc42a21f1f860a1030e6e().x - this.entityRoot.position.x < 0f, true, 0.1f, Mathf.Atan2(vector.z - this.entityRoot.position.z, vector.x - this.entityRoot.position.x), AttackData.AttackFeature.None, AttackData.AttackType.NormalAttack, AttackData.AttackSource.Environment, AttackData.AttackRange.Line, AttackData.AttackMode.Normal, AttackData.AttackLevel.Light);
			return DataLogicV2.abif(data);
		}
	}
}
