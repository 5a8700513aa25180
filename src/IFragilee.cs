/*
 * Three interfaces: IDeFragileDamager returns AttackData for a collision, and IDeFragileDamagee's
 * void method takes a collision with AttackData; IFragilee declares the same bool member as
 * IDeFragileDamagee, so one method fills both.
 */
namespace QuavaVan
{
	public interface IDeFragileDamagee
	{
		bool __n01570302732b5458e82bf2b3();
		void __n537587babf76979b6002f99f(ICollision p0, AttackData p1);
	} // interface IDeFragileDamagee

	public interface IDeFragileDamager
	{
		AttackData __n6cd1a1a840a03e7e590161f9(ICollision p0);
	} // interface IDeFragileDamager

	public interface IFragilee
	{
		void __n8d7f7d4d96368539325e532f(float p0, float p1);
		bool __n01570302732b5458e82bf2b3();
		float __n7c2f2290b282a9630f38a244(bool p0);
	} // interface IFragilee
} // namespace QuavaVan
