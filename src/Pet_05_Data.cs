using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Pet_05's move and attack tuning (as the other pets' tables, in the order BasePet's slots take
	/// them), its boom's values, and its faces (ids and UV quads on a 4 by 4 face sheet); the plain
	/// working values. Pet_05 passes NormalBoomDamage as its strike's radius and NormalBoomFxSpeedV2 as
	/// its thunder field's range: placeholder values (no data gives them), a pet's single strike (as Pet_18's)
	/// and the reach of Pet_07's bomb.
	/// </summary>
	public static class Pet_05_Data
	{
		public static float ROUND_ATTACK_DELAY = 100f;
		public static float STAND_RUN_ST_VELOCITY = 1f;
		public static float STAND_RUN_ST_DIST = 2f;
		public static float MOVE_MAX_SPEED = 1000f;
		public static float MOVE_MIN_SPEED = 300f;
		public static float MOVE_ACCELERATION = 120f;
		public static float MOVE_DECELERATION = 270f;
		public static float LOW_SMOOTH_TIME = 600f;
		public static float HIGH_SMOOTH_TIME = 30f;
		public static float FLY_DRAG_ACCELERATION = 250000f;
		public static float ATTACK_ACCURACY = 1f;
		public static SafeFloat NormalBoomDamage = new SafeFloat(100f);
		public static SafeFloat NormalBoomDamageV2 = new SafeFloat(1f);
		public static SafeFloat NormalBoomFxSpeedV2 = new SafeFloat(300f);
		public const int FACE_CHEER_ACTION = 5;
		public const int FACE_FAN_ACTION = 6;
		public const int s_faceSheet = 1;
		public static readonly Vector2[] FaceUVs_Idle = Cell(0, 3);
		public static readonly Vector2[] FaceUVs_CloseEyes = Cell(1, 3);
		public static readonly Vector2[] FaceUVs_Alert = Cell(2, 3);
		public static readonly Vector2[] FaceUVs_Happy = Cell(3, 3);
		public static readonly Vector2[] FaceUVs_Cheer = Cell(0, 2);

		private static Vector2[] Cell(int column, int row)
		{
			const float size = 0.25f;
			float u = column * size;
			float v = row * size;
			return new Vector2[] { new Vector2(u, v), new Vector2(u + size, v), new Vector2(u, v + size), new Vector2(u + size, v + size) };
		}
	}
}
