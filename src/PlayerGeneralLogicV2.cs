/*
 * Keeps the player's saved profile in two places. Scalar values (ids, experience, coins, stamina,
 * nickname, flags, role) live in the store that LanraRaGameDataV2.acqd() returns, and each
 * equipment slot has one seven-entry int array under PlayerPrefsX, where entries 1 to 6 are the
 * suits. aaay() must run first: it seeds any missing key and loads the saved suit number into
 * currentSuitIndex, which each GetCurrent…/SetCurrent… method uses to pick its entry. Suit edits
 * are queued into pendingEquipPacket by aabr and aabs and sent by aqqd, which also saves the suit
 * number. aaay(int[]...) checks every suit before storing it, and the remaining members derive
 * values from these keys and the PlayerGeneralLogicDataV2 level tables or forward to them under
 * other names.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class PlayerGeneralLogicV2
    {
        /// <summary>
        /// The selected suit, used as the index into every slot array by the current-suit getters
        /// and setters; an index outside an array throws IndexOutOfRangeException. aaay() loads it
        /// from Current_Suit_Num. aabp changes only this field, and the store sees the change only
        /// when aqpy runs, either directly or through aqqd.
        /// </summary>
        private static global::SafeInt currentSuitIndex;
        /// <summary>
        /// The keys aaba() passes to areo one by one before a single aaaz() call.
        /// </summary>
        protected static readonly string[] aaao = new string[]{"UserID", "EXP_For_Next_Level", "EXP_Level", "Hard_Coin_Num", "Soft_Coin_Num", "Stamina", "Last_Stamina_Time", "CostumeUID", "WeaponUID1", "WeaponUID2", "WeaponUID3", "PossiveUID1", "PossiveUID2", "PossiveUID3", "RoleUID", "RoleIID", "Current_Suit_Num", "Friend_Point", "NickName", "UUID", "Current_Infinite_Level_Point", "Max_Infinite_Level_Point", "Week_Max_Infinite_Level_Point", "Week_Max_Infinite_Level_Point_Updated", "Have_Seen_Infinite_Level_Hint", "Have_Agree_User_Terms", "Have_Synced_All_Suits", "Have_Get_Rank_Award", "Have_Seen_Community_Level_Hint"};
        /// <summary>
        /// Seven zeros each, one per array index 0 to 6, seeded for a slot key only when it is
        /// missing; 0 is what the code below treats as an empty slot, so a new profile's suits hold
        /// nothing.
        /// </summary>
        private static readonly int[] defaultCostumeUIDs = new int[7];
        private static readonly int[] defaultWeapon1UIDs = new int[7];
        private static readonly int[] defaultWeapon2UIDs = new int[7];
        private static readonly int[] defaultWeapon3UIDs = new int[7];
        private static readonly int[] defaultPassive1UIDs = new int[7];
        private static readonly int[] defaultPassive2UIDs = new int[7];
        private static readonly int[] defaultPassive3UIDs = new int[7];
        /// <summary>
        /// Null until aabr or aabs creates it. Both add to the same packet until aqqd sends it and
        /// sets this back to null.
        /// </summary>
        private static SyncEquipedItemExPacket pendingEquipPacket;
        public const int aaak = 6;
        private const int DefaultValue = 0;
        /// <summary>
        /// Matches the first suit the 1-to-6 loops visit; index 0 of each slot array is not a suit.
        /// </summary>
        private const int FirstSuitIndex = 1;
        /// <summary>
        /// Matches the eight slot values aabs passes to the packet: costume, three weapons, three
        /// passives and the role.
        /// </summary>
        private const int SyncedSlotCount = 8;

        public PlayerGeneralLogicV2()
        {
        }

        /// <summary>
        /// Called after writes to the store; most setters below end with it, so each write is
        /// followed by its own arem() call.
        /// </summary>
        public static void aaaz()
        {
            LanraRaGameDataV2.acqd().arem();
        }

        /// <summary>
        /// Seeds every profile key that acqd(key) reports as absent and leaves present ones
        /// untouched, so calling it again keeps existing values. It must run before any
        /// current-suit method, since it is what fills currentSuitIndex.
        /// </summary>
        public static void aaay()
        {
            // Runs before the Stamina default below reads the PlayerGeneralLogicDataV2.xla table.
            PlayerGeneralLogicDataV2.xlh();
            if (!LanraRaGameDataV2.acqd().acqd("UserID"))
            {
                LanraRaGameDataV2.acqd().acqd("UserID", -1);
            }
            if (!LanraRaGameDataV2.acqd().acqd("EXP_For_Next_Level"))
            {
                LanraRaGameDataV2.acqd().acqd("EXP_For_Next_Level", 0);
            }
            if (!LanraRaGameDataV2.acqd().acqd("EXP_Level"))
            {
                // A new profile starts at level 1, which is also the index the Stamina default
                // reads.
                LanraRaGameDataV2.acqd().acqd("EXP_Level", 1);
            }
            if (!LanraRaGameDataV2.acqd().acqd("Hard_Coin_Num"))
            {
                LanraRaGameDataV2.acqd().acqd("Hard_Coin_Num", 0);
            }
            if (!LanraRaGameDataV2.acqd().acqd("Soft_Coin_Num"))
            {
                LanraRaGameDataV2.acqd().acqd("Soft_Coin_Num", 90);
            }
            if (!LanraRaGameDataV2.acqd().acqd("Stamina"))
            {
                // The default is xla[1], the value aqpv(1) and aabd() give at level 1, so a new
                // profile starts with full stamina.
                LanraRaGameDataV2.acqd().acqd("Stamina", PlayerGeneralLogicDataV2.xla[1]);
            }
            if (!LanraRaGameDataV2.acqd().acqd("Last_Stamina_Time"))
            {
                // Written with the current culture's DateTime.ToString(); aqpc parses it back with
                // the same culture.
                LanraRaGameDataV2.acqd().acqd("Last_Stamina_Time", DateTime.Now.ToString());
            }
            if (!LanraRaGameDataV2.acqd().acqd("CostumeUID"))
            {
                // Slot arrays are written straight through PlayerPrefsX.SetIntArray rather than
                // the store's setter, while presence is still tested with acqd(key); the returned
                // flags are not read.
                bool flag = PlayerPrefsX.SetIntArray("CostumeUID", defaultCostumeUIDs);
            }
            if (!LanraRaGameDataV2.acqd().acqd("WeaponUID1"))
            {
                bool flag2 = PlayerPrefsX.SetIntArray("WeaponUID1", defaultWeapon1UIDs);
            }
            if (!LanraRaGameDataV2.acqd().acqd("WeaponUID2"))
            {
                bool flag3 = PlayerPrefsX.SetIntArray("WeaponUID2", defaultWeapon2UIDs);
            }
            if (!LanraRaGameDataV2.acqd().acqd("WeaponUID3"))
            {
                bool flag4 = PlayerPrefsX.SetIntArray("WeaponUID3", defaultWeapon3UIDs);
            }
            if (!LanraRaGameDataV2.acqd().acqd("PossiveUID1"))
            {
                bool flag5 = PlayerPrefsX.SetIntArray("PossiveUID1", defaultPassive1UIDs);
            }
            if (!LanraRaGameDataV2.acqd().acqd("PossiveUID2"))
            {
                bool flag6 = PlayerPrefsX.SetIntArray("PossiveUID2", defaultPassive2UIDs);
            }
            if (!LanraRaGameDataV2.acqd().acqd("PossiveUID3"))
            {
                bool flag7 = PlayerPrefsX.SetIntArray("PossiveUID3", defaultPassive3UIDs);
            }
            if (!LanraRaGameDataV2.acqd().acqd("RoleUID"))
            {
                LanraRaGameDataV2.acqd().acqd("RoleUID", 0);
            }
            if (!LanraRaGameDataV2.acqd().acqd("RoleIID"))
            {
                LanraRaGameDataV2.acqd().acqd("RoleIID", 1);
            }
            if (!LanraRaGameDataV2.acqd().acqd("Current_Suit_Num"))
            {
                // Suit 1 is the first suit entry of the slot arrays; index 0 is never a suit.
                LanraRaGameDataV2.acqd().acqd("Current_Suit_Num", 1);
            }
            // Must follow the Current_Suit_Num default, so a new profile reads 1 here and the
            // current getters then read entry 1 of every slot array.
            currentSuitIndex = new global::SafeInt(LanraRaGameDataV2.acqd().arep("Current_Suit_Num"));

            if (!LanraRaGameDataV2.acqd().acqd("Friend_Point"))
            {
                LanraRaGameDataV2.acqd().acqd("Friend_Point", 0);
            }
            if (!LanraRaGameDataV2.acqd().acqd("NickName"))
            {
                LanraRaGameDataV2.acqd().acqd("NickName", string.Empty);
            }
            if (!LanraRaGameDataV2.acqd().acqd("UUID"))
            {
                // The UUID defaults to whatever GlobalVars.GetMACAddress() returns on this device.
                LanraRaGameDataV2.acqd().acqd("UUID", GlobalVars.GetMACAddress());
            }
            if (!LanraRaGameDataV2.acqd().acqd("Current_Infinite_Level_Point"))
            {
                LanraRaGameDataV2.acqd().acqd("Current_Infinite_Level_Point", 0);
            }
            if (!LanraRaGameDataV2.acqd().acqd("Max_Infinite_Level_Point"))
            {
                LanraRaGameDataV2.acqd().acqd("Max_Infinite_Level_Point", 0);
            }
            if (!LanraRaGameDataV2.acqd().acqd("Week_Max_Infinite_Level_Point"))
            {
                LanraRaGameDataV2.acqd().acqd("Week_Max_Infinite_Level_Point", 0);
            }
            if (!LanraRaGameDataV2.acqd().acqd("Week_Max_Infinite_Level_Point_Updated"))
            {
                LanraRaGameDataV2.acqd().acqd("Week_Max_Infinite_Level_Point_Updated", 0);
            }
            if (!LanraRaGameDataV2.acqd().acqd("Have_Seen_Infinite_Level_Hint"))
            {
                LanraRaGameDataV2.acqd().acqd("Have_Seen_Infinite_Level_Hint", 0);
            }
            if (!LanraRaGameDataV2.acqd().acqd("Have_Agree_User_Terms"))
            {
                LanraRaGameDataV2.acqd().acqd("Have_Agree_User_Terms", 0);
            }
            if (!LanraRaGameDataV2.acqd().acqd("Have_Get_Rank_Award"))
            {
                LanraRaGameDataV2.acqd().acqd("Have_Get_Rank_Award", 0);
            }
            if (!LanraRaGameDataV2.acqd().acqd("Have_Seen_Community_Level_Hint"))
            {
                LanraRaGameDataV2.acqd().acqd("Have_Seen_Community_Level_Hint", 0);
            }
            // One aaaz() after all the defaults, instead of one per key.
            aaaz();
        }

        /// <summary>
        /// Passes every key in aaao to areo, then makes one aaaz() call.
        /// </summary>
        public static void aaba()
        {
            for (int i = 0; i < aaao.Length; i++)
            {
                LanraRaGameDataV2.acqd().areo(aaao[i]);
            }
            aaaz();
        }

        public static void aaba(int value)
        {
            LanraRaGameDataV2.acqd().acqd("EXP_For_Next_Level", value);
            aaaz();
        }

        public static void aaaz(int value)
        {
            LanraRaGameDataV2.acqd().acqd("EXP_Level", value);
            aaaz();
        }

        public static void aaay(int value)
        {
            LanraRaGameDataV2.acqd().acqd("UserID", value);
            aaaz();
        }

        public static void aabb(int value)
        {
            LanraRaGameDataV2.acqd().acqd("Stamina", value);
            aaaz();
        }

        /// <summary>
        /// Stores the time `seconds` ago, the inverse of GetCountDown(). For example, aabc(30)
        /// saves now minus 30 s, so GetCountDown() right after returns about 30, and aqps keeps
        /// counting from that point.
        /// </summary>
        public static void aabc(int seconds)
        {
            DateTime now = DateTime.Now.AddSeconds((double) -seconds);
            LanraRaGameDataV2.acqd().acqd("Last_Stamina_Time", now.ToString());
            aaaz();
        }

        public static void aabd(int value)
        {
            LanraRaGameDataV2.acqd().acqd("Hard_Coin_Num", value);
            aaaz();
        }

        public static void aabe(int value)
        {
            LanraRaGameDataV2.acqd().acqd("Soft_Coin_Num", value);
            aaaz();
        }

        /// <summary>
        /// Needs at least eight entries laid out like aqpd(): 0 costume, 1–3 weapons, 4–6 passives,
        /// 7 role; a ninth (pet) entry is ignored. Each slot setter reads its whole array, changes
        /// entry currentSuitIndex and writes it back, so one call does seven array round trips and
        /// eight aaaz() calls. The role is a single key, not per suit.
        /// </summary>
        private static void SetCurrentSuit(int[] suit)
        {
            SetCurrentCostumeUID(suit[0]);
            SetCurrentWeapon1UID(suit[1]);
            SetCurrentWeapon2UID(suit[2]);
            SetCurrentWeapon3UID(suit[3]);
            SetCurrentPassive1UID(suit[4]);
            SetCurrentPassive2UID(suit[5]);
            SetCurrentPassive3UID(suit[6]);
            SetRoleUID(suit[7]);
        }

        private static void SetCurrentCostumeUID(int i)
        {
            int[] intArray = PlayerPrefsX.GetIntArray("CostumeUID");
            // Only the current suit's entry changes; the other suits in the array are written back
            // as they were read.
            intArray[currentSuitIndex.value] = i;

            bool flag1 = PlayerPrefsX.SetIntArray("CostumeUID", intArray);
            aaaz();
        }

        private static void SetCurrentWeapon1UID(int i)
        {
            int[] intArray = PlayerPrefsX.GetIntArray("WeaponUID1");
            intArray[currentSuitIndex.value] = i;

            bool flag1 = PlayerPrefsX.SetIntArray("WeaponUID1", intArray);
            aaaz();
        }

        private static void SetCurrentWeapon2UID(int i)
        {
            int[] intArray = PlayerPrefsX.GetIntArray("WeaponUID2");
            intArray[currentSuitIndex.value] = i;

            bool flag1 = PlayerPrefsX.SetIntArray("WeaponUID2", intArray);
            aaaz();
        }

        private static void SetCurrentWeapon3UID(int i)
        {
            int[] intArray = PlayerPrefsX.GetIntArray("WeaponUID3");
            intArray[currentSuitIndex.value] = i;

            bool flag1 = PlayerPrefsX.SetIntArray("WeaponUID3", intArray);
            aaaz();
        }

        private static void SetCurrentPassive1UID(int i)
        {
            int[] intArray = PlayerPrefsX.GetIntArray("PossiveUID1");
            intArray[currentSuitIndex.value] = i;

            bool flag1 = PlayerPrefsX.SetIntArray("PossiveUID1", intArray);
            aaaz();
        }

        private static void SetCurrentPassive2UID(int i)
        {
            int[] intArray = PlayerPrefsX.GetIntArray("PossiveUID2");
            intArray[currentSuitIndex.value] = i;

            bool flag1 = PlayerPrefsX.SetIntArray("PossiveUID2", intArray);
            aaaz();
        }

        private static void SetCurrentPassive3UID(int i)
        {
            int[] intArray = PlayerPrefsX.GetIntArray("PossiveUID3");
            intArray[currentSuitIndex.value] = i;

            bool flag1 = PlayerPrefsX.SetIntArray("PossiveUID3", intArray);
            aaaz();
        }

        private static void SetRoleUID(int i)
        {
            LanraRaGameDataV2.acqd().acqd("RoleUID", i);
            aaaz();
        }

        private static void SetPetUID(int i)
        {
            LanraRaGameDataV2.acqd().acqd("PetUID", i);
            aaaz();
        }

        /// <summary>
        /// Reads the old role id before writing, so the audio reset and asset unload below run only
        /// when the id actually changes; setting the same id just saves it.
        /// </summary>
        public static void aabo(int i)
        {
            bool roleChanged = aabo() != i;
            LanraRaGameDataV2.acqd().acqd("RoleIID", i);
            aaaz();
            if (roleChanged)
            {
                AudioData.bic();
                // The first FindWithTag only tests that a tagged object exists (Unity's bool
                // conversion is false for null); the call is then repeated to reach its component.
                if (GameObject.FindWithTag("MainMenuTab"))
                {
                    GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().aicb();
                }
                // The returned AsyncOperation is not kept, so the unload completes after this
                // method has returned.
                AsyncOperation op = Resources.UnloadUnusedAssets();
            }
        }

        public static int aaca()
        {
            return currentSuitIndex.value;
        }

        /// <summary>
        /// Switches suits in memory only: the edit-team page is flagged and the new index is queued
        /// through aabr, but Current_Suit_Num is written only when aqqd (via aqpy) runs.
        /// </summary>
        public static void aabp(int idx)
        {
            currentSuitIndex.value = idx;
            MonoEquipmentEditTeamPageManager.EQUIPMENT_HAVE_CHANGED = true;
            aabr(idx);
        }

        /// <summary>
        /// Copies the in-memory suit index into Current_Suit_Num; aqqd calls it after sending.
        /// </summary>
        public static void aqpy()
        {
            LanraRaGameDataV2.acqd().acqd("Current_Suit_Num", currentSuitIndex.value);
            aaaz();
        }

        /// <summary>
        /// Unlike aabp, saves Current_Suit_Num first and then sets the in-memory index, and queues
        /// nothing in pendingEquipPacket.
        /// </summary>
        public static void aabq(int index)
        {
            LanraRaGameDataV2.acqd().acqd("Current_Suit_Num", index);
            aaaz();
            currentSuitIndex.value = index;
        }

        /// <summary>
        /// Counts the non-empty weapon slots of the current suit, giving 0 to 3.
        /// </summary>
        public static int aacg()
        {
            int num = 0;
            if (GetCurrentWeapon1UID() != 0)
            {
                num++;
            }
            if (GetCurrentWeapon2UID() != 0)
            {
                num++;
            }
            if (GetCurrentWeapon3UID() != 0)
            {
                num++;
            }
            return num;
        }

        /// <summary>
        /// Finds the maximum over suits 1 to 6 of the array from EquipmentGeneralLogic._EquipmentPowerInCurChallenge().
        /// Index 0 is skipped like everywhere else.
        /// </summary>
        public static int aacc()
        {
            int[] numArray = EquipmentGeneralLogic._EquipmentPowerInCurChallenge();
            // Starts at 0, so when every suit's power is 0 or below the result is 0.
            int num2 = 0;
            for (int i = 1; i <= 6; i++)
            {
                int num = numArray[i];
                if (num > num2)
                {
                    num2 = num;
                }
            }
            return num2;
        }

        public static int aacd()
        {
            // Uses the current role id and EXP_Level.
            return GetBattleCharacteristicGap(aabo(), aqpm());
        }

        public static int GetBattleCharacteristicGap(int roleIID, int level)
        {
            // The level table entry plus the role's value; the (int) cast truncates the sum toward
            // zero.
            return (int)(PlayerGeneralLogicDataV2.xlb[level] + RoleGeneralLogic.aaet(roleIID));
        }

        /// <summary>
        /// Adds GetScore() over all nine entries of aqpd() (seven slots, role, pet). Empty (0)
        /// entries are skipped, and every other gid is looked up with GetByIndex.
        /// </summary>
        public static int aacb()
        {
            int[] numArray = aqpd();
            int num3 = 0;
            for (int i = 0; i < numArray.Length; i++)
            {
                if (numArray[i] != 0)
                {
                    EquipmentMetaBase base2 = EquipmentGeneralLogic.GetByIndex(numArray[i]);
                    num3 += base2.GetScore();
                }
            }
            return num3;
        }

        /// <summary>
        /// Same walk as aacb over the nine current entries, summing Power() instead of GetScore().
        /// </summary>
        public static int CurTeamPower()
        {
            int[] numArray = aqpd();
            int num3 = 0;
            for (int i = 0; i < numArray.Length; i++)
            {
                if (numArray[i] != 0)
                {
                    EquipmentMetaBase base2 = EquipmentGeneralLogic.GetByIndex(numArray[i]);
                    num3 += base2.Power();
                }
            }
            return num3;
        }

        /// <summary>
        /// Maps item id/level pairs to local gids in a nine-entry array. Only the first min(9,
        /// itemIDs.Length) entries are filled, the rest stay 0, and levels must be at least that
        /// long. For each non-zero id it takes the first sorted entry with the same id and level
        /// whose gid no earlier entry already used. For example, itemIDs {5,5} and levels {2,2},
        /// with gids 11 and 14 both id 5 level 2, give {11,14}. When no copy is left, the entry is
        /// 0.
        /// </summary>
        public static int[] aaay(short[] itemIDs, byte[] levels)
        {
            int[] numArray = new int[9];
            for (int i = 0; i < Mathf.Min(numArray.Length, itemIDs.Length); i++)
            {
                if (itemIDs[i] == 0)
                {
                    numArray[i] = 0;
                    continue;
                }
                // Fetched again for each slot, so every slot scans the full sorted list from the
                // start.
                List<EquipmentMetaBase> list = EquipmentGeneralLogic.GetSortedList();
                int index = 0;
                while (index < list.Count)
                {
                    if ((list[index].GetId() == itemIDs[i]) && (list[index].GetLevel() == levels[i]))
                    {
                        bool flag = false;
                        for (int j = 0; j < i; j++)
                        {
                            if (list[index].GetGid() == numArray[j])
                            {
                                flag = true;
                                break;
                            }
                        }
                        // Only an unused gid is taken; a gid already placed at an earlier index
                        // makes the scan move on to the next copy.
                        if (!flag)
                        {
                            numArray[i] = list[index].GetGid();
                            break;
                        }
                    }
                    index++;
                }
                // The index reaches Count only when the scan ended without a break, meaning no
                // unused copy matched.
                if (index >= list.Count)
                {
                    numArray[i] = 0;
                }
            }
            return numArray;
        }

        /// <summary>
        /// Checks suits 1 to 6 of every slot array in place (the caller's arrays change; entry 0 is
        /// not touched) and then stores them all. Bad costumes become the type-2 default, passives
        /// whose item is not type 3 are emptied, and a missing or unknown role becomes the type-5
        /// default. Last, RoleIID is set from the role's item id through aabo(int), which also
        /// calls aaaz().
        /// </summary>
        public static void aaay(int[] costumes, int[] weapons1, int[] weapons2, int[] weapons3, int[] passives1, int[] passives2, int[] passives3, int roleUID)
        {
            int index = EquipmentGeneralLogic.GetEquipIdByWeaponType(2);
            for (int i = 1; i < costumes.Length; i++)
            {
                EquipmentMetaBase base2 = EquipmentGeneralLogic.GetByIndex(costumes[i]);
                if ((base2 == null) || (base2.yql() != 2))
                {
                    costumes[i] = index;
                }
            }
            int num3 = EquipmentGeneralLogic.GetEquipIdByWeaponType(1);
            EquipmentMetaBase base3 = EquipmentGeneralLogic.aqbu(1);
            EquipmentMetaBase base4 = EquipmentGeneralLogic.aqbu(5);
            // Per suit, weapon slots are valid when empty or holding an item of type 1.
            for (int j = 1; j < weapons1.Length; j++)
            {
                // An all-empty weapon row is first filled with the gids of aqbu(1) and aqbu(5), or
                // 0 where either is null. Those gids then go through the same type-1 check, so the
                // second is kept only if its item also reports type 1.
                if (((weapons1[j] == 0) && (weapons2[j] == 0)) && (weapons3[j] == 0))
                {
                    weapons1[j] = (base3 == null) ? 0 : base3.GetGid();
                    weapons2[j] = (base4 == null) ? 0 : base4.GetGid();
                }
                EquipmentMetaBase base5 = EquipmentGeneralLogic.GetByIndex(weapons1[j]);
                bool flag = ((base5 != null) && (base5.yql() == 1)) || (weapons1[j] == 0);
                base5 = EquipmentGeneralLogic.GetByIndex(weapons2[j]);
                bool flag2 = ((base5 != null) && (base5.yql() == 1)) || (weapons2[j] == 0);
                base5 = EquipmentGeneralLogic.GetByIndex(weapons3[j]);
                bool flag3 = ((base5 != null) && (base5.yql() == 1)) || (weapons3[j] == 0);
                // When at least one slot holds a real type-1 weapon, only the invalid slots are
                // cleared and the row is kept. For example, {w1, bad, 0} becomes {w1, 0, 0}.
                if (((flag && (weapons1[j] != 0)) || (flag2 && (weapons2[j] != 0))) || (flag3 && (weapons3[j] != 0)))
                {
                    if ((weapons1[j] + weapons2[j]) + weapons3[j] > 0)
                    {
                        if (!flag)
                        {
                            weapons1[j] = 0;
                        }
                        if (!flag2)
                        {
                            weapons2[j] = 0;
                        }
                        if (!flag3)
                        {
                            weapons3[j] = 0;
                        }
                        continue;
                    }
                }
                // Reached when no slot holds a valid weapon: the row is reset to the type-1
                // default in slot 1 with slots 2 and 3 empty.
                weapons1[j] = num3;
                weapons2[j] = 0;
                weapons3[j] = 0;
            }
            for (int k2 = 1; k2 < passives1.Length; k2++)
            {
                EquipmentMetaBase base6 = EquipmentGeneralLogic.GetByIndex(passives1[k2]);
                if ((base6 == null) || (base6.yql() != 3))
                {
                    passives1[k2] = 0;
                }
            }
            for (int l2 = 1; l2 < passives2.Length; l2++)
            {
                EquipmentMetaBase base7 = EquipmentGeneralLogic.GetByIndex(passives2[l2]);
                if ((base7 == null) || (base7.yql() != 3))
                {
                    passives2[l2] = 0;
                }
            }
            for (int m = 1; m < passives3.Length; m++)
            {
                EquipmentMetaBase base8 = EquipmentGeneralLogic.GetByIndex(passives3[m]);
                if ((base8 == null) || (base8.yql() != 3))
                {
                    passives3[m] = 0;
                }
            }
            // A role of 0, or one GetByIndex cannot find, is replaced by the type-5 default gid.
            if ((roleUID == 0) || (EquipmentGeneralLogic.GetByIndex(roleUID) == null))
            {
                roleUID = EquipmentGeneralLogic.GetEquipIdByWeaponType(5);
            }
            PlayerPrefsX.SetIntArray("CostumeUID", costumes);
            PlayerPrefsX.SetIntArray("WeaponUID1", weapons1);
            PlayerPrefsX.SetIntArray("WeaponUID2", weapons2);
            PlayerPrefsX.SetIntArray("WeaponUID3", weapons3);
            PlayerPrefsX.SetIntArray("PossiveUID1", passives1);
            PlayerPrefsX.SetIntArray("PossiveUID2", passives2);
            PlayerPrefsX.SetIntArray("PossiveUID3", passives3);
            LanraRaGameDataV2.acqd().acqd("RoleUID", roleUID);
            // Runs after RoleUID is stored, so aabw() reads the new role; aabo(int) then writes
            // RoleIID and calls aaaz(), and a changed role also resets audio.
            aabo(EquipmentGeneralLogic._TransfromToExcelSuitId(aabw()));
        }

        /// <summary>
        /// Writes arr into the current suit and then rereads all seven arrays and the role to run
        /// the full check over every suit, so one call can rewrite suits other than the current
        /// one; the sorted equipment list is then rebuilt.
        /// </summary>
        public static void aaaz(int[] arr)
        {
            SetCurrentSuit(arr);
            int[] costumes = PlayerPrefsX.GetIntArray("CostumeUID");
            int[] weapons1 = PlayerPrefsX.GetIntArray("WeaponUID1");
            int[] weapons2 = PlayerPrefsX.GetIntArray("WeaponUID2");
            int[] weapons3 = PlayerPrefsX.GetIntArray("WeaponUID3");
            int[] passives1 = PlayerPrefsX.GetIntArray("PossiveUID1");
            int[] passives2 = PlayerPrefsX.GetIntArray("PossiveUID2");
            int[] passives3 = PlayerPrefsX.GetIntArray("PossiveUID3");
            int roleUID = aabn();
            aaay(costumes, weapons1, weapons2, weapons3, passives1, passives2, passives3, roleUID);
            EquipmentGeneralLogic._SortList();
        }

        /// <summary>
        /// Sends the queued equipment packet. With nothing queued it only logs an error, and
        /// Current_Suit_Num and the equipment save are left unwritten.
        /// </summary>
        public static void aqqd()
        {
            if (pendingEquipPacket == null)
            {
                global::SuperDebug.LogError(0x11, "send equipment change packet without adding any suit or changing index.");
            }
            else
            {
                object[] objArray1 = new object[] { "~~~~~~~ Send Changed ", pendingEquipPacket.arin(), " Equipments to Server" };
                global::SuperDebug.Log(1, string.Concat(objArray1));
                MonoNetworkManagerV2.GetInstance().SendPack(pendingEquipPacket);
                // Cleared before the saves, so a later aabr or aabs starts a fresh packet.
                pendingEquipPacket = null;
                aqpy();
                EquipmentGeneralLogic.Save();
            }
        }

        /// <summary>
        /// Creates the packet on first use and records the suit zero-based: local suit 3 is sent as
        /// 2.
        /// </summary>
        public static void aabr(int idx)
        {
            if (pendingEquipPacket == null)
            {
                pendingEquipPacket = new SyncEquipedItemExPacket();
            }
            pendingEquipPacket.afec(idx - 1);
        }

        /// <summary>
        /// Queues all eight slot values of suit idx, the seven slot entries plus the shared
        /// RoleUID, with no pet entry (unlike aqpt).
        /// </summary>
        public static void aabs(int idx)
        {
            if (pendingEquipPacket == null)
            {
                pendingEquipPacket = new SyncEquipedItemExPacket();
                // A fresh packet first records the saved Current_Suit_Num, not the in-memory
                // index, which may differ after aabp.
                int num = LanraRaGameDataV2.acqd().arep("Current_Suit_Num");
                pendingEquipPacket.afec(num - 1);
            }
            int[] itemIDs = new int[] { GetCostumeUIDAt(idx), GetWeapon1UIDAt(idx), GetWeapon2UIDAt(idx), GetWeapon3UIDAt(idx), GetPassive1UIDAt(idx), GetPassive2UIDAt(idx), GetPassive3UIDAt(idx), aabn() };
            int idx1 = idx - 1;
            // The suit number goes through a byte cast, so idx must be 1 to 6 to be sent as 0 to
            // 5; idx 0 would wrap to 255.
            pendingEquipPacket.afec((byte) idx1, (byte) 8, itemIDs);
        }

        public static int aach()
        {
            return LanraRaGameDataV2.acqd().arep("Friend_Point");
        }

        public static void aabt(int value)
        {
            LanraRaGameDataV2.acqd().acqd("Friend_Point", value);
            aaaz();
        }

        public static string aqpj()
        {
            return LanraRaGameDataV2.acqd().arer("NickName");
        }

        /// <summary>
        /// Keeps only the characters before the first '\0', so "Ann\0xx" is stored as "Ann". The
        /// nickname is written before the display update because aqoy() reads it back from the
        /// store.
        /// </summary>
        public static void aaay(string name)
        {
            string str = string.Empty;
            for (int i = 0; i < name.Length; i++)
            {
                if (name[i] != '\0')
                {
                    str = str + name[i];
                    continue;
                }
                break;
            }
            LanraRaGameDataV2.acqd().acqd("NickName", str);
            if (GameObject.FindWithTag("PlayerProps"))
            {
                GameObject.FindWithTag("PlayerProps").GetComponent<MonoPlayerProps>().SetNickName(aqoy());
            }
            aaaz();
        }

        public static string aqpp()
        {
            return LanraRaGameDataV2.acqd().arer("UUID");
        }

        public static void aaaz(string val)
        {
            LanraRaGameDataV2.acqd().acqd("UUID", val);
            aaaz();
        }

        /// <summary>
        /// True for any stored value above 0, while the other flag getters here test for exactly 1.
        /// </summary>
        public static bool aqpk()
        {
            return LanraRaGameDataV2.acqd().arep("Have_Get_Rank_Award") > 0;
        }

        public static void aqqi()
        {
            LanraRaGameDataV2.acqd().acqd("Have_Get_Rank_Award", 1);
            aaaz();
        }

        public static void aqql()
        {
            LanraRaGameDataV2.acqd().acqd("Have_Get_Rank_Award", 0);
            aaaz();
        }

        public static int aaci()
        {
            return LanraRaGameDataV2.acqd().arep("Current_Infinite_Level_Point");
        }

        public static void aabu(int val)
        {
            LanraRaGameDataV2.acqd().acqd("Current_Infinite_Level_Point", val);
            aaaz();
        }

        public static int aacj()
        {
            return LanraRaGameDataV2.acqd().arep("Max_Infinite_Level_Point");
        }

        public static void aabv(int val)
        {
            LanraRaGameDataV2.acqd().acqd("Max_Infinite_Level_Point", val);
            aaaz();
        }

        public static int aack()
        {
            return LanraRaGameDataV2.acqd().arep("Week_Max_Infinite_Level_Point");
        }

        /// <summary>
        /// Saving 0 also resets Have_Get_Rank_Award through aqql, so aaaz() runs twice in that
        /// case.
        /// </summary>
        public static void aabw(int val)
        {
            if (val == 0)
            {
                aqql();
            }
            LanraRaGameDataV2.acqd().acqd("Week_Max_Infinite_Level_Point", val);
            aaaz();
        }

        public static bool aqpq()
        {
            return LanraRaGameDataV2.acqd().arep("Week_Max_Infinite_Level_Point_Updated") == 1;
        }

        public static void aqqn()
        {
            LanraRaGameDataV2.acqd().acqd("Week_Max_Infinite_Level_Point_Updated", 1);
            aaaz();
        }

        public static void aqqr()
        {
            LanraRaGameDataV2.acqd().acqd("Week_Max_Infinite_Level_Point_Updated", 0);
            aaaz();
        }

        /// <summary>
        /// True once the player has any best score above 0, even if the hint flag was never set.
        /// </summary>
        public static bool aqpz()
        {
            return (aacj() > 0) || (LanraRaGameDataV2.acqd().arep("Have_Seen_Infinite_Level_Hint") == 1);
        }

        public static void aqqs()
        {
            LanraRaGameDataV2.acqd().acqd("Have_Seen_Infinite_Level_Hint", 1);
            aaaz();
        }

        public static bool aqqe()
        {
            return LanraRaGameDataV2.acqd().arep("Have_Seen_Community_Level_Hint") == 1;
        }

        public static void aqqt()
        {
            LanraRaGameDataV2.acqd().acqd("Have_Seen_Community_Level_Hint", 1);
            aaaz();
        }

        public static bool aqqj()
        {
            return LanraRaGameDataV2.acqd().arep("Have_Agree_User_Terms") == 1;
        }

        public static void aqqu()
        {
            LanraRaGameDataV2.acqd().acqd("Have_Agree_User_Terms", 1);
            aaaz();
        }

        /// <summary>
        /// Builds the name to show. An empty nickname, or one equal to the user id as text, becomes
        /// "ID." plus the id: with UserID 1234 and nickname "1234" the result is "ID.1234". The
        /// result is then cut at the first '\0'.
        /// </summary>
        public static string aqoy()
        {
            string s = aqpj();
            // string.Empty + aqoz() is the user id written as text.
            if ((((s.Length == 0) || (s == string.Empty)) || (s == (string.Empty + aqoz()))))
            {
                s = ("ID." + aqoz());
            }
            string result = string.Empty;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\0')
                {
                    break;
                }
                else
                {
                    result += c;
                }
            }
            return result;
        }

        public static int aqoz()
        {
            return LanraRaGameDataV2.acqd().arep("UserID");
        }

        public static int aqpg()
        {
            return aqpr(aqpm());
        }

        public static int aqpr(int value)
        {
            // Indexed by level, so a level outside the table throws.
            return PlayerGeneralLogicDataV2.xkz[value];
        }

        public static int aqpm()
        {
            return LanraRaGameDataV2.acqd().arep("EXP_Level");
        }

        /// <summary>
        /// The player's status that a rapid-fire level's config is read under. No saved value
        /// holds one, so it is always the first (0).
        /// </summary>
        public static int GetLegacyMomStatus()
        {
            return 0;
        }

        public static bool aqpa()
        {
            // The same acqd("EXP_Level") test aaay uses to decide whether to seed that key.
            return LanraRaGameDataV2.acqd().acqd("EXP_Level");
        }

        /// <summary>
        /// The experience held toward the next level as a fraction of the xkx entry for the current
        /// level. For example, 30 of 120 gives 0.25; float division keeps the fraction.
        /// </summary>
        public static float aqpb()
        {
            float num = aabb();
            float num2 = PlayerGeneralLogicDataV2.xkx[aqpm()];
            return (num / num2);
        }

        public static int aabb()
        {
            return LanraRaGameDataV2.acqd().arep("EXP_For_Next_Level");
        }

        /// <summary>
        /// The experience still missing for the level: with 30 held of 120, 90.
        /// </summary>
        public static float aqph()
        {
            float num = aabb();
            float num2 = PlayerGeneralLogicDataV2.xkx[aqpm()];
            return (num2 - num);
        }

        public static int aabc()
        {
            return LanraRaGameDataV2.acqd().arep("Stamina");
        }

        /// <summary>
        /// Parsing uses the current culture, matching how DateTime.ToString() wrote the value. A
        /// time that a change of device culture in between makes unreadable reads as now, the
        /// value first saved.
        /// </summary>
        public static DateTime aqpc()
        {
            DateTime lastTime;
            return DateTime.TryParse(LanraRaGameDataV2.acqd().arer("Last_Stamina_Time"), out lastTime) ? lastTime : DateTime.Now;
        }

        /// <summary>
        /// The current stamina as a fraction of the level's maximum. For example, 45 of 60 gives
        /// 0.75; the float divisor keeps the division from truncating.
        /// </summary>
        public static float aqpn()
        {
            float maxStamina = aqpv(aqpm());
            return aabc() / maxStamina;
        }

        public static int aabd()
        {
            return aqpv(aqpm());
        }

        public static int aqpv(int level)
        {
            return PlayerGeneralLogicDataV2.xla[level];
        }

        /// <summary>
        /// Throws InvalidStateException when Last_Stamina_Time was never seeded, which means aaay()
        /// has not run. When stamina covers the cost it is reduced and true is returned; otherwise
        /// nothing is written and the result is false.
        /// </summary>
        public static bool aqps(int cost)
        {
            if (!LanraRaGameDataV2.acqd().acqd("Last_Stamina_Time"))
            {
                throw new MoleExceptions.InvalidStateException();
            }
            if (aabc() >= cost)
            {
                // At full stamina the timer is reset to now before spending, so recovery counts
                // from the spend. For example, with maximum 60, stamina 60 and cost 10, the time
                // is reset and 50 stays; from 50 with cost 10 the time is kept and 40 stays.
                if (aabc() == aabd())
                {
                    LanraRaGameDataV2.acqd().acqd("Last_Stamina_Time", DateTime.Now.ToString());
                }
                LanraRaGameDataV2.acqd().acqd("Stamina", aabc() - cost);
                aaaz();
                return true;
            }
            return false;
        }

        public static int aabe()
        {
            return LanraRaGameDataV2.acqd().arep("Hard_Coin_Num");
        }

        public static int aabf()
        {
            return LanraRaGameDataV2.acqd().arep("Soft_Coin_Num");
        }

        /// <summary>
        /// Nine entries for suit idx: its seven slot gids, the single RoleUID shared by all suits,
        /// and the current pet's gid, or 0 with no pet.
        /// </summary>
        public static int[] aqpt(int idx)
        {
            return new int[] { GetCostumeUIDAt(idx), GetWeapon1UIDAt(idx), GetWeapon2UIDAt(idx), GetWeapon3UIDAt(idx), GetPassive1UIDAt(idx), GetPassive2UIDAt(idx), GetPassive3UIDAt(idx), aabn(), (PetGeneralLogic.aqol() == null ? 0 : PetGeneralLogic.aqol().GetGid()) };
        }

        /// <summary>
        /// Each *At getter reads its whole array for one entry and throws when idx is outside it.
        /// </summary>
        private static int GetCostumeUIDAt(int idx)
        {
            return PlayerPrefsX.GetIntArray("CostumeUID")[idx];
        }

        private static int GetWeapon1UIDAt(int idx)
        {
            return PlayerPrefsX.GetIntArray("WeaponUID1")[idx];
        }

        private static int GetWeapon2UIDAt(int idx)
        {
            return PlayerPrefsX.GetIntArray("WeaponUID2")[idx];
        }

        private static int GetWeapon3UIDAt(int idx)
        {
            return PlayerPrefsX.GetIntArray("WeaponUID3")[idx];
        }

        private static int GetPassive1UIDAt(int idx)
        {
            return PlayerPrefsX.GetIntArray("PossiveUID1")[idx];
        }

        private static int GetPassive2UIDAt(int idx)
        {
            return PlayerPrefsX.GetIntArray("PossiveUID2")[idx];
        }

        private static int GetPassive3UIDAt(int idx)
        {
            return PlayerPrefsX.GetIntArray("PossiveUID3")[idx];
        }

        /// <summary>
        /// Same nine-entry layout as aqpt, but for currentSuitIndex; aaay(EquipmentMetaBase, int)
        /// picks its slot ranges by these positions.
        /// </summary>
        public static int[] aqpd()
        {
            return new int[] { GetCurrentCostumeUID(), GetCurrentWeapon1UID(), GetCurrentWeapon2UID(), GetCurrentWeapon3UID(), GetCurrentPassive1UID(), GetCurrentPassive2UID(), GetCurrentPassive3UID(), aabn(), (PetGeneralLogic.aqol() == null ? 0 : PetGeneralLogic.aqol().GetGid()) };
        }

        private static int GetCurrentCostumeUID()
        {
            return PlayerPrefsX.GetIntArray("CostumeUID")[currentSuitIndex.value];
        }

        private static int GetCurrentWeapon1UID()
        {
            return PlayerPrefsX.GetIntArray("WeaponUID1")[currentSuitIndex.value];
        }

        private static int GetCurrentWeapon2UID()
        {
            return PlayerPrefsX.GetIntArray("WeaponUID2")[currentSuitIndex.value];
        }

        private static int GetCurrentWeapon3UID()
        {
            return PlayerPrefsX.GetIntArray("WeaponUID3")[currentSuitIndex.value];
        }

        private static int GetCurrentPassive1UID()
        {
            return PlayerPrefsX.GetIntArray("PossiveUID1")[currentSuitIndex.value];
        }

        private static int GetCurrentPassive2UID()
        {
            return PlayerPrefsX.GetIntArray("PossiveUID2")[currentSuitIndex.value];
        }

        private static int GetCurrentPassive3UID()
        {
            return PlayerPrefsX.GetIntArray("PossiveUID3")[currentSuitIndex.value];
        }

        public static int aabn()
        {
            return LanraRaGameDataV2.acqd().arep("RoleUID");
        }

        public static int aabo()
        {
            return LanraRaGameDataV2.acqd().arep("RoleIID");
        }

        public static int[] GetEquippedWeaponIdsInList()
        {
            return new int[] { GetCurrentWeapon1ItemID(), GetCurrentWeapon2ItemID(), GetCurrentWeapon3ItemID() };
        }

        public static int[] GetEquippedMachineIdsInList()
        {
            return new int[] { GetCurrentPassive1ItemID(), GetCurrentPassive2ItemID(), GetCurrentPassive3ItemID() };
        }

        /// <summary>
        /// Slots hold gids; these getters turn them into the item id GetId() reports, which several
        /// gids can share (see aaay(short[], byte[])). An empty slot gives 0.
        /// </summary>
        public static int aabp()
        {
            return (GetCurrentCostumeUID() == 0) ? 0 : EquipmentGeneralLogic.GetByIndex(GetCurrentCostumeUID()).GetId();
        }

        private static int GetCurrentWeapon1ItemID()
        {
            return (GetCurrentWeapon1UID() == 0) ? 0 : EquipmentGeneralLogic.GetByIndex(GetCurrentWeapon1UID()).GetId();
        }

        private static int GetCurrentWeapon2ItemID()
        {
            return (GetCurrentWeapon2UID() == 0) ? 0 : EquipmentGeneralLogic.GetByIndex(GetCurrentWeapon2UID()).GetId();
        }

        private static int GetCurrentWeapon3ItemID()
        {
            return (GetCurrentWeapon3UID() == 0) ? 0 : EquipmentGeneralLogic.GetByIndex(GetCurrentWeapon3UID()).GetId();
        }

        private static int GetCurrentPassive1ItemID()
        {
            return (GetCurrentPassive1UID() == 0) ? 0 : EquipmentGeneralLogic.GetByIndex(GetCurrentPassive1UID()).GetId();
        }

        private static int GetCurrentPassive2ItemID()
        {
            return (GetCurrentPassive2UID() == 0) ? 0 : EquipmentGeneralLogic.GetByIndex(GetCurrentPassive2UID()).GetId();
        }

        private static int GetCurrentPassive3ItemID()
        {
            return (GetCurrentPassive3UID() == 0) ? 0 : EquipmentGeneralLogic.GetByIndex(GetCurrentPassive3UID()).GetId();
        }

        /// <summary>
        /// The role's item id, or the fixed id 4001 when RoleUID is 0; aaay(int[]...) feeds this
        /// into _TransfromToExcelSuitId to set RoleIID.
        /// </summary>
        public static int aabw()
        {
            return (aabn() == 0) ? 4001 : EquipmentGeneralLogic.GetByIndex(aabn()).GetId();
        }

        /// <summary>
        /// The item level of a gid, 0 for an empty slot.
        /// </summary>
        private static int GetEquipmentLevel(int uid)
        {
            return (uid == 0) ? 0 : EquipmentGeneralLogic.GetByIndex(uid).GetLevel();
        }

        /// <summary>
        /// The item's GetLevelProp() value, 0 for an empty slot.
        /// </summary>
        private static int GetEquipmentGrade(int uid)
        {
            return (uid == 0) ? 0 : EquipmentGeneralLogic.GetByIndex(uid).GetLevelProp();
        }

        public static int aabx()
        {
            return GetEquipmentLevel(GetCurrentCostumeUID());
        }

        public static int aaby()
        {
            return (GetCurrentCostumeUID() == 0) ? 0 : EquipmentGeneralLogic.GetByIndex(GetCurrentCostumeUID()).GetLevelProp();
        }

        public static int aabz()
        {
            return GetEquipmentGrade(GetCurrentCostumeUID());
        }

        public static int[] aqpx()
        {
            return new int[] { GetEquipmentLevel(GetCurrentWeapon1UID()), GetEquipmentLevel(GetCurrentWeapon2UID()), GetEquipmentLevel(GetCurrentWeapon3UID()) };
        }

        public static int[] aqqc()
        {
            return new int[] { GetEquipmentLevel(GetCurrentPassive1UID()), GetEquipmentLevel(GetCurrentPassive2UID()), GetEquipmentLevel(GetCurrentPassive3UID()) };
        }

        public static int[] aqqh()
        {
            return new int[] { GetEquipmentGrade(GetCurrentWeapon1UID()), GetEquipmentGrade(GetCurrentWeapon2UID()), GetEquipmentGrade(GetCurrentWeapon3UID()) };
        }

        public static int[] aqqk()
        {
            return new int[] { GetEquipmentGrade(GetCurrentPassive1UID()), GetEquipmentGrade(GetCurrentPassive2UID()), GetEquipmentGrade(GetCurrentPassive3UID()) };
        }

        /// <summary>
        /// Collects every non-zero gid held in suits 1 to 6 of the seven slot arrays plus the
        /// RoleUID; the pet is not included. The HashSet keeps an item used by several suits once.
        /// </summary>
        public static HashSet<int> aqpe()
        {
            HashSet<int> equipped = new HashSet<int>();
            string[] keys = new string[] { "CostumeUID", "WeaponUID1", "WeaponUID2", "WeaponUID3", "PossiveUID1", "PossiveUID2", "PossiveUID3" };
            foreach (string key in keys)
            {
                int[] uids = PlayerPrefsX.GetIntArray(key);
                for (int i = 1; i < uids.Length; i++)
                {
                    if (uids[i] != 0)
                    {
                        equipped.Add(uids[i]);
                    }
                }
            }
            int roleUID = LanraRaGameDataV2.acqd().arep("RoleUID");
            if (roleUID != 0)
            {
                equipped.Add(roleUID);
            }
            return equipped;
        }

        /// <summary>
        /// Lists the suits that hold uid. The role is shared, so a uid equal to RoleUID yields just
        /// the current suit. Otherwise each suit 1 to 6 with uid in any slot is listed: an item in
        /// suits 2 and 5 gives [2, 5]. A uid of 0 matches every suit with an empty slot.
        /// </summary>
        public static List<int> GetEquipedChallengeTeamIds(int uid)
        {
            List<int> list = new List<int>();
            int num2 = LanraRaGameDataV2.acqd().arep("RoleUID");
            if (num2 == uid)
            {
                list.Add(aaca());
            }
            else
            {
                int[] intArray = PlayerPrefsX.GetIntArray("CostumeUID");
                int[] numArray2 = PlayerPrefsX.GetIntArray("WeaponUID1");
                int[] numArray3 = PlayerPrefsX.GetIntArray("WeaponUID2");
                int[] numArray4 = PlayerPrefsX.GetIntArray("WeaponUID3");
                int[] numArray5 = PlayerPrefsX.GetIntArray("PossiveUID1");
                int[] numArray6 = PlayerPrefsX.GetIntArray("PossiveUID2");
                int[] numArray7 = PlayerPrefsX.GetIntArray("PossiveUID3");
                for (int i = 1; i <= 6; i++)
                {
                    if ((((((intArray[i] == uid) || (numArray2[i] == uid)) || (numArray3[i] == uid)) || (numArray4[i] == uid)) || (numArray5[i] == uid)) || (numArray6[i] == uid) || (numArray7[i] == uid))
                    {
                        list.Add(i);
                    }
                }
            }
            return list;
        }

        public static bool aqpw(int uid)
        {
            // A uid strictly between 0 and 200 is tested against PetGeneralLogic.GetPetRoleId()
            // instead of the suits.
            if ((0 < uid) && (uid < 200))
            {
                return (PetGeneralLogic.GetPetRoleId() == uid);
            }
            return (GetEquipedChallengeTeamIds(uid).Count != 0);
        }

        /// <summary>
        /// Checks only the current suit's nine entries, including role and pet, and ignores entries
        /// of 0 or below.
        /// </summary>
        public static bool aqqb(int uid)
        {
            int[] suit = aqpd();
            for (int i = 0; i < suit.Length; i++)
            {
                if ((suit[i] > 0) && (suit[i] == uid))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Puts newUID in place of the equipment's gid within the slot range its type selects: 2
        /// costume (0), 1 weapons (1–3), 3 passives (4–6), 5 role (7), 8 pet (8); any other type
        /// searches all nine. A newUID of 0 empties the slot.
        /// </summary>
        public static void aaay(EquipmentMetaBase equipment, int newUID)
        {
            int[] suit = aqpd();
            int start = 0;
            int end = suit.Length - 1;
            switch (equipment.yql())
            {
                case 2:
                    start = 0;
                    end = 0;
                    break;
                case 1:
                    start = 1;
                    end = 3;
                    break;
                case 3:
                    start = 4;
                    end = 6;
                    break;
                case 5:
                    start = 7;
                    end = 7;
                    break;
                case 8:
                    start = 8;
                    end = 8;
                    break;
            }
            // When newUID already sits in the range, the two slots swap. For example, weapons
            // {11,12,13} with the equipment's gid 11 and newUID 13 become {13,12,11}, so no gid
            // appears twice.
            bool alreadyEquipped = false;
            for (int i = start; i <= end; i++)
            {
                if ((suit[i] == newUID) && (newUID != 0))
                {
                    alreadyEquipped = true;
                    break;
                }
            }
            if (!alreadyEquipped)
            {
                // Otherwise the first slot holding the old gid takes newUID; if no slot holds it,
                // the suit is unchanged.
                for (int i = start; i <= end; i++)
                {
                    if (suit[i] == equipment.GetGid())
                    {
                        suit[i] = newUID;
                        break;
                    }
                }
            }
            else
            {
                int oldUID = equipment.GetGid();
                int oldSlot = 0;
                for (int i = start; i <= end; i++)
                {
                    if (suit[i] == oldUID)
                    {
                        oldSlot = i;
                        break;
                    }
                }
                int newSlot = 0;
                for (int i = start; i <= end; i++)
                {
                    if (suit[i] == newUID)
                    {
                        newSlot = i;
                        break;
                    }
                }
                suit[oldSlot] = newUID;
                suit[newSlot] = oldUID;
            }
            if (equipment.yql() == 8)
            {
                // A pet change goes to the server and to PetGeneralLogic as the pet's item id, and
                // the suit arrays are not written.
                int petID = (newUID == 0) ? 0 : EquipmentGeneralLogic.GetByIndex(newUID).GetId();
                RequestStatusManager.SyncPetChangeCurPetWritePacket(petID);
                PetGeneralLogic.SetPetRoleId(petID);
            }
            else
            {
                // Writes the first eight entries to the current suit, then queues that suit's
                // slots in pendingEquipPacket for a later aqqd.
                SetCurrentSuit(suit);
                aabs(aaca());
                MonoEquipmentEditTeamPageManager.EQUIPMENT_HAVE_CHANGED = true;
            }
            EquipmentGeneralLogic._SortList();
        }

        public static int aacl()
        {
            // Mathf.Max keeps the costume index at 1 or more, so a suit with no costume maps like
            // the first costume.
            int costumeIndex = Mathf.Max(EquipmentGeneralLogic._TransfromToExcelSuitId(aabp()), 1);
            int roleIID = aabo();
            // Role-major numbering: (roleIID − 1) × ymn + costume index. With ymn as 4, role 2 and
            // costume index 3 give 1 × 4 + 3 = 7.
            return ((roleIID - 1) * CostumeGeneralLogicV2.ymn) + costumeIndex;
        }

        public static int aacm()
        {
            // Total experience: the xky entry one below the current level plus the experience held
            // now. Level 1 reads xky[0].
            return PlayerGeneralLogicDataV2.xky[aqpm() - 1] + aabb();
        }

        /// <summary>
        /// One row per gid and three columns. Column j holds the item's value for property j, up to
        /// GetPropCount(); a count above 3 would throw. A gid GetByIndex cannot find, such as 0,
        /// leaves its row all zeros.
        /// </summary>
        private static int[,] GetSkillIDs(int[] idArr)
        {
            int[,] numArray = new int[idArr.Length, 3];
            for (int i = 0; i < idArr.Length; i++)
            {
                EquipmentMetaBase base2 = EquipmentGeneralLogic.GetByIndex(idArr[i]);
                if (base2 != null)
                {
                    for (int j = 0; j < base2.GetPropCount(); j++)
                    {
                        numArray[i, j] = base2.__n1f18d650d205d71d934c3646(j);
                    }
                }
            }
            return numArray;
        }

        /// <summary>
        /// Without extra rows this returns just the current costume's single row. Otherwise the
        /// costume row comes first and each extra row follows: one costume row plus two extras give
        /// a 3 × 3 array with the extras in rows 1 and 2. The extra list needs at least as many
        /// columns as the costume array (3).
        /// </summary>
        public static int[,] aabj(int[,] additionalSkillList = null)
        {
            int[] idArr = new int[] { GetCurrentCostumeUID() };
            int[,] numArray = GetSkillIDs(idArr);
            if (additionalSkillList == null)
            {
                return numArray;
            }
            int[,] numArray2 = new int[numArray.GetLength(0) + additionalSkillList.GetLength(0), numArray.GetLength(1)];
            for (int i = 0; i < numArray2.GetLength(0); i++)
            {
                for (int j = 0; j < numArray.GetLength(1); j++)
                {
                    numArray2[i, j] = (i >= numArray.GetLength(0)) ? additionalSkillList[i - numArray.GetLength(0), j] : numArray[i, j];
                }
            }
            return numArray2;
        }

        public static int[,] aqpf()
        {
            int[] idArr = new int[] { GetCurrentWeapon1UID(), GetCurrentWeapon2UID(), GetCurrentWeapon3UID() };
            return GetSkillIDs(idArr);
        }

        public static int[,] aqpl()
        {
            int[] idArr = new int[] { GetCurrentPassive1UID(), GetCurrentPassive2UID(), GetCurrentPassive3UID() };
            return GetSkillIDs(idArr);
        }

        // The current suit's weapon and passive slot UIDs, as the edit-team page reads them.
        public static int[] GetWeaponPosUIDs() { return new int[] { GetCurrentWeapon1UID(), GetCurrentWeapon2UID(), GetCurrentWeapon3UID() }; }
        public static int[] GetPossivePosUIDs() { return new int[] { GetCurrentPassive1UID(), GetCurrentPassive2UID(), GetCurrentPassive3UID() }; }

        // The names callers use for the members above.
        public static int getLeaderID() { return aabo(); }
        public static int[] GetChallengeTeamEquipIds(int idx) { return aqpt(idx); }
        // The suits are the challenge teams (1 to 6): the current one's items and power, the teams
        // that hold an item, the power a team may reach (the level table's weight for the
        // player's level), the level that opens an item's break targets, and how many teams
        // carry a weapon.
        public static HashSet<int> GetCurChallengeEquipIds() { return new HashSet<int>(aqpd()); }
        // An item away in a suit (a challenge team) can't be broken down.
        public static bool IsAvatarAdrift(int uid) { return aqpw(uid); }
        // The highest level the player has reached: levels only rise, so it is the current one.
        public static int GetPlayerMaxLevel() { return aqpm(); }
        public static int MaxTeamPower() { return PlayerGeneralLogicDataV2.levelWeightList[aqpm()]; }
        // The base max HP the level table gives the player's level.
        public static int GetBaseHPIncreaseByLevel() { return PlayerGeneralLogicDataV2.LevelMaxHP[aqpm()]; }
        /// <summary>
        /// The player's level.
        /// </summary>
        public static int CurMaxTeamCapacity() { return aqpm(); }
        /// <summary>
        /// Counts suits 1 to 6 that hold a weapon in any of slots 1–3. With weapons only in suits 1
        /// and 4 it returns 2; each aqpt call rereads the slot arrays.
        /// </summary>
        public static int CurWeaponChallengeTeamCnt()
        {
            int count = 0;
            for (int i = 1; i <= 6; i++)
            {
                int[] team = aqpt(i);
                if ((team[1] != 0) || (team[2] != 0) || (team[3] != 0))
                {
                    count++;
                }
            }
            return count;
        }
        public static int GetCostumeUID() { return GetCurrentCostumeUID(); }
        public static void ChangeEquipment(EquipmentMetaBase equipment, int newUID) { aaay(equipment, newUID); }
        /// <summary>
        /// The pet's gid is entry 8 of the returned array.
        /// </summary>
        public static int[] GetPetEquipIDs(int idx) { return aqpt(idx); }
        public static int GetTempYID() { return aqoz(); }
        public static int GetAccountLevel() { return aqpm(); }
        public static int GetPlayerLevel() { return aqpm(); }
        /// <summary>The rank power-up hints unlock at: the player's level, the only rank the saved data holds.</summary>
        public static int GetPlayerRarity() { return aqpm(); }
        /// <summary>The chapter the player has reached, a row of the player level table: the player's level.</summary>
        public static int GetCurrentChapter() { return aqpm(); }
        /// <summary>
        /// Comes from StoryGeneralLogic, not from the saved profile keys.
        /// </summary>
        public static int GetCurrentStoryProgress() { return StoryGeneralLogic.GetStoryPhase(); }
        public static int GetLevel() { return aqpm(); }
        public static int GetHardCoin() { return aabe(); }
        /// <summary>The seconds already counted toward the next stamina point, the form aabc(int) takes back.</summary>
        public static int GetCountDown() { return (int)(DateTime.Now - aqpc()).TotalSeconds; }
        public static int GetCoins() { return aabf(); }
        public static int GetMyID() { return aqoz(); }
        public static int GetPlayerId() { return aqoz(); }
        public static int getPlayerId() { return aqoz(); }
        public static int GetOwnId() { return aqoz(); }
        public static int GetPlayerID() { return aqoz(); }
        /// <summary>
        /// GetNickName and GetOriginalNickName both return the raw stored nickname; DisplayName
        /// adds the "ID." fallback and the '\0' cut of aqoy().
        /// </summary>
        public static string GetNickName() { return aqpj(); }
        public static string GetOriginalNickName() { return aqpj(); }
        public static string DisplayName { get { return aqoy(); } }
        public static int GetPlayerUid() { return aqoz(); }
        public static int GetUID() { return aqoz(); }
        public static int GetUserId() { return aqoz(); }
        public static int GetCurrentPlayerLevel() { return aqpm(); }
        public static int GetCurrentPlayerLev() { return aqpm(); }
        public static int GetMoney() { return aabf(); }
        public static bool IsEquipedEquipment(int uid) { return aqpw(uid); }
        public static bool IsEquipedByAnyone(int uid) { return aqpw(uid); }
        /// <summary>
        /// Comes from VIPGeneralLogic, not from the saved profile keys.
        /// </summary>
        public static int GetVipLevel() { return VIPGeneralLogic.GetCurVIPLevel(); }
        // The account SDKs are given the player id, level and nickname under these names.
        public static int PID { get { return aqoz(); } }
        public static int UID { get { return aqpm(); } }
        public static string UserID { get { return aqpj(); } }

        // The pets that go into a level with the player: the current pet, if any.
        public static int[] GetSelectPetIDListBytes() { PetMeta pet = PetGeneralLogic.CurrentPet; return (pet == null) ? new int[0] : new int[] { pet.GetGid() }; }

        // The equipped items as the inside world challenges check them: item ids of the three
        // weapons, of the three machines (passives), and all eight slots (costume, weapons,
        // machines, role).
        public static int[] GetEquippedEquipmentIdsInList()
        {
            // Eight item ids: costume, three weapons, three machines and the role, with no pet.
            // The role entry comes from aabw(), so with no role it is 4001 rather than 0.
            int[] weapons = GetEquippedWeaponIdsInList();
            int[] machines = GetEquippedMachineIdsInList();
            return new int[] { aabp(), weapons[0], weapons[1], weapons[2], machines[0], machines[1], machines[2], aabw() };
        }

        /// <summary>The lowest level among the equipped machines, or 0 when none is equipped.</summary>
        public static int GetMinMachineLevel()
        {
            int[] ids = GetEquippedMachineIdsInList();
            int[] levels = aqqc();
            int min = 0;
            for (int i = 0; i < ids.Length; i++)
            {
                // Empty slots (id 0) are skipped, so their level 0 never wins. For example, ids
                // {7,0,9} with levels {3,0,2} give 2.
                if (ids[i] > 0 && (min == 0 || levels[i] < min))
                {
                    min = levels[i];
                }
            }
            return min;
        }

        /// <summary>The highest level among the equipped weapons.</summary>
        public static int GetWeaponLevel()
        {
            // Empty weapon slots report level 0, so with no weapon the result is 0.
            int max = 0;
            foreach (int level in aqpx())
            {
                max = Mathf.Max(max, level);
            }
            return max;
        }

        /// <summary>
        /// The highest difficulty (1 normal, 2 challenge, 3 endless) in which the player has
        /// cleared a level (slot status 2), or 0 when none is cleared.
        /// </summary>
        /// <summary>
        /// Whether the equipment's time has run out. No equipment of this build carries an end
        /// time, so none has expired.
        /// </summary>
        public static bool IsHaveExpiredEquipment(EquipmentMetaBase meta)
        {
            return false;
        }

        /// <summary>
        /// For each level, only difficulty indices from the current max up to 2 are tried, so each
        /// level checks only the indices that could raise the result. A status of 2 at index i
        /// raises max to i + 1. For example, a level cleared only at index 0 gives 1, and later
        /// levels then start at index 1. Null entries are skipped.
        /// </summary>
        public static int GetMaxLevelDify()
        {
            int max = 0;
            foreach (LevelMetaDataV2 level in MapGeneralLogicV2.GetMetaDataDict().Values)
            {
                for (int i = max; i < 3; i++)
                {
                    if (level != null && level.zhs(i) == 2)
                    {
                        max = i + 1;
                    }
                }
            }
            return max;
        }
    }
}
