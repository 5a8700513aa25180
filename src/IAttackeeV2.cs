/*
 * Four abstract members, one taking a collision and its AttackData, plus default methods that
 * return those members' results under the names callers use, so an implementer writes only the
 * four.
 */
using UnityEngine;

namespace QuavaVan
{
	public interface IAttackeeV2
	{
		int __n452ba1ddef80246c48be7690();
		bool __nccbc7e295b64b8522d1a9776(ICollision p0, AttackData p1);
		Vector3 __nbd4fc42a21f1f860a1030e6e();
		int __nce43ee4403938454977cd110();

		// The position under the names many callers use.
		Vector3 GetPosition() => __nbd4fc42a21f1f860a1030e6e();
		Vector3 getPositionXYZ() => __nbd4fc42a21f1f860a1030e6e();
		Vector3 _GetCollisionObjectPosition() => __nbd4fc42a21f1f860a1030e6e();
		int GetInstanceId() => __nce43ee4403938454977cd110();
		int getTargetRadius() => __n452ba1ddef80246c48be7690();
	} // interface IAttackeeV2
} // namespace QuavaVan
