/*
 * Holds two floats and a list of Vector3 points: omm and omn set or read one float each, the list
 * overload of omm replaces the list, and apjx returns it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class EarthBurstIterateInfo
	{
		private float firstValue;

		private float secondValue;

		private List<Vector3> points;

		public EarthBurstIterateInfo()
		{
			this.firstValue = 0f;
			this.secondValue = 0f;
			this.points = new List<Vector3>();
		}

		public void omm(float value)
		{
			this.firstValue = value;
		}

		public void omn(float value)
		{
			this.secondValue = value;
		}

		/// <summary>
		/// Keeps the caller's list itself rather than a copy, so the caller's later edits show
		/// through apjx.
		/// </summary>
		public void omm(List<Vector3> value)
		{
			this.points = value;
		}

		public float omm()
		{
			return this.firstValue;
		}

		public float omn()
		{
			return this.secondValue;
		}

		public List<Vector3> apjx()
		{
			return this.points;
		}
	}
}
