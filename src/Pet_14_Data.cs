using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// Pet_14's data, skin and skill names, its super skill's interval, length and effect wait, and its
	/// faces' UV quads on a 4 by 4 face sheet; the plain working values.
	/// </summary>
	public static class Pet_14_Data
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
		public static readonly Vector2[] m_Face4_NormalColors = Cell(3, 3);
		public const int m_Face_Die_ID = 5;
		public static SafeFloat m_SP_SkillInterval = new SafeFloat(10f);
		public static SafeFloat m_SP_SkillMaxTime = new SafeFloat(3f);
		public static SafeFloat m_SP_SkillDuration = new SafeFloat(5f);
		public static SafeFloat m_SP_VFX_Wait_Seconds = new SafeFloat(0.5f);

		private static Vector2[] Cell(int column, int row)
		{
			const float size = 0.25f;
			float u = column * size;
			float v = row * size;
			return new Vector2[] { new Vector2(u, v), new Vector2(u + size, v), new Vector2(u, v + size), new Vector2(u + size, v + size) };
		}
	}
}
