using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Pet_16's move and attack tuning (as the other pets' tables), its super skill's spread, fall and owner effect, its skill
	/// speed-up, and its faces' UV quads on a 4 by 4 face sheet; the plain working values.
	/// </summary>
	public static class Pet_16_Data
	{
		public static float m_PetData = 100f;
		public static float m_PetSkin = 1f;
		public static float m_BornSkill = 2f;
		public static float m_IdleSkill = 1000f;
		public static float m_WithMasterSkill = 300f;
		public static float m_NormalAttackSkill = 120f;
		public static float m_WaveAttackSkill = 270f;
		public static float m_SuperSkill = 600f;
		public static float m_BattleHurtSkill = 30f;
		public static float m_FaintSkill = 250000f;
		public static float m_DeadSkill = 1f;
		public const int m_Face_Material = 1;
		public static readonly Vector2[] m_Face1_NormalColors = Cell(0, 3);
		public static readonly Vector2[] m_Face2_NormalColors = Cell(1, 3);
		public static readonly Vector2[] m_Face3_NormalColors = Cell(2, 3);
		public static float m_SP_SpreadRange = 300f;
		public static float m_SP_HurtFallen = 1f;
		public static float m_SkillAddingSpeed = 1f;
		public static float m_SP_MasterEffect = 1f;

		private static Vector2[] Cell(int column, int row)
		{
			const float size = 0.25f;
			float u = column * size;
			float v = row * size;
			return new Vector2[] { new Vector2(u, v), new Vector2(u + size, v), new Vector2(u, v + size), new Vector2(u + size, v + size) };
		}
	}
}
