namespace QuavaVan
{
	/// <summary>
	/// Raises the player's critical ratio (tsv) by criticalAdd for a time, with the trail on while
	/// it lasts; the raise is taken back when it ends.
	/// </summary>
	public class CriticalUpBuffer : BasePlayerBuff
	{
		private SafeFloat critAdd;
		private bool applied;

		public CriticalUpBuffer(BasicPlayer player, float criticalAdd, float criticalDamageAdd, float time) : base(time, player, 56)
		{
			critAdd = new SafeFloat(criticalAdd);
		}

		protected override void OnUpdate()
		{
			if (jyz.apos())
			{
				Remove();
				return;
			}
			if (!applied)
			{
				jyz.tsv.value += critAdd.value;
				jyz.uar(0);
				applied = true;
			}
		}

		public override void End()
		{
			if (applied)
			{
				jyz.tsv.value = UnityEngine.Mathf.Max(0f, jyz.tsv.value - critAdd.value);
				jyz.uce();
				applied = false;
			}
		}
	}
}
