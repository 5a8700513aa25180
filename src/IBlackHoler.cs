/*
 * Three parameterless float members and one returning a float from a Vector3, an int and a bool.
 */
using UnityEngine;

namespace QuavaVan
{
	public interface IBlackHoler
	{
		float __nd492ecb7630c16c42c164001();
		float __nf0d1d32c81b080172ba56a6f();
		float __na36cc2b5c7a3836a2e96e973();
		float __n4bf0d03ca8f23a8fe59baa01(Vector3 p0, int p1, bool p2);
	} // interface IBlackHoler
} // namespace QuavaVan
