namespace QuavaVan
{
	/// <summary>
	/// Marks the weapons the player uses while it runs; jyl(weapon) records a use, jyl(ratio) sets
	/// the ratio a repeat call brings.
	/// </summary>
	public class AbuseWeaponBuff : BasePlayerBuff
	{
		private SafeFloat ratio;
		private WeaponButtonID lastWeapon;
		private int useCount;

		public AbuseWeaponBuff(float ratio, float duration, BasicPlayer player) : base(duration, player, 40)
		{
			this.ratio = new SafeFloat(ratio);
		}

		public void jyl(float ratio)
		{
			this.ratio.value = ratio;
		}

		public void jyl(WeaponButtonID weapon)
		{
			useCount = weapon == lastWeapon ? useCount + 1 : 1;
			lastWeapon = weapon;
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
