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
				// Compares the flag bits of each argument against the flag bits of entityTag.
				if ((num & -268435456) == (entityTag & -268435456))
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
		public static bool IsNPCFamilyByType(int entityTag, int assignation) { return MatchAssignation(entityTag, assignation); }
		public static bool Check(int entityTag, int assignation) { return MatchAssignation(entityTag, assignation); }
		public static bool HasFlag(int entityTag, int assignation) { return MatchAssignation(entityTag, assignation); }
		public static bool ValidateEntityFlag(int entityTag, int assignation) { return MatchAssignation(entityTag, assignation); }
		public static bool IsType(int entityTag, int assignation) { return MatchAssignation(entityTag, assignation); }
		public static bool Matches(int entityTag, int assignation) { return MatchAssignation(entityTag, assignation); }
		public static bool IsOfClassification(int entityTag, int assignation) { return MatchAssignation(entityTag, assignation); }
		public static bool IsData(int entityTag, int assignation) { return MatchAssignation(entityTag, assignation); }
		public static bool isColliderType(int entityTag, int assignation) { return MatchAssignation(entityTag, assignation); }
		public static bool checkClassification(int entityTag, int[] args) { return EntityHasTag(entityTag, args); }
		public static bool inOwnTypeGroup(int entityTag, int[] args) { return EntityHasTag(entityTag, args); }
		public static bool Convert(int entityTag, int[] args) { return EntityHasTag(entityTag, args); }

		/// <summary>
		/// Whether an NPC of this type only shows a state and takes no part in the fight: the
		/// merchant (type 0x30000700), which digs and flees but never attacks, so the NPC counts
		/// leave it out.
		/// </summary>
		public static bool IsStateIndicationNPC(int entityTag)
		{
			return MatchAssignation(entityTag, 0x30000700);
		}

		// The static objects' class ids: 0x10 marks a static object, the next byte its category
		// and the byte after it the kind within the category. The item classes carry the same ids.
		public const int container_static_tin = 0x10100100;
		public const int container_static_gnomes = 0x10100200;
		public const int container_static_stone = 0x10100300;
		public const int container_static_table = 0x10100400;
		public const int container_static_gift = 0x10100500;
		public const int ammo_01 = 0x10210100;
		public const int special_boss01 = 0x10220100;
		public const int special_boss02 = 0x10220200;
		public const int medic_01 = 0x10240100;
		public const int money_01 = 0x10250100;
		public const int money_02 = 0x10250200;
		public const int coin_01 = 0x10250300;
		public const int equipment_bronze = 0x10260100;
		public const int equipment_silver = 0x10260200;
		public const int equipment_gold = 0x10260300;
		public const int run_coin01 = 0x10270100;
		public const int run_mortor01 = 0x10270200;
		public const int run_houmu = 0x10270300;
		public const int run_magnet = 0x10270400;
		public const int run_shield = 0x10270500;
		public const int run_reverse = 0x10270600;
		public const int snz_healthpack = 0x10280100;
		public const int snz_skillitem = 0x10280200;
		public const int snz_speedup = 0x10280300;
		public const int snz_switch = 0x10280400;
		public const int snz_bombbarrel = 0x10280500;
		public const int snz_largebombbarrel = 0x10280600;
		public const int snz_unlimitammo = 0x10280700;
		public const int snz_lighting = 0x10280800;
		public const int snz_halt = 0x10280900;
		public const int snz_blackhole = 0x10280A00;
		public const int snz_shower = 0x10280B00;
		public const int snz_sanrestarea = 0x10280C00;
		public const int critical_01 = 0x10280D00;
		public const int revive_01 = 0x10280E00;
		public const int item_plot_bed_02 = 0x10300100;
		public const int item_plot_clock_02 = 0x10300200;
		public const int item_static_jumppad_03 = 0x10300300;
		public const int barrier_static_overlap01 = 0x10400100;
		public const int barrier_static_iceberg01 = 0x10400200;
		public const int barrier_static_blocked01 = 0x10400300;
		public const int barrier_static_corner = 0x10400400;
		public const int barrier_run_01 = 0x10400500;
		public const int area_static_01 = 0x10410100;
		public const int area_run_01 = 0x10410200;

		/// <summary>The category byte of a static object's class id.</summary>
		public static class Category
		{
			public const int BOSS = 0x22;
			public const int EQUIPMENT = 0x26;
		}

		/// <summary>
		/// Whether a static object's class id is the given kind: a class id matches itself, a
		/// category (below 0x100) matches every class id of that category.
		/// </summary>
		public static bool Is(int classId, int kind)
		{
			return kind < 0x100 ? ((classId >> 16) & 0xFF) == kind : classId == kind;
		}

		public static bool Is(int classId, int[] kinds)
		{
			foreach (int kind in kinds)
			{
				if (Is(classId, kind))
				{
					return true;
				}
			}
			return false;
		}
	}
}
