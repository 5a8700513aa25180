namespace QuavaVan
{
	/// <summary>
	/// A check and an action.
	/// </summary>
	public interface IEvadee
	{
		bool __n7eb70257593da06f682a3ddd();
		void __n94b6d7efebcc0a9b91c8b7d4();
	} // interface IEvadee
} // namespace QuavaVan
