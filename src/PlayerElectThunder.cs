/*
 * Spawns at a point as a dynamic object, waits STRIKE_DELAY seconds, makes one area query against
 * the side opposing its owner, then reports itself dead once LIFE_TIME seconds have passed. For
 * each target struck it builds AttackData from its own damage and owner.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// The thunder a player's weapon calls down on an enemy: after a short delay it strikes the
	/// enemies within its radius once, for its damage, and ends.
	/// </summary>
	public class PlayerElectThunder : BaseDynamicObject, IAttackerV2
	{
		private const int ELECT_THUNDER_TYPE = 0x20000400;
		private const float STRIKE_DELAY = 0.2f;
		private const float LIFE_TIME = 1f;

		private readonly float damage;
		private readonly float radius;
		private readonly BasicPlayer owner;
		private float timer;
		private bool struck;

		public PlayerElectThunder(GameObject prefab, int x, int z, float damage, float radius, float height, int ownerId, BasicPlayer owner)
			: base(prefab, ELECT_THUNDER_TYPE, x, z, ownerId)
		{
			this.damage = damage;
			this.radius = radius;
			this.owner = owner;
		}

		protected override void _OnUpdate()
		{
			timer += Time.deltaTime;
			// The struck flag keeps this to a single query. With a 0.2 s delay and a 1 s life, the
			// object lingers 0.8 s after striking.
			if (!struck && timer >= STRIKE_DELAY)
			{
				struck = true;
				InteractiveManager.nyy(this, 180f, 0f, radius, EntityData.nvl(owner.IsAlly()), new int[] { 1 });
			}
		}

		public override void OnLateUpdate()
		{
		}

		public override bool IsDead()
		{
			return timer >= LIFE_TIME;
		}

		public override IEntity _GetEntityOwner()
		{
			return owner;
		}

		public override AttackData __n3b1b07a15d2ef91320f5ba77(ICollision target)
		{
			// fromRight is true when the target's x from that call is less than the thunder's, for
			// example a target at 90 and a thunder at 100.
			bool fromRight = target.__nbd4fc42a21f1f860a1030e6e().x < GetPosition().x;
			return new AttackData(owner, damage, fromRight, true, 0f, 0f, AttackData.AttackFeature.Lightning, AttackData.AttackType.None, AttackData.AttackSource.Player, AttackData.AttackRange.Normal, AttackData.AttackMode.None, AttackData.AttackLevel.Normal);
		}

		public override int __n2b4c342f5433ebe591a1da77()
		{
			return owner.__ndbc1b4c900ffe48d575b5da5();
		}
	}
}
