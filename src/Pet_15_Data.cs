using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Pet_15's data, skin and skill names, its super skill's spread, fall and owner effect, its skill
	/// speed-up, and its faces' UV quads on a 4 by 4 face sheet; the plain working values.
	/// </summary>
	public static class Pet_15_Data
	{
		public static string m_PetData = "PetData";
		public static string m_PetSkin = "Pet_Skin";
		public static string m_BornSkill = "Born";
		public static string m_IdleSkill = "Idle";
		public static string m_WithMasterSkill = "WithMaster";
		public static string m_NormalAttackSkill = "NormalAttack";
		public static string m_WaveAttackSkill = "WaveAttack";
		public static string m_SuperSkill = "Super";
		public static string m_BattleHurtSkill = "BattleHurt";
		public static string m_FaintSkill = "Faint";
		public static string m_DeadSkill = "Dead";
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
