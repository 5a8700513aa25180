namespace QuavaVan
{
	/// <summary>
	/// Pet_10's tuning: the pet's move and attack values and its wings' and blood transfer's values;
	/// the plain working values.
	/// </summary>
	public static class Pet_10_Data
	{
		public static float hwj = 100f;
		public static float hwk = 1f;
		public static float hwl = 2f;
		public static float hwm = 1000f;
		public static float hwn = 300f;
		public static float hwo = 120f;
		public static float hwp = 270f;
		public static float hwq = 600f;
		public static float hwr = 30f;
		public static float hws = 250000f;
		public static float hwt = 1f;
		public static float hwu = 1f;
		public static float hwv = 1f;
		public static float hww = 1f;
		public static float hwx = 1f;
		public static float hwy = 1f;
		public static float hwz = 1f;
		public static float hxa = 1f;
		public static float hxb = 1f;
		public static float hxc = 1f;
		public static SafeFloat hxd = new SafeFloat(1f);
		public static float hxe = 1f;
		public static float hxf = 1f;
	}
}
