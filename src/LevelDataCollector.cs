/*
 * Accumulates per-level statistics in Safe* wrappers and packs them into one LevelDataCollect
 * record. Damage and healing callbacks add to running totals, and CollectDamage also counts hits
 * per truncated dx value. Update polls the local player's down-fall cooldowns once a randomized
 * countdown has run out. GetDataCollect ranks the hit counts by key and by count, then snapshots
 * every total, and returns nothing outside levels that LevelGeneralLogicV2.IsNormalLevel accepts.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class LevelDataCollector
    {
        /// <summary>
        /// Number of per-player slots: indices 0 to 2 are the only ones CollectEnergyConsumed and
        /// Update write.
        /// </summary>
        private const byte ELEMENT_DAMAGE_COLLECT_CNT = 3;
        /// <summary>
        /// How many entries of avatarHurtLocation GetDataCollect copies into each ranked list.
        /// </summary>
        private const byte AVATAR_COLLECT_CNT = 5;
        /// <summary>
        /// Lower bound of the first sampling delay; the constructor draws the delay from 5 to 10
        /// seconds.
        /// </summary>
        private const float DOWN_FALL_COLLECT_INTERVAL = 5f;

        private SafeFloat DST_HALF;
        private SafeFloat DST_FULL;
        private SafeInt BATTLE_CNT;
        private SafeList<short> ENERGY_CONSUMED;
        private SafeList<short> MAX_BURST_BY_PLAYERS;
        private SafeList<int> AVATAR_HURT_LOC_LIST;
        private SafeList<short> AVATAR_HURT_CNT_LIST;
        private SafeList<int> AVATAR_HEAL_LOC_LIST;
        private SafeList<short> AVATAR_HEAL_CNT_LIST;
        private SafeFloat TOTAL_DMG;
        private SafeFloat TOTAL_HEAL;
        private SafeInt HEAL_CNT;
        private SafeInt MAX_HEAL;
        private SafeInt MAX_AVATAR_SKILL_CD;
        /// <summary>
        /// Hit count per damage dx truncated to int, filled by CollectDamage and ranked by
        /// GetDataCollect.
        /// </summary>
        private Dictionary<int, int> avatarHurtLocation;
        /// <summary>
        /// Seconds left before Update starts sampling cooldowns; Update subtracts each frame's
        /// deltaTime from it.
        /// </summary>
        private float DOWN_FALL_CHECK_DELTA;

        /// <summary>
        /// Orders pairs by key, largest first, because r is compared with l.
        /// </summary>
        private static System.Comparison<KeyValuePair<int, int>> FUNC_SORTER_1 = delegate(KeyValuePair<int, int> l, KeyValuePair<int, int> r) { return r.Key.CompareTo(l.Key); };
        /// <summary>
        /// Orders pairs by value, largest first, so the most-hit keys lead.
        /// </summary>
        private static System.Comparison<KeyValuePair<int, int>> FUNC_SORTER_2 = delegate(KeyValuePair<int, int> l, KeyValuePair<int, int> r) { return r.Value.CompareTo(l.Value); };

        public LevelDataCollector()
        {
            DST_HALF = new SafeFloat(0);
            DST_FULL = new SafeFloat(0);
            BATTLE_CNT = new SafeInt(0);
            ENERGY_CONSUMED = new SafeList<short>(ELEMENT_DAMAGE_COLLECT_CNT);
            MAX_BURST_BY_PLAYERS = new SafeList<short>(ELEMENT_DAMAGE_COLLECT_CNT);
            AVATAR_HURT_LOC_LIST = new SafeList<int>(AVATAR_COLLECT_CNT);
            AVATAR_HURT_CNT_LIST = new SafeList<short>(AVATAR_COLLECT_CNT);
            AVATAR_HEAL_LOC_LIST = new SafeList<int>(AVATAR_COLLECT_CNT);
            AVATAR_HEAL_CNT_LIST = new SafeList<short>(AVATAR_COLLECT_CNT);
            TOTAL_DMG = new SafeFloat(0);
            TOTAL_HEAL = new SafeFloat(0);
            HEAL_CNT = new SafeInt(0);
            MAX_HEAL = new SafeInt(0);
            MAX_AVATAR_SKILL_CD = new SafeInt(0);
            avatarHurtLocation = new Dictionary<int, int>();
            // Random start delay, so the first sample comes between 5 and 10 seconds of Update
            // calls after construction.
            DOWN_FALL_CHECK_DELTA = UnityEngine.Random.Range(DOWN_FALL_COLLECT_INTERVAL, DOWN_FALL_COLLECT_INTERVAL * 2);
        }

        public void Update()
        {
            DOWN_FALL_CHECK_DELTA -= UnityEngine.Time.deltaTime;
            if (DOWN_FALL_CHECK_DELTA <= 0f)
            {
                BasicPlayer player = MonoBasicLevel.levelManager.GetPlayerManager().GetLocalPlayer();
                BasePlayerState[] playerState = player.GetPlayerStates();
                // Keeps the largest cooldown seen across samples, truncated to int.
                MAX_AVATAR_SKILL_CD.value = Mathf.Max(MAX_AVATAR_SKILL_CD.value, (int)player.GetDownFallCD());
                // Reads exactly three player states, so GetPlayerStates must return at least three
                // entries; a null slot keeps its previous maximum.
                for (int i = 0; i < 3; i++)
                {
                    if (playerState[i] != null)
                    {
                        MAX_BURST_BY_PLAYERS[i] = (short)Mathf.Max((int)MAX_BURST_BY_PLAYERS[i], playerState[i].GetDownFallCD());
                    }
                }
            }
        }

        public void CollectEnergyConsumed(int playerCnt)
        {
            // Out-of-range counts are dropped: 3 or -1 change nothing.
            if (0 <= playerCnt && playerCnt < ELEMENT_DAMAGE_COLLECT_CNT)
            {
                ENERGY_CONSUMED[playerCnt]++;
            }
        }

        public void CollectDamage(float dx, float dy, float damage)
        {
            DST_HALF.value += dx;
            DST_FULL.value += dy;
            BATTLE_CNT.value += 1;
            // Keys truncate toward zero, so dx values of 2.7 and 2.2 both count under 2, and -2.7
            // counts under -2.
            if (avatarHurtLocation.ContainsKey((int)dx))
            {
                avatarHurtLocation[(int)dx]++;
            }
            else
            {
                avatarHurtLocation.Add((int)dx, 1);
            }
            this.TOTAL_DMG.value += damage;
        }

        public void CollectHealing(float dx, float dy, float dz)
        {
            this.TOTAL_HEAL.value += dx;
            this.HEAL_CNT.value += 1;
            // MAX_HEAL compares against dx truncated to int, so a heal of 9.8 registers as 9.
            this.MAX_HEAL.value = Mathf.Max(MAX_HEAL.value, (int)dx);
        }

        // The level and its players call the collector under these names.
        public void agyd() { this.Update(); }

        public void agyd(int playerCnt) { this.CollectEnergyConsumed(playerCnt); }

        public void agyd(float dx, float dy, float damage) { this.CollectDamage(dx, dy, damage); }

        public void agye(float dx, float dy, float dz) { this.CollectHealing(dx, dy, dz); }

        /// <summary>
        /// Forwards to CollectDamage, as the other damage-shaped overloads here do.
        /// </summary>
        public void addHit(float dx, float dy, float damage) { this.CollectDamage(dx, dy, damage); }

        public void AddPercentage(float dx, float dy, float damage) { this.CollectDamage(dx, dy, damage); }

        public void UpdateBossHpBar(float dx, float dy, float damage) { this.CollectDamage(dx, dy, damage); }

        public byte NeedToCollect()
        {
            // 1 for a normal level, 0 otherwise.
            return (byte)(!LevelGeneralLogicV2.IsNormalLevel() ? 0 : 1);
        }

        public LevelDataCollect[] GetDataCollect()
        {
            // Outside normal levels nothing is reported, whatever was collected.
            if (!LevelGeneralLogicV2.IsNormalLevel()) return new LevelDataCollect[0];
            if (avatarHurtLocation.Count > 0)
            {
                // Sorting a copy leaves the dictionary intact, so later calls rank all hits again.
                List<KeyValuePair<int, int>> sortedKVs = new List<KeyValuePair<int, int>>(avatarHurtLocation);
                sortedKVs.Sort(FUNC_SORTER_1);
                // At most five entries are written; with fewer keys the remaining slots are not
                // touched.
                for (int i = 0; i < Mathf.Min(sortedKVs.Count, AVATAR_COLLECT_CNT); i++)
                {
                    AVATAR_HURT_LOC_LIST[i] = sortedKVs[i].Key;
                    AVATAR_HURT_CNT_LIST[i] = (short)sortedKVs[i].Value;
                }
                // Example: counts {1:4, 2:7, 3:1} give hurt keys 3,2,1 with counts 1,7,4 from the
                // key order, and heal keys 2,1,3 with counts 7,4,1 from this count order;
                // List.Sort is unstable, so equal counts come in no set order.
                sortedKVs.Sort(FUNC_SORTER_2);
                for (int i = 0; i < Mathf.Min(sortedKVs.Count, AVATAR_COLLECT_CNT); i++)
                {
                    AVATAR_HEAL_LOC_LIST[i] = sortedKVs[i].Key;
                    AVATAR_HEAL_CNT_LIST[i] = (short)sortedKVs[i].Value;
                }
            }
            // Float totals truncate toward zero when packed into the single returned record.
            return new LevelDataCollect[] {
				new LevelDataCollect((int)DST_HALF.value, (int)DST_FULL.value, BATTLE_CNT.value, ENERGY_CONSUMED.ToArray(), MAX_BURST_BY_PLAYERS.ToArray(),
            	                     AVATAR_HURT_LOC_LIST.ToArray(), AVATAR_HURT_CNT_LIST.ToArray(), AVATAR_HEAL_LOC_LIST.ToArray(), AVATAR_HEAL_CNT_LIST.ToArray(),
            	                     (int)TOTAL_DMG.value, (int)TOTAL_HEAL.value, HEAL_CNT.value, MAX_HEAL.value, MAX_AVATAR_SKILL_CD.value)
            };
        }
    }
}
