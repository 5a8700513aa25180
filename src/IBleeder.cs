/*
 * Three parameterless float members and one returning an IEntity.
 */
namespace QuavaVan
{
	public interface IBleeder
	{
		float __nfa3b026410137a2445d8b01e();
		float __n73907589101a7e8ab83178e7();
		float __ncb496541ddb528b03ee3e2b5();
		IEntity __n52b8ce9529783f5de541b487();
	} // interface IBleeder
} // namespace QuavaVan
