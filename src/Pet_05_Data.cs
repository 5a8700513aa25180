using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Pet_05's move and attack tuning, its boom's damage and speed, and its faces (ids and UV quads on a
	/// 4 by 4 face sheet); the plain working values.
	/// </summary>
	public static class Pet_05_Data
	{
		public static float ROUND_ATTACK_DELAY = 1f;
		public static float STAND_RUN_ST_VELOCITY = 50f;
		public static float STAND_RUN_ST_DIST = 100f;
		public static float MOVE_MAX_SPEED = 400f;
		public static float MOVE_MIN_SPEED = 50f;
		public static float MOVE_ACCELERATION = 800f;
		public static float MOVE_DECELERATION = 800f;
		public static float LOW_SMOOTH_TIME = 0.3f;
		public static float HIGH_SMOOTH_TIME = 0.1f;
		public static float FLY_DRAG_ACCELERATION = 200f;
		public static float ATTACK_ACCURACY = 0.9f;
		public static SafeFloat NormalBoomDamage = new SafeFloat(1f);
		public static SafeFloat NormalBoomDamageV2 = new SafeFloat(1f);
		public static SafeFloat NormalBoomFxSpeedV2 = new SafeFloat(1f);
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
