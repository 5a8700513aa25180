/*
 * Loads four tab-separated tables from asset bundles into parallel static arrays and lists
 * (power-up exp columns, special equipment attributes with per-slot meta id lists, evolve rows,
 * and power-up hints) and answers lookups against them. Init must run once before any getter, and
 * after the weapon, costume, possive, material, pet and pet chip data it reads. While loading, the
 * evolve rows become a successor graph. Walking that graph raises each source id's rarity in its
 * type's table to the highest rarity reachable through it. The other statics pick atlas materials
 * and UV rectangles for meta ids, draw a random power-up hint and localize filter keys, and
 * aliases expose the same data under other names.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;
using MoleExceptions;
using MiniJSON;

namespace QuavaVan
{
    /// <summary>
    /// Every member is static, so the tables Init fills are shared by all callers.
    /// </summary>
    public class EquipmentGeneralLogicData
    {
        /// <summary>
        /// Equipment slot numbers: weapon, character and possive reuse the values 1 to 3 of the
        /// matching TYPE_ constants, and the seven airship slots run 4 to 10.
        /// </summary>
        public const int SLOT_WEAPON = 1;
        public const int SLOT_CHARACTER = 2;
        public const int SLOT_POSSIVE = 3;
        public const int SLOT_AIRSHIP1 = 4;
        public const int SLOT_AIRSHIP2 = 5;
        public const int SLOT_AIRSHIP3 = 6;
        public const int SLOT_AIRSHIP4 = 7;
        public const int SLOT_AIRSHIP5 = 8;
        public const int SLOT_AIRSHIP6 = 9;
        public const int SLOT_AIRSHIP7 = 10;

        /// <summary>
        /// Type codes compared against EquipmentMetaBase.Type() in the rarity switches below; 1 to
        /// 4 and 8 are handled there, while 7, 9 or any other code throws InvalidStateException.
        /// </summary>
        public const int TYPE_WEAPON = 1;
        public const int TYPE_CHARACTER = 2;
        public const int TYPE_POSSIVE = 3;
        public const int TYPE_AIRSHIP= 4;
        public const int TYPE_PET = 8;
        public const int TYPE_PET_CHIP = 9;
        public const int TYPE_OTHER = 7;

        public const int CARD_BURST_II = 5;
        public const int CARD_BURST_I = 12;
        public const int CARD_GADGET = 20;
        public const int CARD_AREAATTACK = 21;

        public const int SUB_SYSTEM_AXIS = 1;
        public const int SUB_SYSTEM_STARBENCH = 2;

        /// <summary>
        /// Resource paths handed to AssetBundleData.Load; each asset's text is split into lines and
        /// tab-separated fields, and row 0 is skipped.
        /// </summary>
        public const string XML_POWERUP_EXP_TYPES = "Data/PowerupExpTypes";
        public const string XML_SPECIAL_ATTRIBUTE = "Data/SpecialAttributeData";
        public const string XML_EVOLVE_DATA = "Data/EvolveData";
        public const string XML_POWER_UP_HINT = "Data/PowerUpHintData";

        /// <summary>
        /// Cell size in pixels of the icon atlases; GetTextureUV derives the column count from it
        /// and steps cells by this plus one pixel.
        /// </summary>
        private const int SPRITE_PIXEL_PER_UNIT = 96;

        /// <summary>
        /// Meta ids gathered at the end of Init in a fixed order: weapons, costumes, possives,
        /// materials, pets, pet chips, each source skipping its element 0.
        /// </summary>
        public static List<int> ALL_CHARACTER_META_IDS;

        // PowerupExpTypes
        public static SafeList<int> Rarity;
        /// <summary>
        /// Power-up exp columns 1 to 7, indexed by row number from 1; position 0 and rows with
        /// fewer than 8 fields are left unassigned.
        /// </summary>
        public static SafeList<int> BaseMainExp;
        public static SafeList<int> BaseStatExp;
        public static SafeList<int> BasePassiveExp;
        public static SafeList<int> MaxMainMulti;
        public static SafeList<int> MaxStatMulti;
        public static SafeList<int> MaxPassiveMulti;

        // SpecialAttributeData
        public static int[] SAD_ID;
        /// <summary>
        /// Special attribute columns kept in parallel arrays, where index i is data row i and index
        /// 0 is never filled.
        /// </summary>
        public static string[] SAD_SKIN;
        public static string[] SAD_NAME;
        public static string[] SAD_DESC;
        public static int[] SAD_SLOT_NUM;
        /// <summary>
        /// Per row, one entry per slot (SAD_SLOT_NUM entries): the slot's meta id list, its max
        /// level and its three float parameters.
        /// </summary>
        public static List<List<int>>[] SAD_EQUIP_IDS;
        public static List<int>[] SAD_MAX_LEVEL;
        public static List<SafeList<float>>[] SAD_PARAMS_PER_LEVEL;
        public static string[] SAD_FEATURE;

        // EvolveData
        public static SafeList<int> EVOLVE_FROM_COSTUME_ID;
        /// <summary>
        /// Evolve table columns 1 to 10, row-indexed like the power-up columns; column 0 is not
        /// read.
        /// </summary>
        public static SafeList<int> EVOLVE_FROM_WEAPON_ID;
        public static SafeList<int> EVOLVE_TO_WEAPON_ID;
        public static SafeList<int> EVOLVE_PARTS_NUM;
        public static SafeList<int> EVOLVE_PARTS_0;
        public static SafeList<int> EVOLVE_PARTS_1;
        public static SafeList<int> EVOLVE_PARTS_2;
        public static SafeList<int> EVOLVE_PARTS_3;
        public static SafeList<int> EVOLVE_PARTS_4;
        public static SafeList<int> EVOLVE_SPECIAL_ADD;

        // power up hint
        public static int[] HINT_ID;
        /// <summary>
        /// Hint rows: the player rarity needed before a hint is eligible, and the meta id the hint
        /// returns.
        /// </summary>
        public static int[] HINT_UNLOCK_PLAYER_RARITY;
        public static int[] HINT_HINT_METAID;
        //------------

        private static Dictionary<int, List<int>> _equivalentMetaIds;
        /// <summary>
        /// Final rarity per meta id, recreated on each ConstructEquivMetaIdsDic call and filled by
        /// RecursiveGetFinalRarity.
        /// </summary>
        private static Dictionary<int, int> _metaIdRarityDic;

        public static void Init()
        {
            // A non-TextAsset result makes the cast throw InvalidCastException, and a null result
            // throws on .text.
            TextAsset xmlText = (TextAsset)AssetBundleData.Load(XML_POWERUP_EXP_TYPES);
            string[] linesXml = xmlText.text.Split('\n');
            int i = 0;
            int lineIdx = 0;
            string[] fields;
            // Finds the first line that is blank after Trim (Trim also turns a lone carriage
            // return into a blank), or the line count if none. For the text h, a, b, each followed
            // by a newline, the split gives four lines with the blank at index 3, so lineNum is 2,
            // rows 1 and 2 are parsed, and the arrays get size 3.
            for (lineIdx = 0; lineIdx < linesXml.Length; ++lineIdx)
            {
                if (linesXml[lineIdx].Trim().Length < 1)
                {
                    break;
                }
            }
            int lineNum = lineIdx - 1;
            Rarity = new SafeList<int>(lineNum + 1);
            BaseMainExp = new SafeList<int>(lineNum + 1);
            BaseStatExp = new SafeList<int>(lineNum + 1);
            BasePassiveExp = new SafeList<int>(lineNum + 1);
            MaxMainMulti = new SafeList<int>(lineNum + 1);
            MaxStatMulti = new SafeList<int>(lineNum + 1);
            MaxPassiveMulti = new SafeList<int>(lineNum + 1);
            // Each row's fields go to the same index i; a short row leaves index i unassigned, and
            // a non-numeric field makes int.Parse throw FormatException.
            for (i = 1; i <= lineNum; i++)
            {
                fields = linesXml[i].Split('\t');
                if (fields.Length >= 8)
                {
                    Rarity[i] = int.Parse(fields[1]);
                    BaseMainExp[i] = int.Parse(fields[2]);
                    BaseStatExp[i] = int.Parse(fields[3]);
                    BasePassiveExp[i] = int.Parse(fields[4]);

                    MaxMainMulti[i] = int.Parse(fields[5]);
                    MaxStatMulti[i] = int.Parse(fields[6]);
                    MaxPassiveMulti[i] = int.Parse(fields[7]);
                }
            }
            // ---------------------
            xmlText = (TextAsset)AssetBundleData.Load(XML_SPECIAL_ATTRIBUTE);
            linesXml = xmlText.text.Split('\n');
            for (lineIdx = 0; lineIdx < linesXml.Length; ++lineIdx)
            {
                if (linesXml[lineIdx].Trim().Length < 1)
                {
                    break;
                }
            }
            lineNum = lineIdx - 1;
            SAD_ID = new int[lineNum + 1];
            SAD_SKIN = new string[lineNum + 1];
            SAD_NAME = new string[lineNum + 1];
            SAD_DESC = new string[lineNum + 1];
            SAD_SLOT_NUM = new int[lineNum + 1];
            SAD_MAX_LEVEL = new List<int>[lineNum + 1];
            SAD_EQUIP_IDS = new List<List<int>>[lineNum + 1];
            SAD_PARAMS_PER_LEVEL = new List<SafeList<float>>[lineNum + 1];
            SAD_FEATURE = new string[lineNum + 1];
            for (i = 1; i <= lineNum; i++)
            {
                // A loaded row reads columns 0 to 4, then one five-column block per slot from
                // column 5, then the feature from column 30.
                fields = linesXml[i].Split('\t');
                if (fields.Length >= 3)
                {
                    SAD_ID[i] = int.Parse(fields[0]);
                    SAD_SKIN[i] = fields[1];
                    SAD_NAME[i] = fields[2];
                    SAD_DESC[i] = fields[3];
                    SAD_SLOT_NUM[i] = int.Parse(fields[4]);
                    SAD_EQUIP_IDS[i] = new List<List<int>>();
                    SAD_MAX_LEVEL[i] = new List<int>();
                    SAD_PARAMS_PER_LEVEL[i] = new List<SafeList<float>>();

                    // The block for slotOrder starts at column 5 + 5 * slotOrder and holds the
                    // meta id list, max level and three parameters. Slot 1 uses columns 10 to 14;
                    // five slots fill 5 to 29, just before the feature column.
                    for (int slotOrder = 0; slotOrder < SAD_SLOT_NUM[i]; slotOrder++)
                    {
                        // Meta ids are separated by ';'; an empty entry such as the middle one in
                        // 1;;2 makes int.Parse throw.
                        var metaIdStrs = fields[5 + 5 * slotOrder + 0].Split(';');
                        List<int> metaIdList = new List<int>();
                        for (int j = 0; j < metaIdStrs.Length; j++)
                        {
                            metaIdList.Add(int.Parse(metaIdStrs[j]));
                        }
                        SAD_EQUIP_IDS[i].Add(metaIdList);

                        SAD_MAX_LEVEL[i].Add(int.Parse(fields[5 + 5 * slotOrder + 1]));

                        SafeList<float> thisGroupParam = new SafeList<float>();
                        // InvariantCulture keeps '.' as the decimal separator whatever the device
                        // locale, so 0.5 parses the same everywhere.
                        thisGroupParam.Add(float.Parse(fields[5 + 5 * slotOrder + 2], CultureInfo.InvariantCulture));
                        thisGroupParam.Add(float.Parse(fields[5 + 5 * slotOrder + 3], CultureInfo.InvariantCulture));
                        thisGroupParam.Add(float.Parse(fields[5 + 5 * slotOrder + 4], CultureInfo.InvariantCulture));
                        SAD_PARAMS_PER_LEVEL[i].Add(thisGroupParam);
                    }
                    SAD_FEATURE[i] = fields[30];
                }
            }

            // Logs the parsed attribute columns serialized with MiniJSON.
            SuperDebug.Log(17,
                "sad id" + Json.Serialize(SAD_ID) +
                "\nSAD_NAME" + Json.Serialize(SAD_SKIN) +
                "\nSAD_SLOT_NUM" + Json.Serialize(SAD_SLOT_NUM) +
                "\nSAD_EQUIP_IDS" + Json.Serialize(SAD_EQUIP_IDS) +
                "\nSAD_MAX_LEVEL" + Json.Serialize(SAD_MAX_LEVEL) +
                "\nSAD_FEATURE" + Json.Serialize(SAD_FEATURE) + "\n");

            xmlText = (TextAsset)AssetBundleData.Load(XML_EVOLVE_DATA);
            linesXml = xmlText.text.Split('\n');
            for (lineIdx = 0; lineIdx < linesXml.Length; ++lineIdx)
            {
                if (linesXml[lineIdx].Trim().Length < 1)
                {
                    break;
                }
            }
            lineNum = lineIdx - 1;
            EVOLVE_FROM_COSTUME_ID = new SafeList<int>(lineNum + 1);
            EVOLVE_FROM_WEAPON_ID = new SafeList<int>(lineNum + 1);
            EVOLVE_TO_WEAPON_ID = new SafeList<int>(lineNum + 1);
            EVOLVE_PARTS_NUM = new SafeList<int>(lineNum + 1);
            EVOLVE_PARTS_0 = new SafeList<int>(lineNum + 1);
            EVOLVE_PARTS_1 = new SafeList<int>(lineNum + 1);
            EVOLVE_PARTS_2 = new SafeList<int>(lineNum + 1);
            EVOLVE_PARTS_3 = new SafeList<int>(lineNum + 1);
            EVOLVE_PARTS_4 = new SafeList<int>(lineNum + 1);
            EVOLVE_SPECIAL_ADD = new SafeList<int>(lineNum + 1);
            // Columns 1 to 10 of each row go to index i.
            for (i = 1; i <= lineNum; i++)
            {
                fields = linesXml[i].Split('\t');
                if (fields.Length >= 10)
                {
                    EVOLVE_FROM_COSTUME_ID[i] = int.Parse(fields[1]);
                    EVOLVE_FROM_WEAPON_ID[i] = int.Parse(fields[2]);
                    EVOLVE_TO_WEAPON_ID[i] = int.Parse(fields[3]);
                    EVOLVE_PARTS_NUM[i] = int.Parse(fields[4]);

                    EVOLVE_PARTS_0[i] = int.Parse(fields[5]);
                    EVOLVE_PARTS_1[i] = int.Parse(fields[6]);
                    EVOLVE_PARTS_2[i] = int.Parse(fields[7]);
                    EVOLVE_PARTS_3[i] = int.Parse(fields[8]);
                    EVOLVE_PARTS_4[i] = int.Parse(fields[9]);

                    EVOLVE_SPECIAL_ADD[i] = int.Parse(fields[10]);
                }
            }

            // Must follow the evolve load, which it reads. It also needs the weapon, costume,
            // possive and material rarity tables already loaded, since it raises entries in them.
            ConstructEquivMetaIdsDic();
            // ---------------------
            // power up hint
            xmlText = (TextAsset)AssetBundleData.Load(XML_POWER_UP_HINT);
            linesXml = xmlText.text.Split('\n');
            for (lineIdx = 0; lineIdx < linesXml.Length; ++lineIdx)
            {
                if (linesXml[lineIdx].Trim().Length < 1)
                {
                    break;
                }
            }
            lineNum = lineIdx - 1;
            HINT_ID = new int[lineNum + 1];
            HINT_UNLOCK_PLAYER_RARITY = new int[lineNum + 1];
            HINT_HINT_METAID = new int[lineNum + 1];
            for (i = 1; i <= lineNum; i++)
            {
                fields = linesXml[i].Split('\t');
                if (fields.Length >= 3)
                {
                    HINT_ID[i] = int.Parse(fields[0]);
                    HINT_UNLOCK_PLAYER_RARITY[i] = int.Parse(fields[1]);
                    HINT_HINT_METAID[i] = int.Parse(fields[2]);
                }
            }

            //---------------------
            ALL_CHARACTER_META_IDS = new List<int>();

            // Index 0 of each source list is skipped, so the list gets every entry from 1 on.
            i = 1;
            while (i < WeaponGeneralLogicV2.AllWeaponId.Length)
            {
                ALL_CHARACTER_META_IDS.Add(WeaponGeneralLogicV2.AllWeaponId[i]);
                i++;
            }

            i = 1;
            while (i < CostumeGeneralLogicV2.AllCostumeId.Length)
            {
                ALL_CHARACTER_META_IDS.Add(CostumeGeneralLogicV2.AllCostumeId[i]);
                i++;
            }

            for (i = 1; i < PossiveGeneralLogicV2.AllPossiveId.Length; i++)
            {
                ALL_CHARACTER_META_IDS.Add(PossiveGeneralLogicV2.AllPossiveId[i]);
            }

            i = 1;
            while (i < MaterialGeneralLogic.AllMaterialId.Length)
            {
                ALL_CHARACTER_META_IDS.Add(MaterialGeneralLogic.AllMaterialId[i]);
                i++;
            }

            // Pet and pet chip entries come from the lists their loaders return, element 0
            // skipped, taking MetaID and MetaId respectively.
            var allPetDataItem = PetGeneralLogicData.Load();
            i = 1;
            while (i < allPetDataItem.Count)
            {
                ALL_CHARACTER_META_IDS.Add(allPetDataItem[i].MetaID);
                i++;
            }

            var allPetChipDataItem = PetChipGeneralLogicData.LoadPetChipDataItem();
            for (i = 1; i < allPetChipDataItem.Count; i++)
            {
                ALL_CHARACTER_META_IDS.Add(allPetChipDataItem[i].MetaId);
            }
        }

        /// <summary>
        /// Builds the successor graph, then for every evolve row raises the source id's entry in
        /// its type's rarity table to the highest rarity RecursiveGetFinalRarity finds through that
        /// id. It then logs default against final rarity for each table. If the evolve columns are
        /// not loaded it returns at once and leaves both dictionaries as they were.
        /// </summary>
        private static void ConstructEquivMetaIdsDic()
        {
            if (EVOLVE_FROM_COSTUME_ID == null ||
                EVOLVE_FROM_WEAPON_ID == null)
            {
                return;
            }
            int i = 0;
            // Rows run 1 to Length - 1, skipping the unfilled position 0.
            int metaIdLen = EVOLVE_FROM_COSTUME_ID.Length;

            _equivalentMetaIds = new Dictionary<int, List<int>>();
            for (i = 1; i < metaIdLen; i++)
            {
                // The list is created the first time a source id is seen, so several rows with one
                // source add all their successors to one list.
                if (!_equivalentMetaIds.ContainsKey(EVOLVE_FROM_COSTUME_ID[i]))
                {
                    _equivalentMetaIds[EVOLVE_FROM_COSTUME_ID[i]] = new List<int>();
                }
                _equivalentMetaIds[EVOLVE_FROM_COSTUME_ID[i]].Add(EVOLVE_FROM_WEAPON_ID[i]);
            }

            // Recreating the cache here drops rarities computed by any earlier call.
            _metaIdRarityDic = new Dictionary<int, int>();
            for (i = 1; i < metaIdLen; i++)
            {
                // The meta is built for this id only to read its Type(), which picks the rarity
                // table and offset.
                EquipmentMetaBase meta = EquipmentMetaBase.Create(EVOLVE_FROM_COSTUME_ID[i], 1, 0, null, null, 0, 0, null, 0, 0, 0);

                // Weapons index WeaponRarity by meta id directly, characters CostumeRarity at id
                // minus 1000, possives PossiveRarity at id minus 2000, and TYPE_AIRSHIP ids
                // MaterialRarity at id minus 3000; pets change nothing and any other type throws.
                // Example: for character id 1005 with table rarity 2 and one successor of final
                // rarity 4, CostumeRarity[5] becomes max(2, 4) = 4.
                switch (meta.Type())
                {
                    case TYPE_WEAPON:
                        WeaponGeneralLogicV2.WeaponRarity[EVOLVE_FROM_COSTUME_ID[i]] =
                                Mathf.Max(WeaponGeneralLogicV2.WeaponRarity[EVOLVE_FROM_COSTUME_ID[i]], RecursiveGetFinalRarity(EVOLVE_FROM_COSTUME_ID[i]));
                        break;

                    case TYPE_CHARACTER:
                        CostumeGeneralLogicV2.CostumeRarity[EVOLVE_FROM_COSTUME_ID[i] - 1000] =
                            Mathf.Max(CostumeGeneralLogicV2.CostumeRarity[EVOLVE_FROM_COSTUME_ID[i] - 1000], RecursiveGetFinalRarity(EVOLVE_FROM_COSTUME_ID[i]));
                        break;

                    case TYPE_POSSIVE:
                        PossiveGeneralLogicV2.PossiveRarity[EVOLVE_FROM_COSTUME_ID[i] - 2000] =
                            Mathf.Max(PossiveGeneralLogicV2.PossiveRarity[EVOLVE_FROM_COSTUME_ID[i] - 2000], RecursiveGetFinalRarity(EVOLVE_FROM_COSTUME_ID[i]));
                        break;

                    case TYPE_AIRSHIP:
                        MaterialGeneralLogic.MaterialRarity[EVOLVE_FROM_COSTUME_ID[i] - 3000] =
                            Mathf.Max(MaterialGeneralLogic.MaterialRarity[EVOLVE_FROM_COSTUME_ID[i] - 3000], RecursiveGetFinalRarity(EVOLVE_FROM_COSTUME_ID[i]));
                        break;

                    case TYPE_PET:
                        break;
                    default:
                        throw new InvalidStateException();
                }
            }

            // Logs each table's default and final rarity side by side, for ids 1 through each
            // table's count inclusive.
            for (i = 1; i <= WeaponGeneralLogicV2.AllWeaponNum; i++)
            {
                SuperDebug.Log(-2, "weapon id: " + i + " rarity: " + WeaponGeneralLogicV2.WeaponDefaultRarity[i] + " final rarity: " + WeaponGeneralLogicV2.WeaponRarity[i]);
            }
            for (i = 1; i <= CostumeGeneralLogicV2.AllCostumeNum; i++)
            {
                SuperDebug.Log(-2, "costume id: " + i + " rarity: " + CostumeGeneralLogicV2.CostumeDefaultRarity[i] + " final rarity: " + CostumeGeneralLogicV2.CostumeRarity[i]);
            }
            for (i = 1; i <= PossiveGeneralLogicV2.AllPossiveNum; i++)
            {
                SuperDebug.Log(-2, "possive id: " + i + " rarity: " + PossiveGeneralLogicV2.PossiveDefaultRarity[i] + " final rarity: " + PossiveGeneralLogicV2.PossiveRarity[i]);
            }
            for (i = 1; i <= MaterialGeneralLogic.AllMaterialNum; i++)
            {
                SuperDebug.Log(-2, "material id: " + i + " rarity: " + MaterialGeneralLogic.MaterialDefaultRarity[i] + " final rarity: " + MaterialGeneralLogic.MaterialRarity[i]);
            }
        }

        /// <summary>
        /// Returns an id's final rarity, computing it once and caching it for the rest of the
        /// build. Example: with edges A to B and B to C and table rarities 2, 3 and 5, C yields 5,
        /// B yields max(3, 5) = 5 and A yields max(2, 5) = 5. It needs _equivalentMetaIds and the
        /// cache to exist, which ConstructEquivMetaIdsDic sets up before calling it.
        /// </summary>
        private static int RecursiveGetFinalRarity(int metaId)
        {
            if (!_metaIdRarityDic.ContainsKey(metaId))
            {
                if (_equivalentMetaIds.ContainsKey(metaId) && _equivalentMetaIds[metaId].Count > 0)
                {
                    // Leaves take their rarity from the tables; a node with successors takes the
                    // maximum of its own table value and its successors' values. The caller merges
                    // that with its own value through Mathf.Max.
                    int maxRarity = GetOwnRarity(metaId);
                    for (int i = 0; i < _equivalentMetaIds[metaId].Count; i++)
                    {
                        maxRarity = Mathf.Max(maxRarity, RecursiveGetFinalRarity(_equivalentMetaIds[metaId][i]));
                    }
                    // The value is cached only after all successors return, so each id is computed
                    // at most once per build.
                    _metaIdRarityDic[metaId] = maxRarity;
                }
                else
                {
                    // Ids with no successors read the same table and offset that GetOwnRarity
                    // uses.
                    EquipmentMetaBase meta = EquipmentMetaBase.Create(metaId, 1, 0, null, null, 0, 0, null, 0, 0, 0);

                    switch (meta.Type())
                    {
                        case TYPE_WEAPON: // 1
                            _metaIdRarityDic[metaId] = WeaponGeneralLogicV2.WeaponRarity[metaId];
                            break;

                        case TYPE_CHARACTER: // 2
                            _metaIdRarityDic[metaId] = CostumeGeneralLogicV2.CostumeRarity[metaId - 1000];
                            break;

                        case TYPE_POSSIVE: // 3
                            _metaIdRarityDic[metaId] = PossiveGeneralLogicV2.PossiveRarity[metaId - 2000];
                            break;

                        case TYPE_AIRSHIP: // 4
                            _metaIdRarityDic[metaId] = MaterialGeneralLogic.MaterialRarity[metaId - 3000];
                            break;

                        case TYPE_PET:
                            _metaIdRarityDic[metaId] = 0;
                            break;
                        default:
                            throw new InvalidStateException();
                    }
                }
            }
            return _metaIdRarityDic[metaId];
        }

        /// <summary>
        /// Reads an id's current table rarity by its type, with the same per-type offsets as
        /// ConstructEquivMetaIdsDic. Because that method raises table entries as it goes, the value
        /// read depends on which rows it has already processed.
        /// </summary>
        private static int GetOwnRarity(int metaId)
        {
            EquipmentMetaBase meta = EquipmentMetaBase.Create(metaId, 1, 0, null, null, 0, 0, null, 0, 0, 0);
            switch (meta.Type())
            {
                case TYPE_WEAPON: return WeaponGeneralLogicV2.WeaponRarity[metaId];
                case TYPE_CHARACTER: return CostumeGeneralLogicV2.CostumeRarity[metaId - 1000];
                case TYPE_POSSIVE: return PossiveGeneralLogicV2.PossiveRarity[metaId - 2000];
                case TYPE_AIRSHIP: return MaterialGeneralLogic.MaterialRarity[metaId - 3000];
                case TYPE_PET: return 0;
                default: throw new InvalidStateException();
            }
        }

        /// <summary>
        /// Linear scan of SAD_ID: the first row with the id wins, and an absent id gives an empty
        /// string.
        /// </summary>
        public static string GetAttributeName(int attributeId)
        {
            for (int i = 0; i < SAD_ID.Length; i++)
            {
                if (SAD_ID[i] == attributeId)
                {
                    return SAD_NAME[i];
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same scan as GetAttributeName, but returns the row's SAD_DESC column (field 3).
        /// </summary>
        public static string GetAttributeSkin(int attributeId)
        {
            for (int i = 0; i < SAD_ID.Length; i++)
            {
                if (SAD_ID[i] == attributeId)
                {
                    return SAD_DESC[i];
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Finds the attribute row, then checks its slots from last to first and returns the max
        /// level of the first slot whose meta id list holds metaId; slot 0 also matches when its
        /// list holds 0. Example: slot lists [0], [1001], [1001, 1002] pick slot 2 for 1001 and
        /// slot 0 for 7. With no match it tries later rows with the same id, then returns 0.
        /// </summary>
        public static int GetParamIndex(int metaId,int attributeId)
        {
            for (int i = 0; i < SAD_ID.Length; i++)
            {
                if (SAD_ID[i] == attributeId)//匹配的属性id
                {
                    for (int j = SAD_SLOT_NUM[i] - 1; j >= 0; j--)
                    {
                        if (SAD_EQUIP_IDS[i][j].Contains(metaId) || (j == 0 && SAD_EQUIP_IDS[i][j].Contains(0)))
                        {
                            return SAD_MAX_LEVEL[i][j];
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns column 1 (SAD_SKIN) of the first row with this id, or an empty string.
        /// </summary>
        public static string GetSkillName(int skillID)
        {
            for (int i = 0; i < SAD_ID.Length; i++)
            {
                if (SAD_ID[i] == skillID)//匹配的技能id
                {
                    return SAD_SKIN[i];
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Picks the slot the same way as GetParamIndex (last matching slot, slot 0 also matching
        /// 0) but returns that slot's parameter at indexInSkillParam. Each slot holds the three
        /// floats from its block, so 0 to 2 are the filled positions. With no matching row and slot
        /// it logs an error and returns 0.
        /// </summary>
        public static float GetParamValue(int metaId, int skillID, int indexInSkillParam)
        {
            for (int i = 0; i < SAD_ID.Length; i++)
            {
                if (SAD_ID[i] == skillID)//匹配的技能id
                {
                    for (int j = SAD_SLOT_NUM[i] - 1; j >= 0; j--)
                    {
                        if (SAD_EQUIP_IDS[i][j].Contains(metaId) || (j == 0 && SAD_EQUIP_IDS[i][j].Contains(0)))
                        {
                            return SAD_PARAMS_PER_LEVEL[i][j][indexInSkillParam];
                        }
                    }
                }
            }
            SuperDebug.LogError(17,
                string.Format("can't find param for metaid {0}, propID {1}", metaId, skillID));
            return 0;
        }

        /// <summary>
        /// Falls back to physical when no row has the id.
        /// </summary>
        public static string GetSkillFeature(int skillID)
        {
            for (int i = 0; i < SAD_ID.Length; i++)
            {
                if (SAD_ID[i] == skillID)//匹配的技能id
                {
                    return SAD_FEATURE[i];
                }
            }
            return "physical";
        }

        /// <summary>
        /// Logs an error for each row with this id whose SAD_SKIN differs from skillName and stops
        /// at the first row that matches; an absent id logs nothing.
        /// </summary>
        public static void CheckSkillID(string skillName, int skillID)
        {
            for (int i = 0; i < SAD_ID.Length; i++)
            {
                if (SAD_ID[i] == skillID)//匹配的技能id
                {
                    if (SAD_SKIN[i] == skillName)
                    {
                        return;
                    }
                    else
                    {
                        SuperDebug.LogError(17, string.Format("skill name and id doesn't match {0} {1}", skillName, skillID));
                    }
                }
            }
        }

        //获取有该属性的材质列表
        public static List<int> GetMetaIdsByAttributeId(int skillID)
        {
            // Reverse lookup over the evolve rows, scanning from index 0: each row whose
            // EVOLVE_FROM_WEAPON_ID equals the argument adds its EVOLVE_FROM_COSTUME_ID, in row
            // order.
            List<int> metaIds = new List<int>();
            for (int i = 0; i < EVOLVE_FROM_WEAPON_ID.Length; i++)
            {
                if (EVOLVE_FROM_WEAPON_ID[i] == skillID)
                {
                    metaIds.Add(EVOLVE_FROM_COSTUME_ID[i]);
                }
            }
            return metaIds;
        }


        //返回同名词条
        public static List<int> GetIDsByMetaId(int metaID)//通过物体获取head 后继词条
        {
            // Forward lookup of the rows' EVOLVE_FROM_WEAPON_ID values for metaID, one step only,
            // unlike the walk in RecursiveGetFinalRarity.
            List<int> iDs = new List<int>();
            for (int i = 0; i < EVOLVE_FROM_COSTUME_ID.Length; i++)
            {
                if (EVOLVE_FROM_COSTUME_ID[i] == metaID)
                {
                    iDs.Add(EVOLVE_FROM_WEAPON_ID[i]);
                }
            }
            return iDs;
        }

        public static List<int> GetMetaSameEquipPropID(int metaId)
        {
            // Collects EVOLVE_TO_WEAPON_ID from each row whose source is metaId; an id with no
            // rows gives an empty list.
            List<int> Equips = new List<int>();
            int i = 0;
            for (; i < EVOLVE_FROM_COSTUME_ID.Length; i++)
            {
                if (EVOLVE_FROM_COSTUME_ID[i] == metaId)
                {
                    Equips.Add(EVOLVE_TO_WEAPON_ID[i]);
                }
            }

            return Equips;
        }

        public static List<List<int>> GetSlotMetaList(int metaId)
        {
            // One inner list per matching row, holding that row's first EVOLVE_PARTS_NUM part
            // columns. Example: a parts count of 3 gives [PARTS_0, PARTS_1, PARTS_2]. Counts above
            // 5 still give five entries, and 0 or less gives an empty list that is still added.
            List<List<int>> slotMetaList = new List<List<int>>();
            for (int i = 0; i < EVOLVE_FROM_COSTUME_ID.Length; i++)
            {
                if (EVOLVE_FROM_COSTUME_ID[i] == metaId)
                {
                    List<int> list = new List<int>();
                    for (int slotIndex = 0; slotIndex < EVOLVE_PARTS_NUM[i]; ++slotIndex)
                    {
                        switch (slotIndex)
                        {
                            case 0:
                                {
                                    list.Add(EVOLVE_PARTS_0[i]);
                                    break;
                                }
                            case 1:
                                {
                                    list.Add(EVOLVE_PARTS_1[i]);
                                    break;
                                }
                            case 2:
                                {
                                    list.Add(EVOLVE_PARTS_2[i]);
                                    break;
                                }
                            case 3:
                                {
                                    list.Add(EVOLVE_PARTS_3[i]);
                                    break;
                                }
                            case 4:
                                {
                                    list.Add(EVOLVE_PARTS_4[i]);
                                    break;
                                }
                        }
                    }
                    slotMetaList.Add(list);
                }
            }


            return slotMetaList;
        }

        public static List<int> GetSpecialEquip(int metaId)
        {
            // One EVOLVE_SPECIAL_ADD value per row whose source is metaId, in row order.
            List<int> specialEquips = new List<int>();
            for (int i = 0; i < EVOLVE_FROM_COSTUME_ID.Length; i++)
            {
                if (EVOLVE_FROM_COSTUME_ID[i] == metaId)
                {
                    specialEquips.Add(EVOLVE_SPECIAL_ADD[i]);
                }
            }
            return specialEquips;
        }

        /// <summary>
        /// Returns the four UVs of one cell in an atlas of 96-pixel icons laid out left to right,
        /// then top to bottom, with id n in cell n - 1. Columns are width / 96 by integer division,
        /// cells step 97 pixels, and each edge is pulled in by one texel. Example: width and height
        /// 1024 with metaId 12 give 10 columns, so column 1 and row 1; the step 97/1024 ≈ 0.0947
        /// puts the left edge near 0.0957 and the bottom near 0.8115.
        /// </summary>
        public static Vector2[] GetTextureUV(int metaId, int width, int height)
        {
            Vector2[] uv = new Vector2[4];
            // Ids of 0 or below fall back to the first cell.
            if (metaId <= 0)
            {
                metaId = 1;
            }
            // A width under 96 makes devider 0, and the integer modulo and division below then
            // throw DivideByZeroException.
            int devider = width / SPRITE_PIXEL_PER_UNIT;

            int gridW = (metaId - 1) % devider;
            int gridH = (metaId - 1) / devider;

            float thousand = (float)(SPRITE_PIXEL_PER_UNIT + 1) / (float)width;
            float thousandH = (float)(SPRITE_PIXEL_PER_UNIT + 1) / (float)height;

            float reduceX = 1.0f / (float)width;
            float reduceY = 1.0f / (float)height;
            // Corners come out as bottom-left, top-right, bottom-right, top-left, since v is
            // measured up from the texture's bottom.
            uv[0] = new Vector2(thousand * gridW + reduceX, 1 - thousandH * (gridH + 1) + reduceY);
            uv[1] = new Vector2(thousand * (gridW + 1) - reduceX, 1 - thousandH * gridH - reduceY);
            uv[2] = new Vector2(thousand * (gridW + 1) - reduceX, 1 - thousandH * (gridH + 1) + reduceY);
            uv[3] = new Vector2(thousand * gridW + reduceX, 1 - thousandH * gridH - reduceY);

            return uv;
        }

        /// <summary>
        /// Collects the hint meta ids whose unlock rarity is at or below the player's, from row 1,
        /// and returns one chosen uniformly. Random.Range with ints excludes the upper bound, so
        /// idx runs 0 to Count - 1. With no eligible hint the list is empty and indexing it throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static int GetRandomHintMetaId()
        {
            int playerRarity = PlayerGeneralLogicV2.GetPlayerRarity();
            List<int> validIds = new List<int>();
            for (int i = 1; i < HINT_ID.Length; i++)
            {
                if (HINT_UNLOCK_PLAYER_RARITY[i] <= playerRarity)
                {
                    validIds.Add(HINT_HINT_METAID[i]);
                }
            }
            int idx = UnityEngine.Random.Range(0, validIds.Count);
            return validIds[idx];
        }

        /// <summary>
        /// Splits the meta id into an atlas number and a position within it, 441 ids per atlas,
        /// swaps in that atlas's material, then writes the cell's UVs onto the object's mesh.
        /// Example: metaId 500 gives refId 499 / 441 = 1, the material name ending
        /// AllEquipmentIcons1 and local id 59; refId 0 uses the bare name.
        /// </summary>
        public static void SetMetaIdMeshUV(Transform transOb, int metaId)
        {
            int refId = (metaId - 1) / 441;
            // Integer division truncates toward zero, so metaId 0 still gives refId 0. Ids of -440
            // or below give a negative refId, which keeps the current material and leaves
            // GetTextureUV to clamp the id to 1.
            if (refId >= 0)
            {
                string materialName = "MenusV2/Equipment/AllEquipmentIcons/AllEquipmentIcons" + (refId > 0 ? refId.ToString() : string.Empty);
                // Each atlas material is loaded from the bundle once, then reused from
                // EquipmentFrame.AllEquipmentMaterials on later calls.
                if (!EquipmentFrame.AllEquipmentMaterials.ContainsKey(refId))
                {
                    EquipmentFrame.AllEquipmentMaterials.Add(refId, AssetBundleManager.GetLoadedAssetBundle().LoadAsset(materialName) as Material);
                }
                transOb.renderer.material = EquipmentFrame.AllEquipmentMaterials[refId];
                metaId -= refId * 441;
            }

            // Read after the swap, so the size is that of the chosen atlas's texture.
            int width = transOb.renderer.material.mainTexture.width;
            int height = transOb.renderer.material.mainTexture.height;

            MeshFilter mf = transOb.GetComponent<MeshFilter>();
            Mesh temp = mf.mesh;
            temp.uv = GetTextureUV(metaId, width, height);
        }

        /// <summary>
        /// Maps a filter key to its localized label through fixed UI text ids; any other key, null
        /// included, throws InvalidStateException.
        /// </summary>
        public static string GetFilterKeyname(string filter)
        {
            string filterText = string.Empty;
            switch (filter)
            {
                case "autogun":
                    {
                        filterText = LocalizationGeneralLogicData.GetUIContent(13046);
                        break;
                    }
                case "near":
                    {
                        filterText = LocalizationGeneralLogicData.GetUIContent(13047);
                        break;
                    }
                case "pistol":
                    {
                        filterText = LocalizationGeneralLogicData.GetUIContent(13048);
                        break;
                    }
                case "place":
                    {
                        filterText = LocalizationGeneralLogicData.GetUIContent(13049);
                        break;
                    }
                case "rpg":
                    {
                        filterText = LocalizationGeneralLogicData.GetUIContent(13050);
                        break;
                    }
                case "shotgun":
                    {
                        filterText = LocalizationGeneralLogicData.GetUIContent(13051);
                        break;
                    }
                case "sniper":
                    {
                        filterText = LocalizationGeneralLogicData.GetUIContent(13052);
                        break;
                    }
                case "special":
                    {
                        filterText = LocalizationGeneralLogicData.GetUIContent(13053);
                        break;
                    }
                case "throw":
                    {
                        filterText = LocalizationGeneralLogicData.GetUIContent(13054);
                        break;
                    }
                default:
                    {
                        throw new InvalidStateException();
                    }
            }
            return filterText;
        }

        // The names callers use for the members above.
        public static Vector2[] GetMeshUV(int metaId, int width, int height) { return GetTextureUV(metaId, width, height); }
        /// <summary>
        /// The wrp overloads differ by arity: three arguments forward to GetParamValue, two to
        /// GetParamIndex.
        /// </summary>
        public static float wrp(int metaId, int skillID, int indexInSkillParam) { return GetParamValue(metaId, skillID, indexInSkillParam); }
        public static int wrp(int metaId, int attributeId) { return GetParamIndex(metaId, attributeId); }
        // The power-up exp table's seven columns, level by level, as the exp curves 1 to 7 that
        // EquipmentMetaBase reads, in column order.
        public static SafeList<int> wqj { get { return Rarity; } }
        public static SafeList<int> wqk { get { return BaseMainExp; } }
        public static SafeList<int> wql { get { return BaseStatExp; } }
        public static SafeList<int> wqm { get { return BasePassiveExp; } }
        public static SafeList<int> wqn { get { return MaxMainMulti; } }
        public static SafeList<int> wqo { get { return MaxStatMulti; } }
        public static SafeList<int> wqp { get { return MaxPassiveMulti; } }
        // Every meta id of the tables, the list EquipmentGeneralLogic builds its catalogue from.
        public static List<int> m_equipIdWeightList { get { return ALL_CHARACTER_META_IDS; } }
        /// <summary>
        /// Another name for GetTextureUV, like GetMeshUV.
        /// </summary>
        public static Vector2[] GetIconUV(int metaId, int width, int height) { return GetTextureUV(metaId, width, height); }
        // An equipment property's title and description keys, its feature, and the id and name
        // columns of the property table, under the names EquipmentMetaBase uses.
        public static int[] wqq { get { return SAD_ID; } }
        public static string[] wqr { get { return SAD_NAME; } }
        /// <summary>
        /// These four names all return the SAD_NAME column through GetAttributeName.
        /// </summary>
        public static string GetPropsName(int attributeId) { return GetAttributeName(attributeId); }
        public static string GetEquipmentName(int attributeId) { return GetAttributeName(attributeId); }
        public static string GetEmblemEnhanceType(int attributeId) { return GetAttributeName(attributeId); }
        public static string GetModifierType(int attributeId) { return GetAttributeName(attributeId); }
        /// <summary>
        /// Forwards to GetRandomHintMetaId, so the result is a hint meta id.
        /// </summary>
        public static int RandomPowerupHintText() { return GetRandomHintMetaId(); }
        /// <summary>
        /// Same as the three-argument wrp.
        /// </summary>
        public static float GetPropsScalableValue(int metaId, int skillID, int indexInSkillParam) { return GetParamValue(metaId, skillID, indexInSkillParam); }
    }
}
