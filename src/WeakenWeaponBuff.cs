namespace QuavaVan
{
	/// <summary>
	/// Weakens the player's weapons: each weapon's damage is scaled by 1 - ratio. A second weaken
	/// replaces the ratio.
	/// </summary>
	public class WeakenWeaponBuff : BasePlayerBuff
	{
		private SafeFloat ratio;

		public WeakenWeaponBuff(float ratio, BasicPlayer player) : base(9999999f, player, 39)
		{
			this.ratio = new SafeFloat(ratio);
		}

		public void kho(float ratio)
		{
			this.ratio.value = ratio;
		}

		/// <summary>The damage scale of the given weapon while weakened.</summary>
		public float kho(WeaponButtonID weapon)
		{
			return UnityEngine.Mathf.Clamp01(1f - ratio.value);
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
