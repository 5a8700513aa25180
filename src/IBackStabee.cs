namespace QuavaVan
{
	/// <summary>
	/// The check takes the collision, and a separate call takes none.
	/// </summary>
	public interface IBackStabee
	{
		bool __ne8822f532ae9349b2b5743c4(ICollision p0);
		void __n4b2871da34670fde248604e0();
	} // interface IBackStabee
} // namespace QuavaVan
