/*
 * Three interfaces: IDeWeakDamager returns AttackData for a collision, IDeWeakDamagee takes a
 * collision with AttackData and has one bool test, and IFragiler gives three floats.
 */
namespace QuavaVan
{
	public interface IDeWeakDamagee
	{
		bool __nf36a1756634f1e6665ec124d();
		void __n3e60aa79a49adc360cb6fd1b(ICollision p0, AttackData p1);
	} // interface IDeWeakDamagee

	public interface IDeWeakDamager
	{
		AttackData __n167fa3bd837a7c1db48f1fdd(ICollision p0);
	} // interface IDeWeakDamager

	public interface IFragiler
	{
		float __na54ea6ca6463b21207d1c74c();
		float __n5692a83b2b71e9efce4fa23a();
		float __n7b8cedd02dc269dabcb39249();
	} // interface IFragiler
} // namespace QuavaVan
