using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Pet_17's tuning (its avatar, move tuning and the gift's and big cat's blasts) and its
	/// faces (ids and UV quads on a 4 by 4 face sheet); the plain working values.
	/// </summary>
	public static class Pet_17_Data
	{
		public const int AvatarId = 17;
		// Pet_17 copies these into the pets' move tuning in its order (the search and wander intervals,
		// the jump-back and hurry distances, the walking and hurrying speeds, the reach, the creep
		// distance and the last two): the values of the other pets' tables.
		public static float IAtk = 1f;
		public static float BxAtk = 2f;
		public static float SnAtk = 1000f;
		public static float SkX = 300f;
		public static float SkXCr = 120f;
		public static float SkY = 270f;
		public static float SkYCr = 600f;
		public static float SkZ = 30f;
		public static float SkZCr = 250000f;
		public static float SkillCueRot = 1f;
		public static float GiftExplodeRadius = 200f;
		public static float GiftHitForce = 1f;
		public static float BigCatExplodeRadius = 300f;
		public static float BigCatHitForce = 1f;
		public const int faceID = 5;
		public const int BattleFaceId = 5;
		public const int FaceUvSize = 1;
		public static readonly Vector2[] NormalFaceUvs = Cell(0, 3);
		public static readonly Vector2[] LostFaceUvs = Cell(1, 3);
		public static readonly Vector2[] DrawFaceUvs = Cell(2, 3);
		public static readonly Vector2[] BattleFaceUvs = Cell(3, 3);

		private static Vector2[] Cell(int column, int row)
		{
			const float size = 0.25f;
			float u = column * size;
			float v = row * size;
			return new Vector2[] { new Vector2(u, v), new Vector2(u + size, v), new Vector2(u, v + size), new Vector2(u + size, v + size) };
		}
	}
}
