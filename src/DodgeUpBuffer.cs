namespace QuavaVan
{
	/// <summary>
	/// Raises the player's dodge ratio for a time; kao refreshes the ratio and the time.
	/// </summary>
	public class DodgeUpBuffer : BasePlayerBuff
	{
		private SafeFloat ratio;

		public DodgeUpBuffer(BasicPlayer player, float ratio, float duration) : base(duration, player, 58)
		{
			this.ratio = new SafeFloat(ratio);
		}

		public void kao(float ratio, float duration)
		{
			this.ratio.value = ratio;
			SetDuration(duration);
		}

		public float GetRatio()
		{
			return ratio.value;
		}

		protected override void OnUpdate()
		{
			if (!player.IsAlive())
			{
				Remove();
			}
		}
	}
}
