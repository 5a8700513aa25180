/*
 * Sets the finger particle's start rotation from the finger's current z-angle on every Update.
 */
using UnityEngine;

namespace QuavaVan
{
	public class MonoCutIn06Scripts : MonoBaseCutInScripts
	{
		private Transform fingerEffect;
		public MonoCutIn06Scripts()
		{
		}

		public override void InitLeft(bool isLeft)
		{
			fingerEffect = base.transform.Find("PetRoot/BodyRoot/FingerRoot/Finger/FingerEffect");
		}

		public void Update()
		{
			if (fingerEffect != null)
			{
				// Degrees to radians: a 90° z-angle gives about 1.571.
				fingerEffect.particleSystem.startRotation = fingerEffect.eulerAngles.z * Mathf.Deg2Rad;
			}
		}
	}
}
