/*
 * Maps static object type codes and class ids to names, rewards, prefab model names, ranges and
 * fixed tuning values. GetStaticObjectIndex is the hub: it finds a type code's position in
 * StaticObjectType, and the name, bonus and destruction-experience lookups read their own tables
 * at that same position. Those tables must therefore keep the same length and order. Lookups by
 * class id instead go through a switch and EntityClassifier checks. Several getters take a level,
 * scene, class or player argument but return a fixed value without reading it.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace QuavaVan
{
    public class StaticObjectData
    {
        public const int CATEGORY_01 = 1;
        public const int CATEGORY_02 = 2;
        public const int CATEGORY_03 = 3;
        public const int CATEGORY_04 = 4;
        public const int CATEGORY_05 = 5;
        public const int CATEGORY_06 = 6;
        public const int TYPE_INVALID = 0;
        /// <summary>
        /// Each of these type codes also appears in StaticObjectType, and its position there drives
        /// the name, bonus and experience lookups. A new code added here without a matching table
        /// entry is reported by GetStaticObjectIndex, which then falls back to position 1.
        /// </summary>
        public const int TYPE_ITEM_01_STEP_05 = 269484288;
        public const int TYPE_CONTAINER_01 = 270598400;
        public const int TYPE_AMMO_01 = 270860544;
        public const int TYPE_MONEY_01 = 270795008;
        public const int TYPE_MEDIC_01 = 271581440;
        public const int TYPE_BARRIER_01 = 272695552;
        public const int TYPE_DESTINATION_01 = 269484544;
        public const int TYPE_CONTAINER_02 = 269484800;
        public const int TYPE_CONTAINER_03 = 269485056;
        public const int TYPE_MONEY_02 = 270860800;
        public const int TYPE_INFINITE_01 = 270729472;
        public const int TYPE_SPECIAL_01 = 270663936;
        public const int TYPE_SPECIAL_02 = 270926080;
        public const int TYPE_SPECIAL_03 = 270926336;
        public const int TYPE_SPECIAL_04 = 270926592;
        public const int TYPE_SPECIAL_05 = 270992640;
        public const int TYPE_SPECIAL_06 = 270992896;
        public const int TYPE_ITEM_ARMOR = 273678592;
        public const int TYPE_ITEM_CASHIER = 273678848;
        public const int TYPE_ITEM_NOTHING = 273679104;
        public const int TYPE_ITEM_MACHINE_GUN = 273679360;
        public const int TYPE_ITEM_BLADE = 273679616;
        public const int TYPE_ITEM_PHONE = 273679872;
        public const int TYPE_ITEM_BARREL = 274727168;
        public const int TYPE_ITEM_CAT = 274727424;
        public const int TYPE_ITEM_FLAG = 273680128;
        public const int TYPE_ITEM_LIGHTS_GREEN = 273680384;
        public const int TYPE_ITEM_MICROWAVE_OFF = 273680640;
        public const int TYPE_ITEM_NOTHING_1 = 273680896;
        public const int TYPE_ITEM_BIG_BARREL = 274727680;
        public const int TYPE_ITEM_DESTINATION = 271581696;
        public const int TYPE_ITEM_BARRIER = 271581952;
        public const int TYPE_ITEM_FLYING_COIN = 271582208;
        public const int TYPE_ITEM_POWERUP = 272761088;
        public const int TYPE_REMAKE_01 = 269549824;
        public const int TYPE_REMAKE_MMCHIPSET_SPECIAL_01 = 270991616;
        public const int TYPE_REMAKE_MMCHIPSET_SPECIAL_02 = 270991872;
        public const int TYPE_REMAKE_MMCHIPSET_SPECIAL_03 = 270992128;
        public const int TYPE_REMAKE_MMCHIPSET_SPECIAL_04 = 270992384;
        public const int TYPE_WORLD_ARMOR = 273681152;
        public const int TYPE_REMAKE_MEDIC_SAN_01 = 271057152;
        public const int TYPE_REMAKE_MMCHIPSET_SPECIAL_COLOR_ITEM_01 = 275775744;
        public const int TYPE_REMAKE_MMCHIPSET_SPECIAL_COLOR_ITEM_02 = 275776000;
        public const int TYPE_REMAKE_MMCHIPSET_SPECIAL_COLOR_ITEM_03 = 275776256;
        public const int TYPE_CONTAINER_2 = 269485312;
        public const string PATH_ITEM_01_STEP_05 = "StaticObject/Item_01_Step_05";
        public const string PATH_ITEM_02 = "StaticObject/Item_02";
        public const string PATH_RUN_ITEM_01 = "StaticObject/Run_Item_01";
        public const string PATH_HH_ITEM = "StaticObject/HH_Item";
        /// <summary>
        /// Position 0 holds TYPE_INVALID. The 46 entries line up with StaticObjectName,
        /// StaticObjectBonus and RewardDestructionExp, which are indexed by GetStaticObjectIndex's
        /// result. An entry inserted or removed here must be mirrored in all four tables.
        /// </summary>
        public static readonly int[] StaticObjectType = new int[] { 
            0, 
            269484288, 270598400, 270860544, 270795008, 271581440, 272695552, 269484544, 269484800, 270860800, 270729472, 270663936, 270926080, 270926336, 270926592, 269485056, 273678592, 273678848, 273679104, 273679360, 273679616, 273679872, 
            274727168, 274727424, 273680128, 273680384, 273680640, 273680896, 274727680, 271581696, 271581952, 271582208, 272761088, 269549824, 270991616, 270991872, 270992128, 270992384, 270992640, 270992896, 273681152, 
            271057152, 275775744, 275776000, 275776256, 269485312
         };
        /// <summary>
        /// Holds the experience for destroying each type, by StaticObjectType position. For
        /// example, TYPE_CONTAINER_03 sits at position 15 and gives 1000.
        /// </summary>
        public static readonly float[] RewardDestructionExp = new float[] { 
            0f, 40f, 0f, 0f, 0f, 0f, 0f, 40f, 40f, 0f, 0f, 0f, 0f, 0f, 0f, 1000f, 0f, 0f, 0f, 0f, 0f, 0f, 40f, 40f, 0f, 0f, 0f, 0f, 40f, 0f, 0f, 0f, 0f, 200f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 
            0f, 40f
         };
        public const float ITEM1_MOVE_MIN_SPEED = 0.25f;
        public const float ITEM1_MOVE_MAX_SPEED = 0.2f;
        private const float ITEM1_MAX_OFFSET_RING = 35f;
        private const float ITEM1_MIN_OFFSET_RING = 10f;
        private const float ITEM1_OFFSET_MAGNET = 100f;
        private const float ITEM2_FLYING_COIN_FLOAT_RADIUS = 5f;
        private const float ITEM1_MAX_OFFSET_POWER_PER_LEVEL = 35f;
        private const float ITEM1_MIN_OFFSET_POWER = -35f;
        public const float ITEM2_DETECT_RADIUS = 100f;
        /// <summary>
        /// The character tint stays fully opaque, while the model colour's alpha of 0.1 leaves the
        /// model nearly transparent.
        /// </summary>
        public static readonly UnityEngine.Color CHARACTER_COLOR_RUN_ITEM_1 = new UnityEngine.Color(1f, 0.941f, 0.427f, 1f);
        public static readonly UnityEngine.Color MODEL_COLOR_RUN_ITEM_1 = new UnityEngine.Color(1f, 1f, 1f, 0.1f);
        /// <summary>
        /// TYPE_ITEM_ARMOR fills two of the 13 slots, so a pick by slot can land on it through
        /// either one.
        /// </summary>
        public static readonly int[] ITEM4_RANDOM_TYPE = new int[] { 
            273678592, 273680896, 273679104, 273679360, 273678592, 273679616, 273680128, 273679872, 273678848, 273680384, 274727424, 273680640, 274727168
         };

        /// <summary>
        /// Scans linearly for the first position whose code equals entityType, so the cost grows
        /// with the table; for 270598400 (TYPE_CONTAINER_01) it returns 2. A code missing from the
        /// table is reported through TheTalkingDataPlugin, with the exception's text and the code
        /// appended. The method then returns 1, so callers still get an index inside the 46-entry
        /// tables.
        /// </summary>
        public static int GetStaticObjectIndex(int entityType)
        {
            for (int i = 0; i < StaticObjectType.Length; i++)
            {
                if (entityType == StaticObjectType[i])
                {
                    return i;
                }
            }
            TheTalkingDataPlugin.OnExceptionFront(new MoleExceptions.InvalidStateException() + "|staticEntityType:" + entityType);
            return 1;

        }

        public static string GetStaticObjectName(int entityType)
        {
            // After the report, an unknown code gets the name at position 1. TYPE_INVALID (0) gets
            // the empty string.
            return StaticObjectName[GetStaticObjectIndex(entityType)];
        }

        public static int ItemTypeBonus(int entityType)
        {
            // TYPE_CONTAINER_01, at position 2, gives 60, and TYPE_INVALID at position 0 gives -1.
            return StaticObjectBonus[GetStaticObjectIndex(entityType)];
        }

        public static int ItemLevelBonus(int entityType)
        {
            // The int cast drops any fraction of the stored experience; position 15 gives 1000.
            return (int) RewardDestructionExp[GetStaticObjectIndex(entityType)];
        }

        /// <summary>
        /// Scales the monster attack curve at level by 35, the same value as
        /// ITEM1_MAX_OFFSET_POWER_PER_LEVEL but written as a literal, so editing that constant does
        /// not change this result. level must be a valid index into NPCData.MonsterAttack.
        /// </summary>
        public static float ItemDamageOffset(int level)
        {
            return 35f * NPCData.MonsterAttack[level];
        }

        public static float ItemDefOffset(int level)
        {
            // Uses the same curve as ItemDamageOffset with a factor of 10, the value of
            // ITEM1_MIN_OFFSET_RING, so at any one level this offset is 10/35 of the damage
            // offset.
            return 10f * NPCData.MonsterAttack[level];
        }

        /// <summary>
        /// Ignores level. The value 100 matches ITEM1_OFFSET_MAGNET but is not read from it.
        /// </summary>
        public static float ItemHeartsOffset(int level)
        {
            return 100f;
        }

        public static float ItemRunOffset1(int level)
        {
            // Ignores level. The value 5 matches ITEM2_FLYING_COIN_FLOAT_RADIUS but is not read
            // from it.
            return 5f;
        }

        public static float ItemRunOffset2(int level)
        {
            // Reads the monster HP curve, not the attack curve, and multiplies it by 35.
            return 35f * NPCData.MonsterHp[level];
        }

        public static float ItemRunOffset3(int level)
        {
            // Ignores level. The value -35 matches ITEM1_MIN_OFFSET_POWER but is not read from it.
            return -35f;
        }

        /// <summary>
        /// Read at the position GetStaticObjectIndex returns. Several names repeat, such as
        /// Nothing, Special_01 and Container_01, so a name does not identify a single type code.
        /// </summary>
        public static readonly string[] StaticObjectName = new string[] { 
            string.Empty, "Container_01", "Ammo_01", "Money_01", "Medic_01", "Barrier_01", "Destination_01", "Container_02", "Container_03", "Money_02", "Infinite_01", "Special_01", "Special_01", "Special_01", "Special_01", "Container_01", "Armor", "Cashier", "Nothing", "Motor", "Blade", "Phone", 
            "Barrel", "Cat", "Flag", "Lights_green", "Microwave_off", "Nothing", "BigBarrel", "Nothing", "Nothing", "Nothing", "Destination_01", "Barrier_01", "Coin_01", "Motor_01", "Houmu", "Shield", "Reverse", "Magnet", "Nothing", "Medic_San", "Paint_01", "Paint_02", 
            "Paint_03", "Container_Box"
         };
        public static readonly float[] StaticObjectBonusLevel = new float[] { 
            0f, 1f, 0f, 0f, 0f, 0f, 0f, 1f, 1f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 
            0f
         };
        public const int AmmoBonusLight = 4;
        public const float AmmoBonusMachinegun = 0.04f;
        public const float AmmoBonusCherry = 0.04f;
        public const float AmmoBonusVortex = 0.04f;
        public const int MoneyBonus = 1;
        /// <summary>
        /// ItemTypeBonus reads this table at the same positions. Position 0 holds -1 for
        /// TYPE_INVALID, and a few positions hold 0.
        /// </summary>
        public static readonly int[] StaticObjectBonus = new int[] { 
            -1, 80, 60, 60, 60, 70, 70, 80, 80, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 70, 70, 60, 60, 60, 60, 70, 60, 120, 150, 0, 70, 90, 90, 90, 90, 90, 90, 60, 60, 0, 0, 0, 60
         };
        public const float BarrierBonusMove = 0.125f;
        public const float BarrierBonusInvincible = 0f;
        public const float BarrierBonusLightning = 0.125f;
        public const int ItemBonus3 = 9;
        public const float Item3ActTime1 = 18f;
        public const float Item3ActEffect1 = 2.25f;

        // The tables the static objects read by their class id (EntityClassifier's item ids).
        /// <summary>Hit flash colour of containers and bases.</summary>
        public static readonly UnityEngine.Color ivy = new UnityEngine.Color(1f, 0.3f, 0.3f, 1f);
        /// <summary>
        /// Color is a struct, so this field holds its own copy of ivy's value.
        /// </summary>
        public static readonly UnityEngine.Color ivyMatFlashColor = ivy;
        /// <summary>Flash colour of an item about to expire.</summary>
        public static readonly UnityEngine.Color ivz = new UnityEngine.Color(1f, 1f, 1f, 0.2f);
        /// <summary>
        /// Full white at full alpha, unlike ivz, whose alpha is 0.2.
        /// </summary>
        public static readonly UnityEngine.Color ORIGINAL_COLOR = new UnityEngine.Color(1f, 1f, 1f, 1f);
        /// <summary>The goods a stage's item index stands for.</summary>
        public static readonly int[] iwa = new int[] {
            0, EntityClassifier.ammo_01, EntityClassifier.medic_01, EntityClassifier.money_01, EntityClassifier.money_02,
            EntityClassifier.equipment_bronze, EntityClassifier.equipment_silver, EntityClassifier.equipment_gold, EntityClassifier.special_boss01
        };

        /// <summary>The object's model inside its prefab, named after its class id.</summary>
        public static string GetPath(int classId)
        {
            // Case labels must be distinct constants, so two EntityClassifier ids with the same
            // value would not compile. Any id not listed returns string.Empty, which callers
            // receive as no model name.
            switch (classId)
            {
                case EntityClassifier.container_static_tin: return "Container_01";
                case EntityClassifier.container_static_gnomes: return "Container_02";
                case EntityClassifier.container_static_stone: return "Container_03";
                case EntityClassifier.container_static_table: return "Container_Desk";
                case EntityClassifier.container_static_gift: return "Container_Box";
                case EntityClassifier.ammo_01: return "Ammo_01";
                case EntityClassifier.special_boss01: return "Special_01";
                case EntityClassifier.special_boss02: return "Special_02";
                case EntityClassifier.medic_01: return "Medic_01";
                case EntityClassifier.money_01: return "Money_01";
                case EntityClassifier.money_02: return "Money_02";
                case EntityClassifier.coin_01: return "Coin_01";
                case EntityClassifier.equipment_bronze: return "Equipment_01";
                case EntityClassifier.equipment_silver: return "Equipment_02";
                case EntityClassifier.equipment_gold: return "Equipment_03";
                case EntityClassifier.run_coin01: return "Run_Coin_01";
                case EntityClassifier.run_mortor01: return "Run_Motor_01";
                case EntityClassifier.run_houmu: return "Run_Houmu";
                case EntityClassifier.run_magnet: return "Run_Magnet";
                case EntityClassifier.run_shield: return "Run_Shield";
                case EntityClassifier.run_reverse: return "Run_Reverse";
                case EntityClassifier.snz_healthpack: return "SNZ_HealthPack";
                case EntityClassifier.snz_skillitem: return "SNZ_SkillItem";
                case EntityClassifier.snz_speedup: return "SNZ_SpeedUp";
                case EntityClassifier.snz_switch: return "SNZ_Switch";
                case EntityClassifier.snz_bombbarrel: return "SNZ_BombBarrel";
                case EntityClassifier.snz_largebombbarrel: return "SNZ_LargeBombBarrel";
                case EntityClassifier.snz_unlimitammo: return "SNZ_UnlimitAmmo";
                case EntityClassifier.snz_lighting: return "SNZ_Lighting";
                case EntityClassifier.snz_halt: return "SNZ_Halt";
                case EntityClassifier.snz_blackhole: return "SNZ_BlackHole";
                case EntityClassifier.snz_shower: return "SNZ_Shower";
                case EntityClassifier.snz_sanrestarea: return "SNZ_SanRestArea";
                case EntityClassifier.critical_01: return "Critical_01";
                case EntityClassifier.revive_01: return "Revive_01";
                case EntityClassifier.item_plot_bed_02: return "Item_Plot_Bed_02";
                case EntityClassifier.item_plot_clock_02: return "Item_Plot_Clock_02";
                case EntityClassifier.item_static_jumppad_03: return "Item_JumpPad_03";
                case EntityClassifier.barrier_static_overlap01: return "Barrier_01";
                case EntityClassifier.barrier_static_iceberg01: return "Barrier_Iceberg";
                case EntityClassifier.barrier_static_blocked01: return "Barrier_Invisible";
                case EntityClassifier.barrier_static_corner: return "Barrier_Corner";
                case EntityClassifier.barrier_run_01: return "Run_Barrier_01";
                case EntityClassifier.area_static_01: return "Destination_01";
                case EntityClassifier.area_run_01: return "Run_Destination_01";
                default: return string.Empty;
            }
        }

        /// <summary>The reach of an area or barrier; areas reach as far as an item is detected.</summary>
        public static int GetAttackRange(int classId)
        {
            // When EntityClassifier.Is accepts the id for 0x41, the range is ITEM2_DETECT_RADIUS,
            // 100. Otherwise it is half of that, 50, and the int cast loses nothing for either
            // value.
            return (int)(EntityClassifier.Is(classId, 0x41) ? ITEM2_DETECT_RADIUS : ITEM2_DETECT_RADIUS / 2f);
        }

        /// <summary>The pick-up sound's row: coins ring, everything else takes the item sound.</summary>
        public static int iwb(int classId)
        {
            // Returns row 1 when Is accepts the id for 0x25 or the id is run_coin01, and row 0
            // otherwise.
            return EntityClassifier.Is(classId, 0x25) || classId == EntityClassifier.run_coin01 ? 1 : 0;
        }

        /// <summary>The containers a random treasure may be, bronze (tin) or gold (gift), and their odds.</summary>
        public static readonly int[] GOLDITEM_ID = new int[] { EntityClassifier.container_static_tin, EntityClassifier.container_static_gift };
        /// <summary>
        /// These weights line up with GOLDITEM_ID by position. They sum to 4, so a draw in
        /// proportion to them gives tin 3 times in 4 and gift 1 time in 4.
        /// </summary>
        public static readonly float[] RandWeight_BronzeOrGold = new float[] { 3f, 1f };

        /// <summary>A container's half-width, within which it still counts as beside the player.</summary>
        public static int GetWid(int classId)
        {
            // Ignores classId; every container gets 50.
            return 50;
        }

        /// <summary>The coin points a small and a large money bag give; the same in every scene.</summary>
        public static float apgr(int sceneId)
        {
            // Both getters ignore sceneId.
            return 10f;
        }

        public static float apgs(int sceneId)
        {
            return 50f;
        }

        /// <summary>A container's health.</summary>
        public static float iwd(int classId)
        {
            // Ignores classId; every container gets 100.
            return 100f;
        }

        /// <summary>Placeholder value: the money a run barrier leaves the player with when it hits them.</summary>
        public const int RunBarrierMoney = 0;
        /// <summary>Placeholder value: the damage of a run barrier's hit.</summary>
        public const float RunBarrierAttack = 100f;

        /// <summary>The money a run barrier sets its player's money to; the same for every player.</summary>
        public static int GetItemMoney(int playerId)
        {
            // Ignores playerId and returns RunBarrierMoney, 0.
            return RunBarrierMoney;
        }

        /// <summary>The damage a run barrier deals its player; the same for every player.</summary>
        public static float GetItemAtt(int playerId)
        {
            // Ignores playerId and returns RunBarrierAttack, 100.
            return RunBarrierAttack;
        }
    }
}
