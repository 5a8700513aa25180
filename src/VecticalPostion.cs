namespace QuavaVan
{
	/// <summary>Where a static panel's row sits within its height: in the middle.</summary>
	public enum VecticalPostion
	{
		Middle
	}
}
