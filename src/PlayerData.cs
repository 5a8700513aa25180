using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// The player's fixed tuning: flash colours, offsets, the collider height, the rates that
	/// multiplayer and PvP levels apply, the UV rectangles the role texture fills in, and the UV
	/// frames of the player's faces. The values are the plain working ones.
	/// </summary>
	public static class PlayerData
	{
		private const float COLLIDER_HEIGHT = 180f;
		private const float MULTIPLAYER_COLLIDER_HEIGHT = 200f;
		private const float PVP_REDUCTION = 0.5f;

		public static readonly Color HitFlashColor = new Color(1f, 0.2f, 0.2f, 1f);
		public static readonly Color HitFlashColor2 = new Color(1f, 1f, 1f, 1f);
		public static readonly Color BlockFlashColor = new Color(0.3f, 0.6f, 1f, 1f);
		public static readonly Color ParryFlashColor = new Color(1f, 0.9f, 0.3f, 1f);
		public static readonly Color DodgeFlashColor = new Color(0.5f, 1f, 0.5f, 1f);

		/// <summary>The offset above the player's feet where effects over the head appear.</summary>
		public static readonly Vector3 ime = new Vector3(0f, 180f, -20f);
		/// <summary>The ranges (min, max) of a random offset on x and y.</summary>
		public static readonly Vector2 ilk = new Vector2(-40f, 40f);
		public static readonly Vector2 ill = new Vector2(60f, 140f);
		/// <summary>Below x a roll never holds, from y on it holds at full chance, in between it
		/// grows in a straight line.</summary>
		public static readonly Vector2 ilm = new Vector2(100f, 300f);

		/// <summary>UV corners the role texture copies in: four a part.</summary>
		public static readonly Vector2[] leftLeg = new Vector2[20];
		public static readonly Vector2[] rightLeg = new Vector2[8];
		public static readonly Vector2[] leftRoot = new Vector2[4];
		public static readonly Vector2[] rightRoot = new Vector2[4];
		public static readonly Vector2[] spineUV = new Vector2[4];

		/// <summary>The faces' UV frames (four corners a frame), frame counts and frame orders.</summary>
		public static readonly Vector2[] NORMAL_IDLE_00 = Quad(0f, 0.75f);
		public static readonly Vector2[] FLAP1_IDLE_00 = Quad(0.25f, 0.75f);
		public static readonly Vector2[] FLAP2_IDLE_00 = Quad(0.5f, 0.75f);
		public static readonly Vector2[] HIT_IDLE_00 = Quad(0.75f, 0.75f);
		public static readonly Vector2[] DIE_IDLE_00 = Quad(0f, 0.5f);
		public const int NORMAL_IDLE_LENGTH_00 = 1;
		public const int FLAP1_IDLE_LENGTH_00 = 1;
		public const int FLAP2_IDLE_LENGTH_00 = 1;
		public const int HIT_IDLE_LENGTH_00 = 1;
		public const int DIE_IDLE_LENGTH_00 = 1;
		public const int LOGIN_IDLE_00 = 1;
		public static readonly int[] NORMAL_IDLE_PATH_00 = { 0 };
		public static readonly int[] FLAP1_IDLE_PATH_00 = { 0 };
		public static readonly int[] FLAP2_IDLE_PATH_00 = { 0 };
		public static readonly int[] HIT_IDLE_PATH_00 = { 0 };
		public static readonly int[] DIE_IDLE_PATH_00 = { 0 };
		public static readonly int[] LOGIN_IDLE_PATH_00 = { 0 };

		private static Vector2[] Quad(float u, float v)
		{
			return new Vector2[] { new Vector2(u, v), new Vector2(u + 0.25f, v), new Vector2(u, v + 0.25f), new Vector2(u + 0.25f, v + 0.25f) };
		}

		public static float GetColliderHeight(bool isMultiplayer, bool isPvp = false)
		{
			return (isMultiplayer || isPvp) ? MULTIPLAYER_COLLIDER_HEIGHT : COLLIDER_HEIGHT;
		}

		/// <summary>The rate multiplayer levels scale the player's health by.</summary>
		public static float GetExpRate(bool isPvp)
		{
			return 1f;
		}

		/// <summary>The reductions a PvP level gives; none outside PvP.</summary>
		public static float imh(bool isPvp) { return isPvp ? PVP_REDUCTION : 0f; }
		public static float imi(bool isPvp) { return isPvp ? PVP_REDUCTION : 0f; }
		public static float imj(bool isPvp) { return isPvp ? PVP_REDUCTION : 0f; }
		public static float imk(bool isPvp) { return isPvp ? PVP_REDUCTION : 0f; }
		public static float iml(bool isPvp) { return isPvp ? PVP_REDUCTION : 0f; }
		public static float imm(bool isPvp) { return isPvp ? PVP_REDUCTION : 0f; }

		/// <summary>The share of damage an enemy player adds in PvP, and the scale of its health.</summary>
		public static float imf(bool isPvp, bool isEnemy) { return 0f; }
		public static float img(bool isEnemy) { return 1f; }
	}
}
