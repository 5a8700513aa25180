/*
 * Three members; the void one takes a float, an attack type, a collision and an entity.
 */
namespace QuavaVan
{
	public interface IDirectFiree
	{
		float __nbd4fc42a21f1f860a1030e6e(bool p0);
		bool __nca358758f6d27e6cf4527293();
		void __n452ba1ddef80246c48be7690(float p0, AttackData.AttackType p1, ICollision p2, IEntity p3);
	} // interface IDirectFiree
} // namespace QuavaVan
