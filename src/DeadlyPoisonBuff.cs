namespace QuavaVan
{
	/// <summary>
	/// Poisons the player: damage comes off the player's health once a second until the time is up
	/// or the player dies. source is the entity that poisoned the player.
	/// </summary>
	public class DeadlyPoisonBuff : BasePlayerBuff
	{
		private const float TICK_INTERVAL = 1f;

		private SafeFloat damage;
		private IEntity source;
		private float tickTimer;

		public DeadlyPoisonBuff(BasicPlayer player, float damage, float duration, IEntity source) : base(duration, player, 81)
		{
			this.damage = new SafeFloat(damage);
			this.source = source;
		}

		public IEntity GetSource()
		{
			return source;
		}

		public override void Begin()
		{
			tickTimer = TICK_INTERVAL;
		}

		protected override void OnUpdate()
		{
			if (jyz.tio.arek())
			{
				Remove();
				return;
			}
			tickTimer -= UnityEngine.Time.deltaTime;
			if (tickTimer <= 0f)
			{
				tickTimer += TICK_INTERVAL;
				jyz.tio.Sub(damage.value);
			}
		}
	}
}
