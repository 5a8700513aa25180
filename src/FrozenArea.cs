using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// A frost burst on the ground: after its start burst time it freezes, once, the lead player if
	/// it stands within the range, for the given duration, and is then removed.
	/// </summary>
	public class FrozenArea : BaseDynamicObject, IFreezer
	{
		private static readonly int[] FreezeKind = new int[] { 5 };

		private float startBurstTime;

		private float freezeDuration;

		private float range;

		private bool isDone;

		public FrozenArea(GameObject prefab, int x, int z, int id, float startBurstTime, float freezeDuration, float range) : base(prefab, DynamicObjectData.ID_NONE, x, z, id, true, false)
		{
			this.startBurstTime = startBurstTime;
			this.freezeDuration = freezeDuration;
			this.range = range;
		}

		protected override void __n4e399d0536e9eb556ea05e7c()
		{
			if (this.isDone || MonoBasicLevel.levelManager.arpa())
			{
				return;
			}
			this.startBurstTime -= Time.deltaTime;
			if (this.startBurstTime > 0f)
			{
				return;
			}
			BasicPlayer player = MonoBasicLevel.levelManager.arnk();
			if (player != null)
			{
				Vector3 playerPosition = player.__nbd4fc42a21f1f860a1030e6e();
				Vector3 position = this.__nbd4fc42a21f1f860a1030e6e();
				if (Vector2.Distance(new Vector2(playerPosition.x, playerPosition.z), new Vector2(position.x, position.z)) < this.range)
				{
					InteractiveManager.apis(this, player, FrozenArea.FreezeKind);
				}
			}
			this.isDone = true;
		}

		protected override void __nca6c6588fa01171b20074034()
		{
		}

		public override bool __nab897fbdedfa502b2d839b6a()
		{
			return this.isDone;
		}

		/// <summary>
		/// The seconds that a frozen target stays frozen.
		/// </summary>
		public float __n39ba007e4f3123afdea23f20()
		{
			return this.freezeDuration;
		}

		/// <summary>
		/// The burst always freezes what it reaches, less the target's resistance.
		/// </summary>
		public float __n60734cbaf376719209137b4a()
		{
			return 1f;
		}
	}
}
