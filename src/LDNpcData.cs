using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The NPC tables of the generated wave stages, by design tier: which NPC types come, what each
	/// costs of a wave's count, which are clansmen that may turn elite, and what they drop. The
	/// game's tier tables do not ship, so every tier draws the plainest table: one basic NPC type
	/// at a cost of 1, no clansmen, no elites and no drops.
	/// </summary>
	public class LDNpcData
	{
		private const int BasicNpcType = 0x30000100;

		public static int[] GetNpcTypePool(int designIndex)
		{
			return new int[] { BasicNpcType };
		}

		public static int GetNumClansmanEliteToMake(int designIndex)
		{
			return 0;
		}

		/// <summary>
		/// The drop cards: 0 is no drop.
		/// </summary>
		public static int[] GetNpcDropSeq(int designIndex)
		{
			return new int[] { 0 };
		}

		public static int GetNPCCost(NpcCreateInfo info)
		{
			return 1;
		}

		public static bool IsNpcType(int npcType, int designIndex)
		{
			return false;
		}

		public static int GetRandomBuff(int designIndex)
		{
			return 0;
		}

		public static List<int> GenClansmanNpcBuffLevels(int npcType, int designIndex)
		{
			return new List<int>();
		}
	}
}
