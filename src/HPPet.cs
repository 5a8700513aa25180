namespace QuavaVan
{
	/// <summary>A pet's state as the level's pet button shows it: the model (kind) it draws its icon from.</summary>
	public class HPPet
	{
		public int iModelID;

		public HPPet(int modelId)
		{
			iModelID = modelId;
		}
	}
}
