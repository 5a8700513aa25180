namespace QuavaVan
{
	/// <summary>
	/// Takes a float.
	/// </summary>
	public interface IBlackholeTimeChargee
	{
		void __n39683ac8c67cfb38c4500bd2(float p0);
	} // interface IBlackholeTimeChargee
} // namespace QuavaVan
