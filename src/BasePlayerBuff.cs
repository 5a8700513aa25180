namespace QuavaVan
{
	/// <summary>
	/// A buff on a player; BuffManager runs it through the steps of BaseBuff.
	/// </summary>
	public class BasePlayerBuff : BaseBuff
	{
		protected BasicPlayer player;

		public BasePlayerBuff(float duration, BasicPlayer player, int id) : base(duration, id)
		{
			this.player = player;
		}

		protected BasicPlayer jyz
		{
			get { return player; }
		}
	}
}
