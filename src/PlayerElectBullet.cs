using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// The electric bullet a pistol fires: it flies along x at its speed and strikes the first enemy
	/// it meets, as the weapon that fired it strikes (its damage is the weapon's), or ends once it has flown its range.
	/// </summary>
	public class PlayerElectBullet : BaseDynamicObject, IAttackerV2, IImmobilizer
	{
		private const int ELECT_BULLET_TYPE = 536884480;

		private readonly float speed;
		private readonly float range;
		private readonly float immobilizeTime;
		private readonly float immobilizePower;
		private readonly BasicPlayer owner;
		private readonly BasePlayerState weapon;
		private float flown;
		private bool done;

		public PlayerElectBullet(GameObject prefab, int x, int z, float speed, float damage, float height, float range, int ownerId, float immobilizeTime, float immobilizePower, BasicPlayer owner, int weaponId, BasePlayerState weapon)
			: base(prefab, ELECT_BULLET_TYPE, x, z, ownerId)
		{
			this.speed = speed;
			this.range = range;
			this.immobilizeTime = immobilizeTime;
			this.immobilizePower = immobilizePower;
			this.owner = owner;
			this.weapon = weapon;
			objectTransform.SetLocalScaleX(speed < 0f ? -Mathf.Abs(objectTransform.localScale.x) : Mathf.Abs(objectTransform.localScale.x));
		}

		protected override void _OnUpdate()
		{
			if (done)
			{
				return;
			}
			float step = speed * Time.deltaTime;
			objectTransform.position = objectTransform.position + new Vector3(step, 0f, 0f);
			flown += Mathf.Abs(step);
			List<ICollision> hits = InteractiveManager.nyy(this, EntityData.nvl(owner.IsAlly()), new int[] { 1 });
			if ((hits != null && hits.Count > 0) || flown >= range)
			{
				done = true;
			}
		}

		public override void OnLateUpdate()
		{
		}

		public override bool IsDead()
		{
			return done;
		}

		public override IEntity _GetEntityOwner()
		{
			return owner;
		}

		/// <summary>The bullet strikes as the weapon that fired it does.</summary>
		public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
		{
			IAttackerV2 firer = weapon as IAttackerV2;
			return firer == null ? null : firer.__n3b1b07a15d2ef91320f5ba77(target);
		}

		public override int __n2b4c342f5433ebe591a1da77()
		{
			return owner.__ndbc1b4c900ffe48d575b5da5();
		}

		public float __nf54b6bd467e5893e66a69e5e() { return immobilizeTime; }
		public float __n3e6b344042971bc7334681df() { return immobilizePower; }
		public bool __nd68f7bf845d67f3870c38017(float resistance) { return Random.value < immobilizePower - resistance; }
	}
}
