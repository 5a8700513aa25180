namespace QuavaVan
{
	/// <summary>
	/// A buff on an enemy; BuffManager runs it through the steps of BaseBuff.
	/// </summary>
	public class BaseNPCBuff : BaseBuff
	{
		protected BaseNPC npc;
		/// <summary>Set on the short buffs an enemy takes without its own timing.</summary>
		protected bool jlr;

		public BaseNPCBuff(float duration, BaseNPC npc, int id) : base(duration, id)
		{
			this.npc = npc;
		}

		protected BaseNPC jql
		{
			get { return npc; }
		}
	}
}
