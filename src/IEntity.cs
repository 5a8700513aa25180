namespace QuavaVan
{
	/// <summary>
	/// The second method returns an IEntity, which lets one entity reference another.
	/// </summary>
	public interface IEntity
	{
		int __ndbc1b4c900ffe48d575b5da5();
		IEntity __n52b8ce9529783f5de541b487();
	} // interface IEntity
} // namespace QuavaVan
