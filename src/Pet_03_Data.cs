using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Pet_03's tuning (its move tuning, the spear's and blades' ranges) and its
	/// faces' UV quads on a 4 by 4 face sheet; the plain working values.
	/// </summary>
	public static class Pet_03_Data
	{
		// Pet_03 copies these into the pets' move tuning in its order (the search and wander intervals,
		// the jump-back and hurry distances, the walking and hurrying speeds, the reach, the creep
		// distance and the last two): the values of the other pets' tables.
		public static float MaxHealth = 100f;
		public static float Defense = 1f;
		public static float BaseAttackDelta = 2f;
		public static float AttackAltitude = 1000f;
		public static float FloatSpeed = 300f;
		public static float MoveDamping = 120f;
		public static float StayEnergy = 270f;
		public static float MoveEnergy = 600f;
		public static float SuperEnergy = 30f;
		public static float TargetDetectRadiusSqr = 250000f;
		public static float AttackInterval = 1f;
		public static float GungnirRange = 600f;
		public static float GungnirExplosiveCoefficient = 1.5f;
		public static SafeFloat BladeSightRange = new SafeFloat(500f);
		public const int FaceTexture = 1;
		public const int SuperFaceId = 5;
		public static readonly Vector2[] NormalFaceUvs = Cell(0, 3);
		public static readonly Vector2[] BlinkFaceUvs = Cell(1, 3);
		public static readonly Vector2[] AttackFaceUvs = Cell(2, 3);
		public static readonly Vector2[] SuperFaceUvs = Cell(3, 3);

		private static Vector2[] Cell(int column, int row)
		{
			const float size = 0.25f;
			float u = column * size;
			float v = row * size;
			return new Vector2[] { new Vector2(u, v), new Vector2(u + size, v), new Vector2(u, v + size), new Vector2(u + size, v + size) };
		}
	}
}
