namespace QuavaVan
{
	/// <summary>
	/// The eliter supplies a float. The elitee has a flag, a float and an action.
	/// </summary>
	public interface IDeEliter
	{
		float __n8d2f1d8d885a4c3c0c449e12();
	} // interface IDeEliter

	public interface IDeElitee
	{
		bool __nc2af9027bdd4ca217729bb92();
		float __n3583fc672f8bba139cdb6f8a();
		void __n376c8353f8b69e84c3a7f00e();
	} // interface IDeElitee
} // namespace QuavaVan
