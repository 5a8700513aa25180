namespace QuavaVan
{
	/// <summary>
	/// Decodes an entity tag: the top 4 bits hold the flag (player, monster, trap or pet) and the
	/// low 8 bits hold the tag.
	/// </summary>
	public class EntityClassifier
	{
		private int entityTag;

		public EntityClassifier(int entityTag)
		{
			this.entityTag = entityTag;
		}

		public void ConfigEntityData(int entityTag)
		{
			this.entityTag = entityTag;
		}

		public bool IsPlayer()
		{
			// The mask keeps only bits 28 to 31; 268435456 is 1 shifted left by 28, which matches
			// EntityData.kFlagPlayer.
			return (entityTag & 0xF0000000u) == 268435456;
		}

		public bool IsMonster()
		{
			return (entityTag & 0xF0000000u) == 536870912;
		}

		public bool IsTrap()
		{
			return (entityTag & 0xF0000000u) == 805306368;
		}

		public bool IsPet()
		{
			return (entityTag & 0xF0000000u) == 1073741824;
		}

		public bool IsNpc()
		{
			return (entityTag & 0xFF) == 1;
		}

		public bool IsAttacker()
		{
			return (entityTag & 0xFF) == 2;
		}

		public static bool IsAttackerTag(int tag)
		{
			// Tag value 4 also counts as an attacker here, while the instance method IsAttacker
			// accepts only 2.
			return (tag & 0xFF) == 2 || (tag & 0xFF) == 4;
		}

		public static bool EntityHasTag(int entityTag, int[] args)
		{
			int[] array = args;
			foreach (int num in array)
			{
				if (MatchAssignation(entityTag, num))
				{
					return true;
				}
			}
			return false;
		}

		public static bool EntityHasTagFlag(int entityTag, int[] args)
		{
			int[] array = args;
			foreach (int num in array)
			{
				// Compares the flag bits of each argument against the whole entityTag, so this
				// only matches when the caller passes a flag-only value.
				if ((num & -268435456) == entityTag)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True when every field set in assignation matches the entity; zero matches nothing, and a
		/// low byte of 0 means any tag.
		/// </summary>
		public static bool MatchAssignation(int entityTag, int assignation)
		{
			if (assignation == 0)
			{
				return false;
			}
			if ((assignation & 0xFF) != 0 && (entityTag & 0xFF) != (assignation & 0xFF))
			{
				return false;
			}
			int i = 0;
			// Skips the low-order masks the assignation leaves empty, then compares every field
			// from the first non-empty one up through the flag.
			for (; i < EntityData.kAssignationOccupyMasks.Length && (EntityData.kAssignationOccupyMasks[i] & assignation) == 0; i++)
			{
			}
			if (i < EntityData.kAssignationOccupyMasks.Length)
			{
				for (; i < EntityData.kAssignationOccupyMasks.Length; i++)
				{
					if ((EntityData.kAssignationOccupyMasks[i] & assignation) != (EntityData.kAssignationOccupyMasks[i] & entityTag))
					{
						return false;
					}
				}
			}
			return true;
		}

		// Short forms the callers use for the tests above.
		public static bool nkw(int entityTag, int assignation) { return MatchAssignation(entityTag, assignation); }
		public static bool nkq(int entityTag, int[] args) { return EntityHasTag(entityTag, args); }
		public static bool nkr(int entityTag, int[] args) { return EntityHasTagFlag(entityTag, args); }
		public static bool IsNPCFamilyByType(int entityTag, int assignation) { return MatchAssignation(entityTag, assignation); }
	}
}
