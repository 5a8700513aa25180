/*
 * Ten abstract members, and a long run of default methods that return one of them, its negation or
 * a masked test of it under the names callers use, so an implementing class writes only the ten.
 * Because the defaults are interface members, a caller reaches them through an ICollision
 * reference; a variable typed as the implementing class doesn't see them unless that class
 * declares them itself.
 */
using UnityEngine;

namespace QuavaVan
{
	public interface ICollision
	{
		Vector3 __nbd4fc42a21f1f860a1030e6e();
		int __nca358758f6d27e6cf4527293();
		int __n452ba1ddef80246c48be7690();
		int __ne77b9a9ae9e30b0dbdb6f510();
		int __n2f0fd1e89b8de1d57292742e();
		int __n2b4c342f5433ebe591a1da77();
		float __n01ba4719c80b6fe911b091a7();
		int __ndbc1b4c900ffe48d575b5da5();
		bool __ne7cf46a078fed4fafd0b5e3a();
		bool __n1f18d650d205d71d934c3646();

		// The position under the names many callers use.
		Vector3 GetPosition() => __nbd4fc42a21f1f860a1030e6e();
		Vector3 getPosition() => __nbd4fc42a21f1f860a1030e6e();
		int getRadius() => __nca358758f6d27e6cf4527293();
		int GetRadius() => __nca358758f6d27e6cf4527293();
		Vector3 GetPos() => __nbd4fc42a21f1f860a1030e6e();
		Vector3 getPos() => __nbd4fc42a21f1f860a1030e6e();
		Vector3 getPositionXYZ() => __nbd4fc42a21f1f860a1030e6e();
		Vector3 _GetCollisionObjectPosition() => __nbd4fc42a21f1f860a1030e6e();
		Vector3 GetDamagepointPositionXY() => __nbd4fc42a21f1f860a1030e6e();
		Vector3 getPlayerPosition() => __nbd4fc42a21f1f860a1030e6e();
		Vector3 GetCenterPos() => __nbd4fc42a21f1f860a1030e6e();
		Vector3 GetBodyPosition() => __nbd4fc42a21f1f860a1030e6e();

		// The entity type, whether it still takes part, and its facing, under the callers' names.
		int GetEntityType() => __ndbc1b4c900ffe48d575b5da5();
		int getEntityType() => __ndbc1b4c900ffe48d575b5da5();
		int derivedClassification() => __ndbc1b4c900ffe48d575b5da5();
		/// <summary>
		/// IsAlive and the other bool names here, apart from the facing ones and the two flag
		/// tests, return the same member, so they always agree.
		/// </summary>
		bool IsAlive() => __ne7cf46a078fed4fafd0b5e3a();
		bool IfAlive() => __ne7cf46a078fed4fafd0b5e3a();
		bool isWorking() => __ne7cf46a078fed4fafd0b5e3a();
		bool checkCTRL_HIT1() => __ne7cf46a078fed4fafd0b5e3a();
		bool GetFacingDirection() => __n1f18d650d205d71d934c3646();
		/// <summary>
		/// The one negated name: when the facing value is true, IsFacingRight and
		/// GetFacingDirection are true and IsFacingLeft is false.
		/// </summary>
		bool IsFacingLeft() => !__n1f18d650d205d71d934c3646();
		bool IsFacingRight() => __n1f18d650d205d71d934c3646();
		bool IsActive() => __ne7cf46a078fed4fafd0b5e3a();
		bool CanBeCollided() => __ne7cf46a078fed4fafd0b5e3a();
		bool IsVariableValid() => __ne7cf46a078fed4fafd0b5e3a();
		Vector3 GetBodyPos() => __nbd4fc42a21f1f860a1030e6e();
		Vector3 GetColliderCenter() => __nbd4fc42a21f1f860a1030e6e();
		/// <summary>
		/// These names, like GetEntityType above, return the same int that IsPlayer and isMonster
		/// mask.
		/// </summary>
		int GetEntityFlag() => __ndbc1b4c900ffe48d575b5da5();
		int GetEntityKind() => __ndbc1b4c900ffe48d575b5da5();
		int GetClassification() => __ndbc1b4c900ffe48d575b5da5();
		int GetFuncId() => __ndbc1b4c900ffe48d575b5da5();
		int collisionType() => __ndbc1b4c900ffe48d575b5da5();
		int GetEntity() => __ndbc1b4c900ffe48d575b5da5();
		// Players carry the flag 0x40000000 and enemies 0x30000000.
		bool IsPlayer() => (__ndbc1b4c900ffe48d575b5da5() & -268435456) == 0x40000000;
		/// <summary>
		/// -268435456 is 0xF0000000, so only the top four bits count: 0x30000012 masks to
		/// 0x30000000 and is a monster, while 0x40000012 is a player.
		/// </summary>
		bool isMonster() => (__ndbc1b4c900ffe48d575b5da5() & -268435456) == 0x30000000;
	} // interface ICollision
} // namespace QuavaVan
