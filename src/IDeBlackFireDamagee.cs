/*
 * Two interfaces whose types fit together: one yields an int and AttackData for an ICollision, the
 * other takes an int, a collision and AttackData.
 */
namespace QuavaVan
{
	public interface IDeBlackFireDamagee
	{
		void __nebf16fe7c400f116de46b932(int p0, ICollision p1, AttackData p2);
	} // interface IDeBlackFireDamagee

	public interface IDeBlackFireDamager
	{
		int __n34a6225b83a638ed08f01ecd();
		AttackData __n75a11da44c802486bc6f6564(ICollision p0);
	} // interface IDeBlackFireDamager
} // namespace QuavaVan
