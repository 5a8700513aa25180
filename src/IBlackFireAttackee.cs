namespace QuavaVan
{
	/// <summary>
	/// A single int.
	/// </summary>
	public interface IBlackFireAttackee
	{
		int __nb03d131b284ae9559b9c9434();
	} // interface IBlackFireAttackee
} // namespace QuavaVan
