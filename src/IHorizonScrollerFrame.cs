using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Gives the frame's name, its Transform and the width it takes in the list.
	/// </summary>
	public interface IHorizonScrollerFrame
	{
		string GetName();
		Transform GetTransform();
		int GetItemWidth();
	} // interface IHorizonScrollerFrame
} // namespace QuavaVan
