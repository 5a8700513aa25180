/*
 * Three members; the middle one returns AttackData for an ICollision.
 */
namespace QuavaVan
{
	public interface IAttackerV2
	{
		int __n2b4c342f5433ebe591a1da77();
		AttackData __n3b1b07a15d2ef91320f5ba77(ICollision p0);
		int __nce43ee4403938454977cd110();
	} // interface IAttackerV2
} // namespace QuavaVan
