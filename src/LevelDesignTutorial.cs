namespace QuavaVan
{
	/// <summary>
	/// The tutorial level's fixed gear: slot 0 the friend costume, 1 to 3 the weapons, 4 to 6 the
	/// passives and 7 the support role, as LevelGeneralLogicV2.InitPlayerAndPetInfo reads them.
	/// The tutorial starts with every slot empty, at level 1.
	/// </summary>
	public class LevelDesignTutorial
	{
		public static readonly int[] TutorialEquipmentIds = new int[] { 0, 0, 0, 0, 0, 0, 0, 0 };

		public static readonly int[] TutorialEquipmentLevels = new int[] { 1, 1, 1, 1, 1, 1, 1, 1 };
	}
}
