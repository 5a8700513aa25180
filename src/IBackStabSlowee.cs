namespace QuavaVan
{
	/// <summary>
	/// Checks a collision only.
	/// </summary>
	public interface IBackStabSlowee
	{
		bool __ne8822f532ae9349b2b5743c4(ICollision p0);
	} // interface IBackStabSlowee
} // namespace QuavaVan
