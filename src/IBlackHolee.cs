/*
 * Three members; Vector3, from UnityEngine, appears only in the last one's parameters.
 */
using UnityEngine;

namespace QuavaVan
{
	public interface IBlackHolee
	{
		float __nea46a36dd6711d4b9757a4a3(bool p0);
		bool __nc2af9027bdd4ca217729bb92();
		void __n372e4987009545e435e6f1e8(float p0, float p1, Vector3 p2, float p3, IEntity p4, float p5);
	} // interface IBlackHolee
} // namespace QuavaVan
