namespace QuavaVan
{
	/// <summary>
	/// One action a pet can be asked for (by its code): whether the pet holds its place at the fixed
	/// speed while the action runs, and how far the action reaches along x and in depth.
	/// </summary>
	public class PetActionData
	{
		public bool hoa;
		public float hob;
		public float hoc;

		public PetActionData(bool holds, float reach, float depth)
		{
			hoa = holds;
			hob = reach;
			hoc = depth;
		}
	}
}
