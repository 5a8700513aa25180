using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Pet_06's move and attack tuning and its boom's damage and speed; the plain working values.
	/// </summary>
	public static class Pet_06_Data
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
	}
}
