using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Pet_21's tuning (the pet's move and attack values and its skill values) and its two face sets (ids,
	/// sheets and UV quads on a 4 by 4 face sheet); the plain working values.
	/// </summary>
	public static class Pet_21_Data
	{
		public static float igl = 100f;
		public static float igm = 1f;
		public static float ign = 2f;
		public static float igo = 1000f;
		public static float igp = 300f;
		public static float igq = 120f;
		public static float igr = 270f;
		public static float igs = 600f;
		public static float igt = 30f;
		public static float igu = 250000f;
		public static float igv = 1f;
		public static float igw = 1f;
		public static float igx = 1f;
		public static float igy = 1f;
		public static float igz = 1f;
		public static float iha = 1f;
		public static float ihb = 1f;
		public static float ihc = 1f;
		public static float ihd = 1f;
		public static float ihe = 1f;
		public static float ihf = 1f;
		public static float ihg = 1f;
		public const int ihh = 5;
		public const int ihi = 1;
		public static readonly Vector2[] ihj = Cell(0, 3);
		public static readonly Vector2[] ihk = Cell(1, 3);
		public static readonly Vector2[] ihl = Cell(2, 3);
		public const int ihm = 2;
		public static readonly Vector2[] ihn = Cell(0, 2);
		public static readonly Vector2[] iho = Cell(1, 2);
		public static readonly Vector2[] ihp = Cell(2, 2);

		private static Vector2[] Cell(int column, int row)
		{
			const float size = 0.25f;
			float u = column * size;
			float v = row * size;
			return new Vector2[] { new Vector2(u, v), new Vector2(u + size, v), new Vector2(u, v + size), new Vector2(u + size, v + size) };
		}
	}
}
