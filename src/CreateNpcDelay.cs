namespace QuavaVan
{
	/// <summary>
	/// A delayed NPC creation of a wave: the kind of NPC (0 normal, 1 elite, 2 boss), how many, the
	/// NPC definition id and the delay in seconds after the wave starts.
	/// </summary>
	public class CreateNpcDelay
	{
		public int npcKind;

		public int count;

		public int npcDefID;

		public float delay;

		public CreateNpcDelay(int npcKind, int count, int npcDefID, float delay)
		{
			this.npcKind = npcKind;
			this.count = count;
			this.npcDefID = npcDefID;
			this.delay = delay;
		}
	}
}
