/*
 * Five parameterless members; the first has the same name and type as IBlackFireAttackee's only
 * member.
 */
namespace QuavaVan
{
	public interface IBlackFireBuffer
	{
		int __nb03d131b284ae9559b9c9434();
		int __n1d2e36c0b4cdd850e7b387b3();
		int __n2fa1b377bf67309f65e5e7bc();
		float __n9fb9d223021739797a567e44();
		int __na768f894220cdae2ac798d95();
	} // interface IBlackFireBuffer
} // namespace QuavaVan
