using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// A boss's seal on the ground. It stays for its duration and is then removed; while it stands,
	/// the lead player within its size takes its damage once a second.
	/// </summary>
	public class BossSealArea : BaseDynamicObject
	{
		private static readonly int[] HitKind = new int[] { 1 };

		protected Transform knf;

		/// <summary>
		/// The damage of one hit.
		/// </summary>
		protected float lgx;

		/// <summary>
		/// The seconds left.
		/// </summary>
		protected float lgw;

		/// <summary>
		/// The whole duration.
		/// </summary>
		protected float lhb;

		/// <summary>
		/// The radius.
		/// </summary>
		protected int lha;

		private float hitTimer;

		public BossSealArea(GameObject obj, int x, int z, int id) : base(obj, DynamicObjectData.ID_NONE, x, z, id, true, false)
		{
			this.knf = this.objectTransform;
		}

		protected override void __n4e399d0536e9eb556ea05e7c()
		{
			if (MonoBasicLevel.levelManager.arpa())
			{
				return;
			}
			this.lgw -= Time.deltaTime;
			this.hitTimer -= Time.deltaTime;
			if (this.lgw <= 0f || this.hitTimer > 0f)
			{
				return;
			}
			this.hitTimer = 1f;
			BasicPlayer player = MonoBasicLevel.levelManager.arnk();
			if (player != null)
			{
				Vector3 playerPosition = player.__nbd4fc42a21f1f860a1030e6e();
				Vector3 position = this.__nbd4fc42a21f1f860a1030e6e();
				if (Vector2.Distance(new Vector2(playerPosition.x, playerPosition.z), new Vector2(position.x, position.z)) < this.lha)
				{
					InteractiveManager.apis(this, player, BossSealArea.HitKind);
				}
			}
		}

		protected override void __nca6c6588fa01171b20074034()
		{
		}

		public override bool __nab897fbdedfa502b2d839b6a()
		{
			return this.lgw <= 0f;
		}
	}
}
