/*
 * Initializes role configuration in Awake through RoleUVGeneralLogic; Start and Update are empty.
 */
using UnityEngine;

namespace QuavaVan
{
	public class MonoTestRoleUV : MonoBehaviour 
	{
		public void Awake()
		{
			RoleUVGeneralLogic.InitRoleConfig ();
		}

		public void Start()
		{
		
		}
	
		public void Update()
		{
	
		}
	}
}
