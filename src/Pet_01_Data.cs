using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Pet_01's faces: the UV quads (four corners) of its eyelids on the face sheet, the frame count
	/// each face passes, and the id and priority of its expression face. The quads are the plain
	/// working ones: a 4 by 4 sheet, one cell each.
	/// </summary>
	public static class Pet_01_Data
	{
		// The pet's tuning that it reads into its base: search and wander intervals, the distances
		// to jump back, hurry and creep, its walking and hurrying speeds and how far it fetches.
		public static float hpq = 100f;
		public static float hpr = 1f;
		public static float hps = 2f;
		public static float hpt = 1000f;
		public static float hpu = 300f;
		public static float hpv = 120f;
		public static float hpw = 270f;
		public static float hpx = 600f;
		public static float hpy = 30f;
		public static float hpz = 250000f;
		public static float hqa = 1f;

		public const int expressionStateName = 5;
		public const int expressionStateType = 4;
		public const int EYELID_DOWN_NORMAL = 1;
		public static readonly Vector2[] EYELID_UP_NORMAL = Cell(0, 3);
		public static readonly Vector2[] EYELID_UP_BLINK = Cell(1, 3);
		public static readonly Vector2[] EYELID_UP_EMBARRASSED = Cell(2, 3);
		public static readonly Vector2[] EYELID_DOWN_BLINK = Cell(3, 3);

		public const int hqb = expressionStateName;
		public const int hqc = expressionStateType;
		public const int hqd = EYELID_DOWN_NORMAL;
		public static readonly Vector2[] hqe = EYELID_UP_NORMAL;
		public static readonly Vector2[] hqf = EYELID_UP_BLINK;
		public static readonly Vector2[] hqg = EYELID_UP_EMBARRASSED;
		public static readonly Vector2[] hqh = EYELID_DOWN_BLINK;

		private static Vector2[] Cell(int column, int row)
		{
			const float size = 0.25f;
			float u = column * size;
			float v = row * size;
			return new Vector2[] { new Vector2(u, v), new Vector2(u + size, v), new Vector2(u, v + size), new Vector2(u + size, v + size) };
		}
	}
}
