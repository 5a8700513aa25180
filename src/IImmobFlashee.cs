using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// A flag and a position.
	/// </summary>
	public interface IImmobFlashee
	{
		bool __nd26b715881de3752c4e857a1();
		Vector3 __nbd4fc42a21f1f860a1030e6e();
	} // interface IImmobFlashee
} // namespace QuavaVan
