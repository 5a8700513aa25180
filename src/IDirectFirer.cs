/*
 * A float, a float from a Vector3, an int and a bool, and an int.
 */
using UnityEngine;

namespace QuavaVan
{
	public interface IDirectFirer
	{
		float __nbd4fc42a21f1f860a1030e6e();
		float __nca358758f6d27e6cf4527293(Vector3 p0, int p1, bool p2);
		int __n452ba1ddef80246c48be7690();
	} // interface IDirectFirer
} // namespace QuavaVan
