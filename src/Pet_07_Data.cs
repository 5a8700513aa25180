using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Pet_07's tuning: the pet's move and attack values, the bomb's range and forces and the laser's
	/// duration, tick and force; the plain working values.
	/// </summary>
	public static class Pet_07_Data
	{
		public static float hty = 100f;
		public static float htz = 1f;
		public static float hua = 2f;
		public static float hub = 1000f;
		public static float huc = 300f;
		public static float hud = 120f;
		public static float hue = 270f;
		public static float huf = 600f;
		public static float hug = 30f;
		public static float huh = 250000f;
		public static float hui = 1f;
		public static SafeFloat huj = new SafeFloat(300f);
		public static float huk = 1f;
		public static float hul = 300f;
		public static float hum = 150f;
		public static float hun = 1f;
		public static SafeFloat huo = new SafeFloat(5f);
		public static SafeFloat hup = new SafeFloat(0.5f);
		public static float huq = 1f;
		public static float hur = 100f;
	}
}
