using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Gives a string, a Transform and an int.
	/// </summary>
	public interface IHorizonScrollerFrame
	{
		string __n1f18d650d205d71d934c3646();
		Transform __ndbc1b4c900ffe48d575b5da5();
		int __nc7b99f1c681eaad2096f54c0();
	} // interface IHorizonScrollerFrame
} // namespace QuavaVan
