/*
 * On Start, moves this object to whichever of its three inspector vectors
 * CommonMenuUIData.GetDataByScreenMode selects.
 */
using UnityEngine;

namespace QuavaVan
{
	public class MonoAutoFit : MonoBehaviour
	{
		public Vector3 iphoneData;
		public Vector3 iphone5Data;
		
		public Vector3 ipadData;

		void Start ()
		{
			transform.localPosition = CommonMenuUIData.GetDataByScreenMode(iphoneData,iphone5Data,ipadData);
			
		}
	}
}
