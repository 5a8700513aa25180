namespace QuavaVan
{
	/// <summary>Where a static panel's row sits across the panel: at its left edge, or across its width.</summary>
	public enum HorizontalPostion
	{
		Left,
		Strech
	}
}
