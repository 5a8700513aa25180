namespace QuavaVan
{
	/// <summary>
	/// Freezes an enemy for the given time; tier is how hard the freeze is (1 to 3).
	/// </summary>
	public class NPCFreezeBuff : BaseNPCBuff
	{
		private int tier;

		public NPCFreezeBuff(BaseNPC npc, float duration, int tier) : base(duration, npc, 4)
		{
			this.tier = tier;
		}

		public int GetTier()
		{
			return tier;
		}

		protected override void OnUpdate()
		{
		}
	}
}
