namespace QuavaVan
{
	/// <summary>
	/// A player's attack box: the opponent nearest to the player within hit range.
	/// </summary>
	public class AttackBox
	{
		private BasicPlayer owner;

		public AttackBox(BasicPlayer owner)
		{
			this.owner = owner;
		}

		/// <summary>The entity type id of the nearest opponent within hit range; 0 when none is.</summary>
		public int getEnemyID()
		{
			ICollision enemy = CollisionManager.kjs(owner, EntityData.nvl(owner.IsAlly()), CollisionType.Hit);
			return enemy == null ? 0 : enemy.GetEntityType();
		}
	}
}
