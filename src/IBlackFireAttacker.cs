namespace QuavaVan
{
	/// <summary>
	/// A single float.
	/// </summary>
	public interface IBlackFireAttacker
	{
		float __nd10c8375d0a88efd1bb0fa1a();
	} // interface IBlackFireAttacker
} // namespace QuavaVan
