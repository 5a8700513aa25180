/*
 * Keeps the player's owned equipment in one static, shared list and persists it. Init prepares the
 * containers and loads the saved pairs of entity id and lock flag, along with the set of acquired
 * ids. Add, the clear methods and RemoveByEntityID change the list, and _SortList orders it in
 * place with the comparer that m_sortIndex selects. Save writes both collections back and records
 * each item's new flag by entity id, so a later Add of the same entity keeps that flag. Queries,
 * red-point and power checks and suit-id range checks build on the list, and next to it sit stream
 * readers for exchange and reward records and holders for faction data. Init must run before any
 * member that touches the box, because the static containers start out null.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using UnityEngine;

    public class EquipmentGeneralLogic
    {
        /// <summary>
        /// Types 1 to 4, which CheckEquipmentBox counts against the remain number to decide whether
        /// the box is full.
        /// </summary>
        public static readonly int[] WEAPON_TYPE_ARRAY_1 = new int[] { 1, 2, 3, 4 };
        /// <summary>
        /// Types 8 and 9; EQUIPMENT_BOX_KINDS_PET and petTypeArrayInBox point at this same array
        /// instance.
        /// </summary>
        public static readonly int[] POSSIVE_ARRAY_1 = new int[] { 8, 9 };
        public static readonly int[] TYPE_ARRAY_EQUIPMENT_1 = new int[] { 1, 2, 3, 4, 8 };
        public static readonly int[] TYPE_ARRAY_EQUIPMENT_2 = new int[] { 1, 2, 3, 4 };
        public static readonly int[] TYPE_ARRAY_EQUIPMENT_3 = new int[] { 4, 9 };
        public static readonly int[] TYPE_ARRAY_EQUIPMENT_4 = new int[] { 1, 2, 3, 4, 8 };
        public static readonly int[] TYPE_ARRAY_EQUIPMENT_5 = new int[] { 1, 2, 3, 4, 8, 9 };
        /// <summary>
        /// Lists the storage keys EquipmentList, AcquiredEquip and the two sync markers; the
        /// methods below spell these keys out as string literals, so renaming a key means changing
        /// it in both places.
        /// </summary>
        protected static readonly string[] s_id = new string[] { "EquipmentList", "AcquiredEquip", "HasSyncedPackData", "HasSyncedPetPackData" };
        /// <summary>
        /// Box capacity, set by SetRemainNum and read by GetRemainNum and CheckEquipmentBox; it is
        /// null until Init creates it, so those calls need Init first.
        /// </summary>
        private static SafeInt s_remainNum;
        /// <summary>
        /// The owned items in their current order. _SortList reorders this list in place, but
        /// ClearByTypeArr and ClearExceptByTypeArr replace it with a new list, so a reference taken
        /// earlier from GetSortedList stops seeing later changes.
        /// </summary>
        private static List<EquipmentMetaBase> s_sortedList;
        public static bool m_LongPressHandled;
        /// <summary>
        /// Ids recorded as acquired. Add puts each item's suit id here, and the sync and bag
        /// methods add whole arrays of ids. Save persists the set under AcquiredEquip, and a
        /// repeated id is kept only once.
        /// </summary>
        private static HashSet<int> s_selectedList;
        /// <summary>
        /// Picks the comparer in _SortList. Init sets 6, which has no named constant below and
        /// selects the locked-first order.
        /// </summary>
        public static int m_sortIndex;
        // The equipment box's kinds, as its filter table lists them, and its sort options, as the
        // indexes _SortList takes (the default order, own id, score, stars, kind, rarity).
        public const int EQUIPMENT_KIND_WEAPON = 1;
        public const int EQUIPMENT_KIND_COSTUME = 2;
        public const int EQUIPMENT_KIND_SKILL = 3;
        // The power-up box's kinds: the weapons and the pets (8), which its power-up page feeds.
        public static readonly int[] EQUIPMENT_BOX_KINDS_WEAPON = new int[] { EQUIPMENT_KIND_WEAPON, 8 };
        public const int EQUIPMENT_KIND_MATERIAL = 4;
        public const int EQUIPMENT_KIND_PET = 9;
        public const int EQUIPMENT_KIND_COSTUME_CHIP = 10;
        // The evolve box's kinds: the weapons, costumes and the pets (8), which its evolve page and
        // the detail page it opens take.
        public static readonly int[] EQUIPMENT_BOX_KINDS_WEAPON_AND_COSTUME = new int[] { EQUIPMENT_KIND_WEAPON, EQUIPMENT_KIND_COSTUME, 8 };
        public static readonly int[] EQUIPMENT_BOX_KINDS_EQUIP = new int[] { EQUIPMENT_KIND_WEAPON, EQUIPMENT_KIND_COSTUME, EQUIPMENT_KIND_SKILL, EQUIPMENT_KIND_COSTUME_CHIP };
        public static readonly int[] EQUIPMENT_BOX_KINDS_MATERIAL = new int[] { EQUIPMENT_KIND_MATERIAL };
        public static readonly int[] EQUIPMENT_BOX_KINDS_COSTUMECHIP = new int[] { EQUIPMENT_KIND_COSTUME_CHIP };
        /// <summary>
        /// These aliases share one array instance with the array they are assigned from. Readonly
        /// fixes only the reference, so changing an element through any alias changes it for all of
        /// them.
        /// </summary>
        public static readonly int[] EQUIPMENT_BOX_KINDS_PET = POSSIVE_ARRAY_1;
        public static readonly int[] EQUIPMENT_BOX_KINDS_ALL = new int[] { EQUIPMENT_KIND_WEAPON, EQUIPMENT_KIND_COSTUME, EQUIPMENT_KIND_SKILL, EQUIPMENT_KIND_MATERIAL, 8, EQUIPMENT_KIND_PET, EQUIPMENT_KIND_COSTUME_CHIP };
        public static readonly int[] equipTypeArrayInBox = TYPE_ARRAY_EQUIPMENT_2;
        public static readonly int[] petTypeArrayInBox = POSSIVE_ARRAY_1;
        /// <summary>
        /// Values for m_sortIndex, which are not contiguous. 6 is the locked-first order that Init
        /// chooses, and any value outside 1 to 7 falls back to the default comparer.
        /// </summary>
        public const int EQUIPMENT_NATIVE_SORT_TYPE = 1;
        public const int EQUIPMENT_UID_SORT_TYPE = 2;
        public const int EQUIPMENT_COST_SORT_TYPE = 3;
        public const int EQUIPMENT_STARS_SORT_TYPE = 4;
        public const int EQUIPMENT_KIND_SORT_TYPE = 5;
        public const int EQUIPMENT_RARITY_SORT_TYPE = 7;
        /// <summary>
        /// Entity ids of the current challenge's equipment, refreshed by _SortList just before each
        /// sort. _DefaultSorter reads this set, so it stays null until _SortList has run once.
        /// </summary>
        private static HashSet<int> s_specialEquipList;
        /// <summary>
        /// Asset paths handed in by ImportAssetPathList; the list is kept by reference, not copied.
        /// </summary>
        private static List<string> s_failedAssetPathList;
        /// <summary>
        /// Maps each entity id to its last saved new flag. __Load seeds it with false for every
        /// loaded entity and Save updates it. Add reads it, so an entity seen before keeps its flag
        /// instead of turning new again.
        /// </summary>
        private static Dictionary<int, bool> s_bipTagDict;

        /// <summary>The player's stats that a talent raises.</summary>
        public enum Stat { Luck }
        /// <summary>The player's talent index in a stat; no data holds it.</summary>
        private const int PLAYER_TALENT_INDEX = 0; // placeholder value

        /// <summary>The player's talent index in the given stat, as a pet's skill scales by it.</summary>
        public static int GetPlayerTalentIndex(Stat stat)
        {
            return PLAYER_TALENT_INDEX;
        }

        /// <summary>
        /// The order matters here. The data tables are initialised first, then the containers are
        /// created fresh and the sort index is reset, and only then does __Load fill them, because
        /// __Load clears and adds to these new containers. The loaded list is not sorted here; it
        /// keeps the saved order until _SortList runs.
        /// </summary>
        public static void Init()
        {
            EquipmentGeneralLogicData.Init();
            s_remainNum = new SafeInt(0);
            s_sortedList = new List<EquipmentMetaBase>();
            m_LongPressHandled = false;
            s_selectedList = new HashSet<int>();
            m_sortIndex = 6;
            __Load();
        }

        private static void __Load()
        {
            // With no saved list, the fresh list is simply emptied; a saved list replaces it with
            // items rebuilt from the id and lock pairs.
            if (LanraRaGameDataV2.GetInstance().HasData("EquipmentList"))
            {
                s_sortedList = _LoadEquipmentList(PlayerPrefsX.GetIntArray("EquipmentList"));
            }
            else
            {
                s_sortedList.Clear();
            }
            if (LanraRaGameDataV2.GetInstance().HasData("AcquiredEquip"))
            {
                // Merges the saved ids into the set without clearing it first, which works because
                // Init has just created the set empty.
                SetNotUseListFromSync(PlayerPrefsX.GetIntArray("AcquiredEquip"));
            }
            else
            {
                s_selectedList.Clear();
            }
            // _LoadEquipmentList marks every loaded item as not new, so this map starts with false
            // for each saved entity. Entity ids must be unique here, because Dictionary.Add throws
            // on a repeated key.
            s_bipTagDict = new Dictionary<int, bool>();
            for (int i = 0; i < s_sortedList.Count; i++)
            {
                s_bipTagDict.Add(s_sortedList[i].EntityId(), s_sortedList[i].NewFlag());
            }
        }

        /// <summary>
        /// Writes the list as pairs of entity id and lock flag and writes the acquired set as an
        /// int array, deleting a key instead when its collection is empty. It then refreshes the
        /// new-flag map and asks the game data to save. Entities that have left the list keep their
        /// old entry in the map.
        /// </summary>
        public static void Save()
        {
            if (s_sortedList.Count == 0)
            {
                LanraRaGameDataV2.GetInstance().DeleteData("EquipmentList");
            }
            else
            {
                PlayerPrefsX.SetIntArray("EquipmentList", _SaveEquipmentList2IntArray(s_sortedList));
            }
            if (s_selectedList.Count == 0)
            {
                LanraRaGameDataV2.GetInstance().DeleteData("AcquiredEquip");
            }
            else
            {
                PlayerPrefsX.SetIntArray("AcquiredEquip", _IntArrayFromHashSet(s_selectedList));
            }
            // Recording each current flag here lets a later Add of the same entity, as in a
            // clear-and-refill refresh, restore that flag.
            for (int i = 0; i < s_sortedList.Count; i++)
            {
                if (s_bipTagDict.ContainsKey(s_sortedList[i].EntityId()))
                {
                    s_bipTagDict[s_sortedList[i].EntityId()] = s_sortedList[i].NewFlag();
                }
                else
                {
                    s_bipTagDict.Add(s_sortedList[i].EntityId(), s_sortedList[i].NewFlag());
                }
            }
            LanraRaGameDataV2.GetInstance().Save();
        }

        /// <summary>
        /// Items in the current challenge come first; after that the order is type ascending, stars
        /// descending, suit id descending and id descending. For example, two type 1 items with 5
        /// and 3 stars give -1 for the 5-star one, so it sorts first. This comparer relies on
        /// s_specialEquipList, which _SortList sets before sorting.
        /// </summary>
        public static int _DefaultSorter(EquipmentMetaBase a, EquipmentMetaBase b)
        {
            bool isSpecialA = s_specialEquipList.Contains(a.EntityId());
            bool isSpecialB = s_specialEquipList.Contains(b.EntityId());
            if (!isSpecialA && isSpecialB)
            {
                return 1;
            }
            if (!isSpecialB && isSpecialA)
            {
                return -1;
            }
            int valueA = a.Type();
            int valueB = b.Type();
            if (valueA > valueB)
            {
                return 1;
            }
            if (valueA < valueB)
            {
                return -1;
            }
            valueA = a.Star();
            valueB = b.Star();
            if (valueA > valueB)
            {
                return -1;
            }
            if (valueA < valueB)
            {
                return 1;
            }
            valueA = a.SuitId();
            valueB = b.SuitId();
            if (valueA > valueB)
            {
                return -1;
            }
            if (valueA < valueB)
            {
                return 1;
            }
            valueA = a.Id();
            valueB = b.Id();
            if (valueA > valueB)
            {
                return -1;
            }
            if (valueA < valueB)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Orders by entity id ascending; equal ids compare as 0.
        /// </summary>
        public static int _NameSorter(EquipmentMetaBase a, EquipmentMetaBase b)
        {
            if (a.EntityId() < b.EntityId())
            {
                return -1;
            }
            if (a.EntityId() > b.EntityId())
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Stars descending first, then the same type, suit id and id tie-breakers as
        /// _DefaultSorter, but without the challenge grouping.
        /// </summary>
        public static int _StarSorter(EquipmentMetaBase a, EquipmentMetaBase b)
        {
            int valueA = a.Star();
            int valueB = b.Star();
            if (valueA > valueB)
            {
                return -1;
            }
            if (valueA < valueB)
            {
                return 1;
            }
            valueA = a.Type();
            valueB = b.Type();
            if (valueA > valueB)
            {
                return 1;
            }
            if (valueA < valueB)
            {
                return -1;
            }
            valueA = a.SuitId();
            valueB = b.SuitId();
            if (valueA > valueB)
            {
                return -1;
            }
            if (valueA < valueB)
            {
                return 1;
            }
            valueA = a.Id();
            valueB = b.Id();
            if (valueA > valueB)
            {
                return -1;
            }
            if (valueA < valueB)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Power descending first, so items of power 500 and 300 give -1 for the 500 one. Ties fall
        /// to type ascending, then to suit id and id descending.
        /// </summary>
        public static int _PowerSorter(EquipmentMetaBase a, EquipmentMetaBase b)
        {
            int valueA = a.Power();
            int valueB = b.Power();
            if (valueA > valueB)
            {
                return -1;
            }
            if (valueA < valueB)
            {
                return 1;
            }
            valueA = a.Type();
            valueB = b.Type();
            if (valueA > valueB)
            {
                return 1;
            }
            if (valueA < valueB)
            {
                return -1;
            }
            valueA = a.SuitId();
            valueB = b.SuitId();
            if (valueA > valueB)
            {
                return -1;
            }
            if (valueA < valueB)
            {
                return 1;
            }
            valueA = a.Id();
            valueB = b.Id();
            if (valueA > valueB)
            {
                return -1;
            }
            if (valueA < valueB)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Type ascending, and only between two type 1 items EquipRank ascending; after that stars,
        /// suit id and id descending. The check only needs both values to equal 1, because the
        /// types have already compared equal.
        /// </summary>
        public static int _SimpleSorter(EquipmentMetaBase a, EquipmentMetaBase b)
        {
            int valueA = a.Type();
            int valueB = b.Type();
            if (valueA > valueB)
            {
                return 1;
            }
            if (valueA < valueB)
            {
                return -1;
            }
            if ((valueA == 1) && (valueB == 1))
            {
                valueA = a.EquipRank();
                valueB = b.EquipRank();
                if (valueA > valueB)
                {
                    return 1;
                }
                if (valueA < valueB)
                {
                    return -1;
                }
            }
            valueA = a.Star();
            valueB = b.Star();
            if (valueA > valueB)
            {
                return -1;
            }
            if (valueA < valueB)
            {
                return 1;
            }
            valueA = a.SuitId();
            valueB = b.SuitId();
            if (valueA > valueB)
            {
                return -1;
            }
            if (valueA < valueB)
            {
                return 1;
            }
            valueA = a.Id();
            valueB = b.Id();
            if (valueA > valueB)
            {
                return -1;
            }
            if (valueA < valueB)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Locked items come before unlocked ones, and then _DefaultSorter decides, so this order
        /// also depends on s_specialEquipList.
        /// </summary>
        public static int _SuitAndDefaultSorter(EquipmentMetaBase a, EquipmentMetaBase b)
        {
            if (!a.IsLock() && b.IsLock())
            {
                return 1;
            }
            if (!b.IsLock() && a.IsLock())
            {
                return -1;
            }
            return _DefaultSorter(a, b);
        }

        /// <summary>
        /// The negated difference gives rarity descending: rarity 5 against rarity 3 yields -2, so
        /// the rarer item sorts first. Equal rarity falls to _SimpleSorter.
        /// </summary>
        public static int _UseLessAndDefaultSorter(EquipmentMetaBase a, EquipmentMetaBase b)
        {
            int result = -(a.Rarity() - b.Rarity());
            if (result != 0)
            {
                return result;
            }
            return _SimpleSorter(a, b);
        }

        /// <summary>
        /// Stores the index and sorts at once; the index stays in place for later _SortList calls,
        /// such as after an Add.
        /// </summary>
        public static void SetSortingType(int sortType)
        {
            m_sortIndex = sortType;
            _SortList();
        }

        /// <summary>
        /// List.Sort is not stable, so items that every key of the chosen comparer treats as equal
        /// may change places between sorts. The challenge set is refreshed before Sort because
        /// _DefaultSorter and _SuitAndDefaultSorter read it during the sort.
        /// </summary>
        public static void _SortList()
        {
            Comparison<EquipmentMetaBase> comparison;
            switch (m_sortIndex)
            {
                case 1:
                    comparison = new Comparison<EquipmentMetaBase>(EquipmentGeneralLogic._DefaultSorter);
                    break;

                case 2:
                    comparison = new Comparison<EquipmentMetaBase>(EquipmentGeneralLogic._NameSorter);
                    break;

                case 3:
                    comparison = new Comparison<EquipmentMetaBase>(EquipmentGeneralLogic._PowerSorter);
                    break;

                case 4:
                    comparison = new Comparison<EquipmentMetaBase>(EquipmentGeneralLogic._StarSorter);
                    break;

                case 5:
                    comparison = new Comparison<EquipmentMetaBase>(EquipmentGeneralLogic._SimpleSorter);
                    break;

                case 6:
                    comparison = new Comparison<EquipmentMetaBase>(EquipmentGeneralLogic._SuitAndDefaultSorter);
                    break;

                case 7:

                    comparison = new Comparison<EquipmentMetaBase>(EquipmentGeneralLogic._UseLessAndDefaultSorter);
                    break;

                default:
                    comparison = new Comparison<EquipmentMetaBase>(EquipmentGeneralLogic._DefaultSorter);
                    break;
            }
            s_specialEquipList = PlayerGeneralLogicV2.GetCurChallengeEquipIds();
            s_sortedList.Sort(comparison);
        }

        /// <summary>
        /// Returns the shared list itself, not a copy, so callers see later sorts and Adds and can
        /// change the box directly.
        /// </summary>
        public static List<EquipmentMetaBase> GetSortedList()
        {
            return s_sortedList;
        }

        /// <summary>
        /// Builds new table items at level 1 from the weight-list ids and keeps those whose type is
        /// in typeArr. These are not owned items and carry no entity ids. A null typeArr makes
        /// Array.IndexOf throw.
        /// </summary>
        public static List<EquipmentMetaBase> GetList(int[] typeArr)
        {
            List<EquipmentMetaBase> list = new List<EquipmentMetaBase>();
            for (int i = 0; i < EquipmentGeneralLogicData.m_equipIdWeightList.Count; i++)
            {
                EquipmentMetaBase item = EquipmentMetaBase._Create(EquipmentGeneralLogicData.m_equipIdWeightList[i], 1);
                if (Array.IndexOf<int>(typeArr, item.Type()) != -1)
                {
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the owned items of the given types in the list's current order, as a new list
        /// each call that holds the same item objects.
        /// </summary>
        public static List<EquipmentMetaBase> _GetTypeList(int[] typeArr)
        {
            List<EquipmentMetaBase> list = new List<EquipmentMetaBase>();
            for (int i = 0; i < s_sortedList.Count; i++)
            {
                if (Array.IndexOf<int>(typeArr, s_sortedList[i].Type()) != -1)
                {
                    list.Add(s_sortedList[i]);
                }
            }
            return list;
        }

        /// <summary>
        /// Returns every owned item with this suit id, in list order; the list is empty when none
        /// match.
        /// </summary>
        public static List<EquipmentMetaBase> GetSameSuitList(int suitId)
        {
            List<EquipmentMetaBase> list = new List<EquipmentMetaBase>();
            for (int i = 0; i < s_sortedList.Count; i++)
            {
                if (s_sortedList[i].SuitId() == suitId)
                {
                    list.Add(s_sortedList[i]);
                }
            }
            return list;
        }

        public static void SetRemainNum(int value)
        {
            s_remainNum.value = value;
        }

        /// <summary>
        /// Replaces any item with the same entity id, sets the new flag and appends the item to the
        /// end without sorting. Types 1 to 6 can be marked new only once the equipment sync marker
        /// exists, and types 8 and 9 only once the pet marker exists; every other type gets false.
        /// After sync, a known entity keeps its recorded flag and an unknown one becomes new:
        /// entity 42 of type 2, absent from the map, with the marker present, gets true.
        /// </summary>
        public static void Add(EquipmentMetaBase e)
        {
            RemoveByEntityID(e.EntityId());
            bool isSynced = false;
            switch (e.Type())
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                    isSynced = IsEvoQuestFinished();
                    break;

                case 8:
                case 9:
                    isSynced = IsPetEvoQuestFinished();
                    break;
            }
            if (isSynced)
            {
                if (s_bipTagDict.ContainsKey(e.EntityId()))
                {
                    e.SetNewFlag(s_bipTagDict[e.EntityId()]);
                }
                else
                {
                    e.SetNewFlag(true);
                }
            }
            else
            {
                e.SetNewFlag(false);
            }
            // The suit id is added to the acquired set even if it is already there, and the set
            // keeps it once. The new-flag map is not updated until Save.
            s_sortedList.Add(e);
            s_selectedList.Add(e.SuitId());
        }

        public static int GetRemainNum()
        {
            return s_remainNum.value;
        }

        public static int GetTotalNum()
        {
            return GetSortedList().Count;
        }

        public static int GetNumByType(int[] typeArr)
        {
            return _GetTypeList(typeArr).Count;
        }

        public static int GetNumBySuitId(int suitId)
        {
            return GetSameSuitList(suitId).Count;
        }

        /// <summary>
        /// Only the list is emptied; the acquired set and the new-flag map keep their contents.
        /// </summary>
        public static void Clear()
        {
            s_sortedList.Clear();
        }

        /// <summary>
        /// Keeps the items whose type is not in typeArr, building a new list. A null typeArr fails
        /// the first check for every item, so it empties the box.
        /// </summary>
        public static void ClearByTypeArr(int[] typeArr)
        {
            List<EquipmentMetaBase> list = new List<EquipmentMetaBase>();
            for (int i = 0; i < s_sortedList.Count; i++)
            {
                if ((typeArr != null) && (Array.IndexOf<int>(typeArr, s_sortedList[i].Type()) == -1))
                {
                    list.Add(s_sortedList[i]);
                }
            }
            s_sortedList = list;
        }

        /// <summary>
        /// The opposite filter: keeps only the listed types. A null typeArr likewise leaves the box
        /// empty.
        /// </summary>
        public static void ClearExceptByTypeArr(int[] typeArr)
        {
            List<EquipmentMetaBase> list = new List<EquipmentMetaBase>();
            for (int i = 0; i < s_sortedList.Count; i++)
            {
                if ((typeArr != null) && (Array.IndexOf<int>(typeArr, s_sortedList[i].Type()) != -1))
                {
                    list.Add(s_sortedList[i]);
                }
            }
            s_sortedList = list;
        }

        /// <summary>
        /// Removes at most one item, the first with this entity id in list order, and does nothing
        /// when no item matches.
        /// </summary>
        public static void RemoveByEntityID(int id)
        {
            EquipmentMetaBase item = GetByIndex(id);
            if (item != null)
            {
                s_sortedList.Remove(item);
            }
        }

        /// <summary>
        /// Scans linearly by entity id and returns the first match in list order, or null when the
        /// id is absent; many lookups below route through here.
        /// </summary>
        public static EquipmentMetaBase GetByIndex(int id)
        {
            for (int i = 0; i < s_sortedList.Count; i++)
            {
                if (s_sortedList[i].EntityId() == id)
                {
                    return s_sortedList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first owned item whose suit id matches, in current order, so the result
        /// depends on the last sort.
        /// </summary>
        public static EquipmentMetaBase GetBySuitId(int id)
        {
            for (int i = 0; i < s_sortedList.Count; i++)
            {
                if (s_sortedList[i].SuitId() == id)
                {
                    return s_sortedList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Looks for an owned item with suit id id that is neither already a material at this level
        /// on the evolve page nor equipped by anyone. The first unlocked such item wins at once; if
        /// only locked items qualify, the first of them is returned; otherwise the result is null.
        /// List order decides among equals.
        /// </summary>
        public static EquipmentMetaBase _GetByIdAndLevel(int id, int level)
        {
            List<EquipmentMetaBase> list = new List<EquipmentMetaBase>();
            for (int i = 0; i < s_sortedList.Count; i++)
            {
                if (s_sortedList[i].SuitId() == id)
                {
                    if (!MonoEquipmentEvoUpPageManager.IsExistMaterial(s_sortedList[i].EntityId(), level) && !PlayerGeneralLogicV2.IsEquipedByAnyone(s_sortedList[i].EntityId()))
                    {
                        if (!s_sortedList[i].IsLock())
                        {
                            return s_sortedList[i];
                        }
                        list.Add(s_sortedList[i]);
                    }
                }
            }
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// Index 0 stays 0 so that team numbers 1 to 6 index the array directly. Ids of 0 or below,
        /// and entities no longer owned, add nothing to a team's power.
        /// </summary>
        public static int[] _EquipmentPowerInCurChallenge()
        {
            int[] teamPowers = new int[7];
            for (int i = 1; i <= 6; i++)
            {
                int[] teamEquipIds = PlayerGeneralLogicV2.GetChallengeTeamEquipIds(i);
                int power = 0;
                for (int j = 0; j < teamEquipIds.Length; j++)
                {
                    if (teamEquipIds[j] > 0)
                    {
                        EquipmentMetaBase equip = GetByIndex(teamEquipIds[j]);
                        if (equip != null)
                        {
                            power += equip.Power();
                        }
                    }
                }
                teamPowers[i] = power;
            }
            return teamPowers;
        }

        /// <summary>
        /// Tells whether any item can be broken now. It goes through each item that shows the suit
        /// red point and each break target whose unlock level the current team capacity reaches. It
        /// tests the target's material suit ids by taking one free item per id, where free means
        /// neither locked nor in the current challenge; the free counts are built once, when first
        /// needed.
        /// </summary>
        public static bool GetDisplayBreakRedPoint()
        {
            HashSet<int> curChallengeEquipIds = null;
            Dictionary<int, int> freeSuitCounts = null;
            int[] teamPowers = null;
            for (int m = 0; m < s_sortedList.Count; m++)
            {
                if (s_sortedList[m].DoShowSuitRedPoint())
                {
                    for (int n = 0; n < s_sortedList[m]._BreakTargetIds().Count; n++)
                    {
                        if (s_sortedList[m]._UnlockLevel()[n] <= PlayerGeneralLogicV2.CurMaxTeamCapacity())
                        {
                            List<int> materials = s_sortedList[m]._SuitMaterialGroups()[n];
                            if (freeSuitCounts == null)
                            {
                                curChallengeEquipIds = PlayerGeneralLogicV2.GetCurChallengeEquipIds();
                                freeSuitCounts = new Dictionary<int, int>();
                                for (int k = 0; k < s_sortedList.Count; k++)
                                {
                                    if (!curChallengeEquipIds.Contains(s_sortedList[k].EntityId()) && !s_sortedList[k].IsLock())
                                    {
                                        int key = s_sortedList[k].SuitId();
                                        if (!freeSuitCounts.ContainsKey(key))
                                        {
                                            freeSuitCounts[key] = 1;
                                        }
                                        else
                                        {
                                            freeSuitCounts[key] = freeSuitCounts[key] + 1;
                                        }
                                    }
                                }
                            }
                            // Consumes counts greedily in material order and stops at the first
                            // shortage. With materials 1003, 1003 and one free 1003, the first
                            // entry takes it and the second fails, so matched is 1, and the loop
                            // at the end gives the one back.
                            int matched = 0;
                            while (matched < materials.Count)
                            {
                                if (freeSuitCounts.ContainsKey(materials[matched]) && (freeSuitCounts[materials[matched]] > 0))
                                {
                                    freeSuitCounts[materials[matched]] = freeSuitCounts[materials[matched]] - 1;
                                }
                                else
                                {
                                    break;
                                }
                                matched++;
                            }
                            if (matched == materials.Count)
                            {
                                // An item outside the current challenge can break without touching
                                // any team, so a full match is enough.
                                if (!curChallengeEquipIds.Contains(s_sortedList[m].EntityId()))
                                {
                                    return true;
                                }
                                // For an item in the challenge, every team holding it must stay
                                // within the max after its power is swapped for the target's. A
                                // team of 900 with item 200, target 350 and max 1000 reaches 1050,
                                // so that target shows no red point. Team powers are computed once
                                // per call.
                                int maxTeamPower = PlayerGeneralLogicV2.MaxTeamPower();
                                EquipmentMetaBase target = EquipmentMetaBase._Create(s_sortedList[m]._BreakTargetIds()[n], 1);
                                bool exceedsMax = false;
                                if (teamPowers == null)
                                {
                                    teamPowers = _EquipmentPowerInCurChallenge();
                                }
                                List<int> teamIds = PlayerGeneralLogicV2.GetEquipedChallengeTeamIds(s_sortedList[m].EntityId());
                                foreach (int teamId in teamIds)
                                {
                                    if (((teamPowers[teamId] - s_sortedList[m].Power()) + target.Power()) > maxTeamPower)
                                    {
                                        exceedsMax = true;
                                        break;
                                    }
                                }
                                if (!exceedsMax)
                                {
                                    return true;
                                }
                            }
                            // Returns what this target consumed, whether or not it matched, so the
                            // next target starts from the same free counts.
                            for (int k = 0; k < matched; k++)
                            {
                                freeSuitCounts[materials[k]] = freeSuitCounts[materials[k]] + 1;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The box counts as full when items of types 1 to 4 reach the remain number, so 100 such
        /// items with a remain number of 100 open the dialog. The tag lookup keeps a second dialog
        /// from opening while one is active, and the renaming drops the "(Clone)" suffix that
        /// Instantiate adds.
        /// </summary>
        public static void CheckEquipmentBox()
        {
            if (GetNumByType(WEAPON_TYPE_ARRAY_1) >= GetRemainNum())
            {
                GameObject existingDialog = GameObject.FindWithTag("EquipmentBoxFullDialog");
                if (((existingDialog == null) || !existingDialog.GetComponent<MonoEquipmentBoxFullDialog>().IsActive()))
                {
                    UnityEngine.Object dialog = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/EquipmentBoxFullDialog"));
                    dialog.name = "EquipmentBoxFullDialog";
                }
            }
        }

        /// <summary>
        /// True for types 1 to 4 and false for any other type.
        /// </summary>
        public static bool IsWeapon(EquipmentMetaBase e)
        {
            if (((e.Type() != 1) && (e.Type() != 2)) && (e.Type() != 3))
            {
                return (e.Type() == 4);
            }
            return true;
        }

        /// <summary>
        /// When the held item is the candidate itself, the result is false for a type 2 item, or
        /// for a type 1 item when at most one weapon challenge team exists, and true otherwise. For
        /// any other candidate it is false when the swap would pass the max team power: 800 minus
        /// 100 plus 350 is 1050, which is above a max of 1000.
        /// </summary>
        public static bool IsEquipInChallenge(EquipmentMetaBase meta, EquipmentMetaBase holdEquip)
        {
            if (holdEquip.EntityId() == meta.EntityId())
            {
                if ((holdEquip.Type() == 2) || ((holdEquip.Type() == 1) && (PlayerGeneralLogicV2.CurWeaponChallengeTeamCnt() <= 1)))
                {
                    return false;
                }
            }
            else
            {
                int curTeamPower = PlayerGeneralLogicV2.CurTeamPower();
                int maxTeamPower = PlayerGeneralLogicV2.MaxTeamPower();
                int holdPower = holdEquip.Power();
                int metaPower = meta.Power();
                if ((curTeamPower - holdPower) + metaPower > maxTeamPower)
                {
                    return false;
                }
            }
            return true;
        }

        public static bool HaveRedPointOfSuitShow(EquipmentMetaBase meta)
        {
            return (meta._SuitShowIds().Count != 0);
        }

        public static bool DoShowSuitRedPoint(EquipmentMetaBase meta)
        {
            return (meta._BreakTargetIds().Count != 0);
        }

        public static bool _ShowBreakDown(EquipmentMetaBase meta)
        {
            return EquipBreakDownGeneralLogic.CanEquipBeBrokenDown(meta);
        }

        /// <summary>
        /// Adds to the set without clearing it; a null array throws.
        /// </summary>
        public static void SetNotUseListFromSync(int[] notUseList)
        {
            for (int i = 0; i < notUseList.Length; i++)
            {
                s_selectedList.Add(notUseList[i]);
            }
        }

        /// <summary>
        /// The array order follows the set's enumeration and carries no meaning for the stored
        /// data.
        /// </summary>
        private static int[] _IntArrayFromHashSet(HashSet<int> hashSet)
        {
            int[] array = new int[s_selectedList.Count];
            s_selectedList.CopyTo(array);
            return array;
        }

        /// <summary>
        /// Merges the ids and then saves the whole state, including the list and the new-flag map.
        /// </summary>
        public static void SetNotUseListAndSave(int[] notUseListSynced)
        {
            SetNotUseListFromSync(notUseListSynced);
            Save();
        }

        public static HashSet<int> GetSelectedList()
        {
            return s_selectedList;
        }

        /// <summary>
        /// Counts the new-flagged items among the given types, which is the badge number that the
        /// aliases below report.
        /// </summary>
        public static int _UnchosenNum(int[] typeArr)
        {
            List<EquipmentMetaBase> list = _GetTypeList(typeArr);
            int count = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if ((list[i] != null) && list[i].NewFlag())
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Clears the new flag on every entry with this entity id and saves at once, which also
        /// writes the flag into the map.
        /// </summary>
        public static void __SyncUnLockStatus(EquipmentMetaBase m)
        {
            for (int i = 0; i < s_sortedList.Count; i++)
            {
                if (s_sortedList[i].EntityId() == m.EntityId())
                {
                    s_sortedList[i].SetNewFlag(false);
                }
            }
            Save();
        }

        /// <summary>
        /// The stored array holds pairs of entity id and lock flag, so 501, 1, 502, 0 gives entity
        /// 501 locked and 502 unlocked. Integer division drops a trailing odd element. Each item
        /// carries only its entity id, with its other values zeroed, and starts as not new; the
        /// lock is set only when the second value is exactly 1.
        /// </summary>
        private static List<EquipmentMetaBase> _LoadEquipmentList(int[] multiArr)
        {
            List<EquipmentMetaBase> list = new List<EquipmentMetaBase>();
            for (int i = 0; i < (multiArr.Length / 2); i++)
            {
                int entityId = multiArr[i * 2];
                EquipmentMetaBase item = EquipmentMetaBase._Create(0, 0, 0, null, null, 0, entityId, null, 0, 0, 0);
                item.SetNewFlag(false);
                item.SetLock(multiArr[(i * 2) + 1] == 1);
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// The inverse of _LoadEquipmentList: two ints per item, the entity id followed by 1 for
        /// locked or 0 for unlocked, in the list's current order.
        /// </summary>
        private static int[] _SaveEquipmentList2IntArray(List<EquipmentMetaBase> list)
        {
            int i;
            List<EquipmentMetaBase> copy = new List<EquipmentMetaBase>();
            for (i = 0; i < list.Count; i++)
            {
                copy.Add(list[i]);
            }
            int[] result = new int[copy.Count * 2];
            for (i = 0; i < copy.Count; i++)
            {
                result[i * 2] = copy[i].EntityId();
                result[(i * 2) + 1] = !copy[i].IsLock() ? 0 : 1;
            }
            return result;
        }

        /// <summary>
        /// Finds the lowest-power owned item of exactly this type; on equal power the earlier one
        /// in list order stays. The result is 0 when no item of the type has power below the
        /// starting bound 999999, and aqbu then gets null from GetByIndex unless some entity has id
        /// 0.
        /// </summary>
        public static int GetEquipIdByWeaponType(int type)
        {
            int minPower = 999999;
            int entityId = 0;
            for (int i = 0; i < s_sortedList.Count; i++)
            {
                if (s_sortedList[i].Type() == type)
                {
                    if (s_sortedList[i].Power() < minPower)
                    {
                        minPower = s_sortedList[i].Power();
                        entityId = s_sortedList[i].EntityId();
                    }
                }
            }
            return entityId;
        }

        public static void ImportAssetPathList(List<string> l)
        {
            s_failedAssetPathList = l;
        }

        /// <summary>
        /// When no path list is set, each call returns a new empty list that is not stored, so
        /// adding to it changes nothing.
        /// </summary>
        public static List<string> GetLoadFailedAssetList()
        {
            if (s_failedAssetPathList == null)
            {
                return new List<string>();
            }
            return s_failedAssetPathList;
        }

        /// <summary>
        /// These markers record presence only: Mark stores 1 and the check asks only whether the
        /// key exists, so the stored value is never read.
        /// </summary>
        public static bool IsEvoQuestFinished()
        {
            return LanraRaGameDataV2.GetInstance().HasData("HasSyncedPackData");
        }

        public static void MarkEvoQuestFinished()
        {
            LanraRaGameDataV2.GetInstance().PutData("HasSyncedPackData", 1);
        }

        public static bool IsPetEvoQuestFinished()
        {
            return LanraRaGameDataV2.GetInstance().HasData("HasSyncedPetPackData");
        }

        public static void MarkPetEvoQuestFinished()
        {
            LanraRaGameDataV2.GetInstance().PutData("HasSyncedPetPackData", 1);
        }

        public static bool IsHaveSyncedAllSuits()
        {
            return LanraRaGameDataV2.GetInstance().HasData("Have_Synced_All_Suits");
        }

        public static void MarkHaveSyncedAllSuits()
        {
            LanraRaGameDataV2.GetInstance().PutData("Have_Synced_All_Suits", 1);
        }

        /// <summary>
        /// Only a type 8 pet constrains the suit; a null pet or a pet of any other type counts as a
        /// match.
        /// </summary>
        public static bool IsEquipSuitMatchPet(EquipmentMetaBase equipmentMetaBase, EquipmentMetaBase petEquipmentMetaBase)
        {
            if ((petEquipmentMetaBase != null) && (petEquipmentMetaBase.Type() == 8))
            {
                return PetGeneralLogic.IsSuitMatch(equipmentMetaBase.SuitId(), petEquipmentMetaBase.SuitId());
            }
            return true;
        }

        /// <summary>
        /// Keeps the last three decimal digits of the suit id, and ids from 4000 to 4999 never go
        /// below 1. For example, 4005 gives 5 and 4000 gives 1, while 1003 gives 3 and 2000 gives
        /// 0. A negative id keeps its sign under %, and Mathf.Max lifts it to 0.
        /// </summary>
        public static int _TransfromToExcelSuitId(int suitId)
        {
            int minValue = ((suitId < 0xfa0) || (suitId >= 0x1388)) ? 0 : 1;
            int excelSuitId = suitId % 0x3e8;
            return Mathf.Max(excelSuitId, minValue);
        }

        public static int[] _TransfromToExcelSuitIds(int[] suitIds)
        {
            int[] result = new int[suitIds.Length];
            for (int i = 0; i < suitIds.Length; i++)
            {
                result[i] = _TransfromToExcelSuitId(suitIds[i]);
            }
            return result;
        }

        /// <summary>
        /// Valid equip suit ids run from 4001 to 4000 plus the role maximum, and anything else,
        /// 4000 included, becomes 4001. With a maximum of 10, 4011 stays and 4012 becomes 4001.
        /// </summary>
        public static int _ValidateEquipSuitId(int equipSuitId)
        {
            if ((equipSuitId <= 0xfa0) || (equipSuitId > (0xfa0 + RoleGeneralLogicData.m_iMaxRole)))
            {
                return 0xfa1;
            }
            return equipSuitId;
        }

        /// <summary>
        /// The same rule for dress suits, from 1001 to 1000 plus the dress slot maximum, defaulting
        /// to 1001.
        /// </summary>
        public static int _ValidateDressSuitId(int dressSuitId)
        {
            if ((dressSuitId <= 0x3e8) || (dressSuitId > (0x3e8 + CostumeGeneralLogicV2.m_dressSlotMaximum)))
            {
                return 0x3e9;
            }
            return dressSuitId;
        }

        /// <summary>
        /// 0 passes through as no weapon, a negative id or one above the slot maximum becomes 1,
        /// and ids from 1 up to the maximum stay.
        /// </summary>
        public static int _ValidateWeaponSuitId(int weaponSuitId)
        {
            if (weaponSuitId == 0)
            {
                return 0;
            }
            if ((weaponSuitId < 0) || (weaponSuitId > WeaponGeneralLogicV2.s_weaponSlotMaximum))
            {
                return 1;
            }
            return weaponSuitId;
        }

        /// <summary>
        /// 0 passes through, and anything outside 2001 to 2000 plus the pet slot maximum, negatives
        /// included, becomes 2001.
        /// </summary>
        public static int _ValidatePetSuitId(int petSuitId)
        {
            if (petSuitId == 0)
            {
                return 0;
            }
            if ((petSuitId <= 0x7d0) || (petSuitId > (0x7d0 + PossiveGeneralLogicV2.s_possiveSlotMaximum)))
            {
                return 0x7d1;
            }
            return petSuitId;
        }

        /// <summary>
        /// Slot type 0 is a dress, 1 to 3 are weapons, 4 to 6 are pets and 7 is the equip suit; any
        /// other slot type returns 0 whatever the suit id.
        /// </summary>
        public static int _ValidateSuitId(int suitId, int slotType)
        {
            int result = 0;
            switch (slotType)
            {
                case 0:
                    result = _ValidateDressSuitId(suitId);
                    break;

                case 1:
                case 2:
                case 3:
                    result = _ValidateWeaponSuitId(suitId);
                    break;

                case 4:
                case 5:
                case 6:
                    result = _ValidatePetSuitId(suitId);
                    break;

                case 7:
                    result = _ValidateEquipSuitId(suitId);
                    break;

                default:
                    result = 0;
                    break;
            }
            return result;
        }

        // The names callers use for the members above.
        public static EquipmentMetaBase GetEquipment(int id) { return GetByIndex(id); }
        public static EquipmentMetaBase GetEquipmentMeta(int id) { return GetByIndex(id); }
        public static List<EquipmentMetaBase> GetEquipmentList(int[] typeArr) { return _GetTypeList(typeArr); }
        /// <summary>
        /// Clamps the suit id into the valid range for the slot type through _ValidateSuitId.
        /// </summary>
        public static int CombineEquipmentID(int suitId, int slotType) { return _ValidateSuitId(suitId, slotType); }
        // A member's, friend's or notification's look is a role suit id (4001 and up) and a dress
        // suit id (1001 and up); their table indexes make its icon.
        public static int DecomposeWeaponHash(int suitId) { return _TransfromToExcelSuitId(suitId); }
        public static int GetGradeValueFromEquipMetaGrade(int suitId) { return _TransfromToExcelSuitId(suitId); }
        public static int GetAVGEquipMetaGradeFromOwnerPlayerGrade(int equipSuitId) { return _ValidateEquipSuitId(equipSuitId); }
        public static int GetEquipMetaGradeFromFamePoint(int dressSuitId) { return _ValidateDressSuitId(dressSuitId); }
        // The whole box, as the full-box checks count it against its volume.
        public static readonly int[] ysl = EQUIPMENT_BOX_KINDS_ALL;
        public static readonly int[] filterAll = EQUIPMENT_BOX_KINDS_ALL;
        public static readonly int[] EquipmentList = EQUIPMENT_BOX_KINDS_ALL;
        public static int GetEquipmentCount(int[] typeArr) { return GetNumByType(typeArr); }
        public static int GetMaxPropNum() { return GetRemainNum(); }
        // Materials, costume chips and characters are kept as one stacked item each.
        public static bool CheckIsStackedItem(EquipmentMetaBase e) { int t = e.Type(); return t == EQUIPMENT_KIND_MATERIAL || t == EQUIPMENT_KIND_COSTUME_CHIP || t == 5; }
        /// <summary>
        /// Returns a count, not a flag: how many owned items have this meta id, or 0 when none do.
        /// </summary>
        public static int IsReachMinMaterialNum(int mid)
        {
            int count = 0;
            for (int i = 0; i < s_sortedList.Count; i++)
            {
                if (s_sortedList[i].GetId() == mid)
                {
                    count++;
                }
            }
            return count;
        }
        /// <summary>
        /// Returns the first owned item with this meta id in current order, or null.
        /// </summary>
        public static EquipmentMetaBase QueryEquipment(int mid)
        {
            for (int i = 0; i < s_sortedList.Count; i++)
            {
                if (s_sortedList[i].GetId() == mid)
                {
                    return s_sortedList[i];
                }
            }
            return null;
        }
        // The guides wait until the package's data has been synced (the marker the box's sync stores).
        public static bool CanGetPackageNumber() { return IsEvoQuestFinished(); }
        public static List<EquipmentMetaBase> getFreeEquipmentListFromPackage() { return GetSortedList(); }
        public static EquipmentMetaBase GetTargetEquip(int id) { return GetByIndex(id); }
        public static EquipmentMetaBase GetEquipmentMetaBaseById(int id) { return GetByIndex(id); }
        // A table item (not an owned one) of a meta id, at level 1.
        public static EquipmentMetaBase GetEquipmentMetaByCid(int mid) { return EquipmentMetaBase.Create(mid, 1); }
        public static EquipmentMetaBase GetMetaByMID(int mid) { return EquipmentMetaBase.Create(mid, 1); }
        public static EquipmentMetaBase GetEquipmentMetaFromConfigHouse(int mid) { return EquipmentMetaBase.Create(mid, 1); }
        public static EquipmentMetaBase GetEquipmentDataItem(int mid) { return EquipmentMetaBase.Create(mid, 1); }
        // Lists that are not the box's own (no entity ids) sort by kind.
        public static int equipmentSortCompare(EquipmentMetaBase a, EquipmentMetaBase b) { return _SimpleSorter(a, b); }
        public static int CompareTo(EquipmentMetaBase a, EquipmentMetaBase b) { return _SimpleSorter(a, b); }
        public static int[] GetEquipmentSet(int[] suitIds) { return _TransfromToExcelSuitIds(suitIds); }
        public static int GetCostumeId(int suitId) { return _TransfromToExcelSuitId(suitId); }
        public static List<EquipmentMetaBase> GetEquipmentListFromMIDs(int[] typeArr) { return _GetTypeList(typeArr); }
        // The meta ids of owned items by entity id; 0 where the entity is not owned.
        public static int GetCostumeMID(int uid) { EquipmentMetaBase e = GetByIndex(uid); return e == null ? 0 : e.GetId(); }
        /// <summary>
        /// Parallel to uids: each position holds the meta id of that entity, or 0 when the entity
        /// is not owned.
        /// </summary>
        public static int[] GetWeaponMIDs(int[] uids)
        {
            int[] mids = new int[uids.Length];
            for (int i = 0; i < uids.Length; i++)
            {
                mids[i] = GetCostumeMID(uids[i]);
            }
            return mids;
        }
        public static EquipmentMetaBase GetEquipmentMetaByMIDAndLevel(int id, int level) { return _GetByIdAndLevel(id, level); }
        public static EquipmentMetaBase getBaseEquipmentFromUID(int id) { return GetByIndex(id); }
        public static EquipmentMetaBase GetEquipmentMetaByEquipmentUID(int id) { return GetByIndex(id); }
        public static List<EquipmentMetaBase> GetAllNeedEquipmentMetasBoxedByKinds(int[] typeArr) { return _GetTypeList(typeArr); }
        public static List<EquipmentMetaBase> GetEquipmentMetaListFromTypeSetInBox(int[] typeArr) { return _GetTypeList(typeArr); }
        public static List<EquipmentMetaBase> GetEquipmentMetaListByEquipTypes(int[] typeArr) { return _GetTypeList(typeArr); }
        // The box's size is the remain number the player's data sets; the top bar's badge counts the new items of a box.
        public static int GetInverntoryBoxEquipmentVolume() { return GetRemainNum(); }
        public static int GetEquipmentCap() { return GetRemainNum(); }
        public static int GetLeftBoxSpaceFromTypeUnion(int[] typeArr) { return _UnchosenNum(typeArr); }
        public static bool CheckIfCanEvoUpEquipment(EquipmentMetaBase meta) { return meta.HasEvolve(); }
        /// <summary>
        /// The material qualifies when its feed value toward the target is above zero.
        /// </summary>
        public static bool CheckIfIsValidMaterialEquipment(EquipmentMetaBase material, EquipmentMetaBase target) { return material.GetFeedValue(target) > 0f; }
        public static bool IsSyncHandbook { get { return IsHaveSyncedAllSuits(); } }
        public static HashSet<int> GetAllHandbookCharacterIDs() { return GetSelectedList(); }
        public static List<EquipmentMetaBase> GetAllEquipNotControlled() { return GetSortedList(); }
        // The suit-show and break checks, the re-sort after a suit change (the default order
        // puts the current challenge first), the save after the server is told, and the weakest
        // owned item of a type as the default a suit falls back to.
        public static EquipmentMetaBase aqbu(int type) { return GetByIndex(GetEquipIdByWeaponType(type)); }
        // The pet logic refreshes a kind of item by clearing it and adding the items again; an item
        // only seen is recorded by its suit id in the acquired set.
        public static void OnEquipListUpdate(int[] typeArr) { ClearByTypeArr(typeArr); }
        public static void OnEquipmentChanged(EquipmentMetaBase e) { Add(e); }
        /// <summary>
        /// Adds the id straight to the acquired set without saving; the set ignores a repeated id.
        /// </summary>
        public static void OnEquipmentGetInRecord(int suitId) { s_selectedList.Add(suitId); }
        public static int GetCountOfStack(int suitId) { return GetNumBySuitId(suitId); }
        // The level logic asks which metas the player has ever acquired, and records the
        // operation materials picked up in a level as acquired (a reading: the bag itself is
        // filled by the server's next sync) and saves.
        public static HashSet<int> GetOwnedEquipmentIds() { return GetSelectedList(); }
        // A ranked player's weapon belt as a weapon level: the power-up exp curve 1 summed over
        // the levels below it, and the level that a total exp reaches on that curve (a reading:
        // the belt and its count are both weapon levels).
        public static int GetWeaponTotalExpWithWeaponBeltLv(int lv)
        {
            // Sums curve entries from 1 up to lv - 1, stopping at the table's end, so entry 0 is
            // never added and an lv of 1 or less gives 0. With the curve 0, 10, 20, 30, lv 3 gives
            // 10 + 20 = 30.
            int total = 0;
            for (int i = 1; (i < lv) && (i < EquipmentGeneralLogicData.wqj.Count); i++)
            {
                total += EquipmentGeneralLogicData.wqj[i];
            }
            return total;
        }
        public static int GetTotalWeaponEXPWithWeaponBelt(int belt) { return GetWeaponTotalExpWithWeaponBeltLv(belt); }
        /// <summary>
        /// Walks the same curve, paying each level's cost while exp covers it. With 0, 10, 20, 30,
        /// exp 35 pays 10 and 20 and reaches level 3 with 5 left, and exp 30 also gives 3, matching
        /// the sum above. The result never exceeds the table's length.
        /// </summary>
        public static int GetWeaponLevelWithExp(int exp)
        {
            int lv = 1;
            while ((lv < EquipmentGeneralLogicData.wqj.Count) && (exp >= EquipmentGeneralLogicData.wqj[lv]))
            {
                exp -= EquipmentGeneralLogicData.wqj[lv];
                lv++;
            }
            return lv;
        }
        // The meta ids of the items in the current suit, as the level's scorer marks a picked-up
        // power that the player has equipped.
        public static HashSet<int> GetEquippedPowerIds()
        {
            // Entities no longer owned are skipped, and two equipped items with the same meta id
            // give one entry.
            HashSet<int> ids = new HashSet<int>();
            foreach (int uid in PlayerGeneralLogicV2.GetCurChallengeEquipIds())
            {
                EquipmentMetaBase e = GetByIndex(uid);
                if (e != null)
                {
                    ids.Add(e.GetId());
                }
            }
            return ids;
        }
        /// <summary>
        /// Adds each meta id to the acquired set and then saves the whole state at once.
        /// </summary>
        public static void EquipmentBagMakeAll(int[] metaIds)
        {
            for (int i = 0; i < metaIds.Length; i++)
            {
                s_selectedList.Add(metaIds[i]);
            }
            Save();
        }
        // The bag tab's badge: how many items of the list are still new.
        public static List<EquipmentMetaBase> StaticInfo { get { return s_sortedList; } }
        /// <summary>
        /// Counts the new-flagged entries of the given list; an empty list gives 0.
        /// </summary>
        public static int NotificationCountOfBag(List<EquipmentMetaBase> list)
        {
            int count = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].NewFlag())
                {
                    count++;
                }
            }
            return count;
        }
    }

    /// <summary>
    /// Holds one exchange entry read from a stream; its values sit in SafeInt fields and come back
    /// through the getters.
    /// </summary>
    public class ExchangeItem
    {
        private SafeInt SIExcelID;
        private SafeInt SIHasNum;
        private SafeInt SIIcon;
        private SafeInt SIQuality;
        private SafeInt SIRewardType;
        private SafeInt SIStartTime;
        private SafeInt SIType;
        private bool available;
        private int sortIndex;

        /// <summary>
        /// The reward's values are stored under other names: its count goes into SIRewardType, its
        /// type byte into SIStartTime and its active field into SIType, so GetRewardType,
        /// GetStartTime and GetType return those reward fields. available starts true, and nothing
        /// in this class changes it.
        /// </summary>
        public ExchangeItem(int aExcelID, int iHasNum, RewardItem item, int sIndex)
        {
            this.SIExcelID = new SafeInt(aExcelID);
            this.SIIcon = new SafeInt(item.GetIcon());
            this.SIQuality = new SafeInt(item.GetQuality());
            this.SIHasNum = new SafeInt(iHasNum);
            this.SIRewardType = new SafeInt(item.GetNum());
            this.SIStartTime = new SafeInt(item.GetItemType());
            this.SIType = new SafeInt(item.GetItemActive());
            this.available = true;
            this.sortIndex = sIndex;
        }

        public int GetExcelID()
        {
            return this.SIExcelID.value;
        }

        public int GetIcon()
        {
            return this.SIIcon.value;
        }

        public int GetQuality()
        {
            return this.SIQuality.value;
        }

        public int GetHasNum()
        {
            return this.SIHasNum.value;
        }

        public int GetRewardType()
        {
            return this.SIRewardType.value;
        }

        public int GetStartTime()
        {
            return this.SIStartTime.value;
        }

        /// <summary>
        /// Shares its name with object.GetType, so a call through an ExchangeItem reference returns
        /// this int, while a call through an object reference returns the runtime type.
        /// </summary>
        public int GetType()
        {
            return this.SIType.value;
        }

        public bool GetAvailable()
        {
            return this.available;
        }

        public int GetSortIndex()
        {
            return this.sortIndex;
        }

        /// <summary>
        /// The reads must follow the record's layout: a short item id, a short sort index, one byte
        /// that is read and dropped, an int count, and then a reward record.
        /// </summary>
        public static ExchangeItem GetFromStream(ReadStream readStream)
        {
            short sortIndex = 0;
            short aExcelID = 0;
            byte reserved = 0;
            int hasNum = 0;
            aExcelID = readStream.ReadShort(aExcelID);
            sortIndex = readStream.ReadShort(sortIndex);
            reserved = readStream.ReadByte(reserved);
            hasNum = readStream.ReadInt(hasNum);
            RewardItem item = RewardItem.FromStream(readStream);
            return new ExchangeItem(aExcelID, hasNum, item, sortIndex);
        }

        /// <summary>
        /// Sorts by ascending sort index; both values come from shorts, so the difference always
        /// fits in an int.
        /// </summary>
        public static int ExchangeSorter(ExchangeItem a, ExchangeItem b)
        {
            return (a.GetSortIndex() - b.GetSortIndex());
        }

        // The names the exchange frame and the inside world and world boss logic use for the
        // members above; the reward's icon field holds the item's id and its quality its grade.
        public static int Compare(ExchangeItem a, ExchangeItem b) { return ExchangeSorter(a, b); }
        public static int CompareRank(ExchangeItem a, ExchangeItem b) { return ExchangeSorter(a, b); }
        public int GetExchangeItemId() { return this.GetExcelID(); }
        public int GetExchangeItemSubtype() { return this.GetIcon(); }
        public int GetExchangeItemGrade() { return this.GetQuality(); }
        public int GetExchangeCount() { return this.GetHasNum(); }
        public int GetExchangeItemType() { return this.GetType(); }
        // The price is the reward's count field and the extra (the item's stars) its one-byte
        // type field, as stored above.
        public int GetExchangeItemCost() { return this.GetRewardType(); }
        public int GetExchangeItemExtra() { return this.GetStartTime(); }
    }

    /// <summary>
    /// Holds one reward's fields in SafeInt wrappers.
    /// </summary>
    public class RewardItem
    {
        private SafeInt iRewardid;
        private SafeInt iNum;
        private SafeInt iExcelID;
        private SafeInt iIcon;
        private SafeInt iQuality;
        private SafeInt iType;
        private SafeInt iSortIndex;
        private SafeInt iItemActive;

        public RewardItem(int id, int num, int excelid, int icon, int quality, int type, int isortIndex, int itemActive)
        {
            this.iRewardid = new SafeInt(id);
            this.iNum = new SafeInt(num);
            this.iExcelID = new SafeInt(excelid);
            this.iIcon = new SafeInt(icon);
            this.iQuality = new SafeInt(quality);
            this.iType = new SafeInt(type);
            this.iSortIndex = new SafeInt(isortIndex);
            this.iItemActive = new SafeInt(itemActive);
        }

        public int GetRewardId()
        {
            return this.iRewardid.value;
        }

        public int GetNum()
        {
            return this.iNum.value;
        }

        public int GetExcelId()
        {
            return this.iExcelID.value;
        }

        public int GetIcon()
        {
            return this.iIcon.value;
        }

        public int GetQuality()
        {
            return this.iQuality.value;
        }

        public int GetItemType()
        {
            return this.iType.value;
        }

        public int GetSortIndex()
        {
            return this.iSortIndex.value;
        }

        public int GetItemActive()
        {
            return this.iItemActive.value;
        }

        // The names the reward panels, frames and dialogs use: the kind of reward (1 equipment, 2
        // and up the other kinds) is the active field, an equipment reward keeps its equipment id in
        // the icon field and its count in the quality field, any other reward its amount in num.
        public int GetRewardType() { return this.GetItemActive(); }
        public int getType() { return this.GetItemActive(); }
        public int RewardType { get { return this.GetItemActive(); } }
        public int GetRewardAmount() { return this.GetNum(); }
        public int GetAmount() { return this.GetNum(); }
        public int GetNumber() { return this.GetNum(); }
        public int getBuyNum() { return this.GetNum(); }
        public int GetRewardEquipmentId() { return this.GetIcon(); }
        public int getMetaID() { return this.GetIcon(); }
        public int ItemId { get { return this.GetIcon(); } }
        public int ItemNum { get { return this.GetQuality(); } }
        // An equipment reward's level is its one-byte type field; it is a first get while the
        // handbook does not yet hold the equipment.
        public int Level { get { return this.GetItemType(); } }
        /// <summary>
        /// Reads the live acquired set, so the result turns false as soon as that id is added to
        /// it.
        /// </summary>
        public bool IsFirstGet { get { return this.GetRewardType() == 1 && !EquipmentGeneralLogic.GetAllHandbookCharacterIDs().Contains(this.GetIcon()); } }

        /// <summary>
        /// Reads in this order: a short active field, an int num, a short id, an int icon, and then
        /// the quality, type and sort index bytes. The reward id is not in the record and is always
        /// 0.
        /// </summary>
        public static RewardItem FromStream(ReadStream readStream)
        {
            short itemActive = 0;
            int num = 0;
            short excelId = 0;
            int icon = 0;
            byte quality = 0;
            byte type = 0;
            byte sortIndex = 0;
            itemActive = readStream.ReadShort(itemActive);
            num = readStream.ReadInt(num);
            excelId = readStream.ReadShort(excelId);
            icon = readStream.ReadInt(icon);
            quality = readStream.ReadByte(quality);
            type = readStream.ReadByte(type);
            sortIndex = readStream.ReadByte(sortIndex);
            return new RewardItem(0, num, excelId, icon, quality, type, sortIndex, itemActive);
        }
    }

    /// <summary>
    /// A plain holder set once by the constructor; no member changes it afterwards.
    /// </summary>
    public class FactionItem
    {
        private FactionID _factionId;
        private int _num;
        private long _time;
        private float _weight;

        public FactionItem(FactionID factionId, int num, long time, float weight)
        {
            this._factionId = factionId;
            this._num = num;
            this._time = time;
            this._weight = weight;
        }

        public FactionID GetFactionId()
        {
            return this._factionId;
        }

        public int GetNum()
        {
            return this._num;
        }

        public long GetTime()
        {
            return this._time;
        }

        public float GetWeight()
        {
            return this._weight;
        }

        // The names FactionBattleGeneralLogic uses: the faction, its participants (num), its
        // points (time) and its share of the points in percent (weight).
        public FactionID GetFactionID() { return this.GetFactionId(); }
        public int GetParticipantCnt() { return this.GetNum(); }
        public long GetPoint() { return this.GetTime(); }
        public float GetPointPercent() { return this.GetWeight(); }
    }

    /// <summary>
    /// One faction player row. The setters are private, so only Create fills the values, and a new
    /// instance holds zeros and null strings until then.
    /// </summary>
    public class FactionPlayerInfo
    {
        private const int SOCIETY_FIELD_NAME_LENGTH = 100;
        private int _uid;
        private short _level;
        private byte _vipLevel;
        private int _societyId;
        private int _rank;
        private int _point;
        private short _costumeId;
        private short _roleId;
        private short _emblemId;
        private string _societyName;
        private string _nickName;
        private FactionID _factionId;

        public FactionPlayerInfo()
        {
        }

        public int Uid
        {
            get
            {
                return this._uid;
            }
            private set
            {
                this._uid = value;
            }
        }

        public short Level
        {
            get
            {
                return this._level;
            }
            private set
            {
                this._level = value;
            }
        }

        public byte VipLevel
        {
            get
            {
                return this._vipLevel;
            }
            private set
            {
                this._vipLevel = value;
            }
        }

        public int SocietyId
        {
            get
            {
                return this._societyId;
            }
            private set
            {
                this._societyId = value;
            }
        }

        public int Rank
        {
            get
            {
                return this._rank;
            }
            private set
            {
                this._rank = value;
            }
        }

        public int Point
        {
            get
            {
                return this._point;
            }
            private set
            {
                this._point = value;
            }
        }

        public short CostumeId
        {
            get
            {
                return this._costumeId;
            }
            private set
            {
                this._costumeId = value;
            }
        }

        public short RoleId
        {
            get
            {
                return this._roleId;
            }
            private set
            {
                this._roleId = value;
            }
        }

        public short EmblemId
        {
            get
            {
                return this._emblemId;
            }
            private set
            {
                this._emblemId = value;
            }
        }

        public string SocietyName
        {
            get
            {
                return this._societyName;
            }
            private set
            {
                this._societyName = value;
            }
        }

        public string NickName
        {
            get
            {
                return this._nickName;
            }
            private set
            {
                this._nickName = value;
            }
        }

        public FactionID FactionID
        {
            get
            {
                return this._factionId;
            }
            private set
            {
                this._factionId = value;
            }
        }

        /// <summary>
        /// Reads the fixed fields in the record's order, then two strings, each decoded as UTF-8
        /// from its first GetLength bytes. One DATA_STRING buffer serves both strings, so the
        /// society name must be decoded before the nickname read reuses it. The faction is not in
        /// the record; it comes from the argument, which defaults to 0.
        /// </summary>
        public static FactionPlayerInfo Create(ReadStream readStream, FactionID factionID = 0)
        {
            FactionPlayerInfo info = new FactionPlayerInfo();
            info.Uid = readStream.ReadInt(info.Uid);
            info.Level = readStream.ReadShort(info.Level);
            info.VipLevel = readStream.ReadByte(info.VipLevel);
            info.SocietyId = readStream.ReadInt(info.SocietyId);
            info.Rank = readStream.ReadInt(info.Rank);
            info.Point = readStream.ReadInt(info.Point);
            info.CostumeId = readStream.ReadShort(info.CostumeId);
            info.RoleId = readStream.ReadShort(info.RoleId);
            info.EmblemId = readStream.ReadShort(info.EmblemId);
            UTF8Encoding encoding = new UTF8Encoding();
            DATA_STRING data = new DATA_STRING(100);
            data = readStream.ReadDatastring(data);
            info.SocietyName = encoding.GetString(data.GetData(), 0, data.GetLength());
            data = readStream.ReadDatastring(data);
            info.NickName = encoding.GetString(data.GetData(), 0, data.GetLength());
            info.FactionID = factionID;
            return info;
        }

        /// <summary>
        /// The faction image index is looked up from the faction each time this is called.
        /// </summary>
        public RankPlayerItem GetRankPlayerItem()
        {
            // The rank and point are the row's fourth and fifth values; the point is passed as text too.
            return new RankPlayerItem(this.Uid, this.Level, this.VipLevel, this.Rank, this.Point, FactionBattleGeneralLogic.GetFactionImageIndexByFactionID(this.FactionID), this.Point.ToString(), this.CostumeId, this.RoleId, this.EmblemId, this.NickName, this.SocietyName);
        }
    }
}
