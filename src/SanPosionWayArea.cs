/*
 * Counts down a poison patch's life and hit cooldown each frame, and when both allow it, sends a
 * sanity hit through InteractiveManager to the player near it.
 */
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// A patch of the haunted boss's poison trail: for its life time it takes sanity from the lead
	/// player standing within its range, once a second, and is then removed.
	/// </summary>
	public class SanPosionWayArea : BaseDynamicObject, ISanHiter
	{
		private static readonly int[] SanHitKind = new int[] { 73 };

		private float lifeTime;

		private float sanHitAmount;

		private float range;

		private BaseNPC owner;

		private float hitTimer;

		public SanPosionWayArea(GameObject prefab, int x, int z, int id, float lifeTime, float sanHitAmount, float range, BaseNPC owner) : base(prefab, DynamicObjectData.ID_NONE, x, z, id, true, false)
		{
			this.lifeTime = lifeTime;
			this.sanHitAmount = sanHitAmount;
			this.range = range;
			this.owner = owner;
		}

		protected override void __n4e399d0536e9eb556ea05e7c()
		{
			// While arpa holds, neither timer moves.
			if (MonoBasicLevel.levelManager.arpa())
			{
				return;
			}
			this.lifeTime -= Time.deltaTime;
			this.hitTimer -= Time.deltaTime;
			// hitTimer starts at 0, so a player in range is hit at once; after that, hits come one
			// second apart, e.g. at t=0 then t=1.
			if (this.lifeTime <= 0f || this.hitTimer > 0f)
			{
				return;
			}
			BasicPlayer player = MonoBasicLevel.levelManager.arnk();
			if (player == null)
			{
				return;
			}
			Vector3 playerPosition = player.__nbd4fc42a21f1f860a1030e6e();
			Vector3 position = this.__nbd4fc42a21f1f860a1030e6e();
			// Distance is taken on x and z only, so height is ignored; exactly at range does not
			// count.
			if (Vector2.Distance(new Vector2(playerPosition.x, playerPosition.z), new Vector2(position.x, position.z)) < this.range)
			{
				this.hitTimer = 1f;
				InteractiveManager.apis(this, player, SanPosionWayArea.SanHitKind);
			}
		}

		protected override void __nca6c6588fa01171b20074034()
		{
		}

		/// <summary>
		/// True once the life time is used up.
		/// </summary>
		public override bool __nab897fbdedfa502b2d839b6a()
		{
			return this.lifeTime <= 0f;
		}

		public float GetSanHitAmount()
		{
			return this.sanHitAmount;
		}

		public override IEntity __n52b8ce9529783f5de541b487()
		{
			return this.owner as IEntity;
		}
	}
}
