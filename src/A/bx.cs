using QuavaVan;

namespace A
{
	/// <summary>
	/// Which gallery CGs (FileMeta.Id) the player has unlocked, kept in the local game data as the
	/// played stories are.
	/// </summary>
	internal static class bx
	{
		private static string UnlockedKey(int cgId)
		{
			return "CG_Unlocked_" + cgId;
		}

		/// <summary>True once the CG has been unlocked.</summary>
		public static bool aprh(int cgId)
		{
			return LanraRaGameDataV2.acqd().acqd(UnlockedKey(cgId));
		}

		/// <summary>Unlocks the CG, so its gallery frame stops showing it locked.</summary>
		public static void Unlock(int cgId)
		{
			LanraRaGameDataV2.acqd().acqd(UnlockedKey(cgId), 1);
		}
	}
} // namespace A
