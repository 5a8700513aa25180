namespace QuavaVan
{
	/// <summary>
	/// The scene item that a wave of the stage data places: the item's object id, the scene root it
	/// hangs on, and the distances at which it starts and ends.
	/// </summary>
	public class SceneItemInfo
	{
		public string acaj;

		public int acak;

		public float acal;

		public float acam;
	}
}
