namespace QuavaVan
{
	/// <summary>How a static panel's row takes the panel's width: stretched across it.</summary>
	public enum HorizontalFlatType
	{
		Strech
	}
}
