/*
 * Twenty public static tuning values that any code may change at runtime, since none is readonly
 * or const; each matches its Pet_07_Data counterpart in order and value, so a change to one table
 * does not carry over to the other.
 */
using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Pet_08's tuning, read into the fields Pet_07's logic uses; the plain working values.
	/// </summary>
	public static class Pet_08_Data
	{
		public static float hus = 100f;
		public static float hut = 1f;
		public static float huu = 2f;
		public static float huv = 1000f;
		public static float huw = 300f;
		public static float hux = 120f;
		public static float huy = 270f;
		public static float huz = 600f;
		public static float hva = 30f;
		public static float hvb = 250000f;
		public static float hvc = 1f;
		/// <summary>
		/// hvd, hvi and hvj are SafeFloat wrappers, read through .value, unlike the plain floats
		/// around them.
		/// </summary>
		public static SafeFloat hvd = new SafeFloat(300f);
		public static float hve = 1f;
		public static float hvf = 300f;
		public static float hvg = 150f;
		public static float hvh = 1f;
		public static SafeFloat hvi = new SafeFloat(5f);
		public static SafeFloat hvj = new SafeFloat(0.5f);
		public static float hvk = 1f;
		public static float hvl = 100f;
	}
}
