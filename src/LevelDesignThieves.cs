/*
 * Runs a thieves level as three timed rounds, then a closing wave and a boss effect. The setup
 * override builds a shuffled ten-card deck, sets phaseCount to 1 and calls StartPhase1, where a
 * metronome calls CreateAThief on each tick and a timer calls OnPhase1End. OnPhase1End registers a
 * thief-left-count trigger at 0 that restarts StartPhase1 with a shorter interval, and after round
 * 3 leads to phase 2 instead. Phase 2 spawns water NPCs kept clear of the boss spot for 5.5
 * seconds, and then SpawnBoss places the angel effect on that spot.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class LevelDesignThieves : BaseLevelDesignExt
    {
        public int m_boss_level;
        public int HardLevel;
        public int npcNumAtOnce;
        /// <summary>
        /// Holds ten cards, three of them 1; CreateAThief draws one card per thief, and a non-zero
        /// draw adds a white NPC to that thief's group.
        /// </summary>
        public IntCardStack cardStack;
        /// <summary>
        /// Set by StartPhase1 from phaseCount; phaseTotalTime is always nine intervals plus one
        /// second.
        /// </summary>
        public float phaseInterval;
        public float phaseTotalTime;
        /// <summary>
        /// Round number of phase 1: 1 to 3 while rounds run, 4 once OnPhase1End has handed over to
        /// phase 2.
        /// </summary>
        public int phaseCount;

        /// <summary>
        /// Passed to the base call in the constructor; TOTAL_HEIGHT sets both fixed screen values
        /// and HUGHT_MIN.
        /// </summary>
        private int SYNC_SCROLL_SPEED = -300;
        private int TOTAL_HEIGHT = 1280;

        public LevelDesignThieves(int hardLevel, int bossLevel)
        {
            m_boss_level = bossLevel;
            // The hardLevel argument is not read; the stored value comes from the boss level
            // through GetHardLevel, so bossLevel 1 gives 8 and 5 is clamped to 23.
            HardLevel = GetHardLevel(m_boss_level);

            LEVEL = 11;

            SCENE_UP = SceneData.GetSceneUp(LEVEL);
            SCENE_DOWN = SceneData.GetSceneDown(LEVEL);

            InitLevelDesignData();

            // With TOTAL_HEIGHT 1280 both fixed screen values become 1280 and HUGHT_MIN 1281.
            FIXED_SCREEN_UP_X = FIXED_SCREEN_DOWN_X = TOTAL_HEIGHT;
            HUGHT_MIN = TOTAL_HEIGHT + 1;
            IS_SCROLL_LEVEL = false;

            // Passes the scroll speed constant and the middle of the level's z range, for example
            // 500 for z from 0 to 1000.
            base.__n7cb7c4547cf2653590d7a9ac(SYNC_SCROLL_SPEED, (GetLevelMinZ() + GetLevelMaxZ()) / 2);

            SuperDebug.Log(10,
                "LD_BOSS_A bossLevel = " + m_boss_level + "; hardLevel=" + HardLevel);
        }

        void InitStack()
        {
            // ReOrder below shuffles the deck once per level start, so the three 1s land at
            // different draws each run.
            var intArray = new[] {0, 0, 1, 0, 0, 1, 0, 0, 1, 0};
            cardStack = new IntCardStack(intArray);
            cardStack.ReOrder();
        }

        public override void __nffe679bb831c95b67dc17819()
        {
            base.__nffe679bb831c95b67dc17819();
        }

        public override void __n36a9e7f1c95b82ffb99743e0()
        {
            base.__n36a9e7f1c95b82ffb99743e0();
            InitStack();
            phaseCount = 1;
            
            StartPhase1();
        }

        void StartPhase1()
        {
            SuperDebug.Log(10,"StartPhase1");
            // Round 1 uses 4.5 s (total 41.5 s), round 2 uses 2.5 s (23.5 s), round 3 uses 0.5 s
            // (5.5 s); any other phaseCount keeps the previous values.
            if(phaseCount == 1)
            {
                phaseInterval = 4.5f;
                phaseTotalTime = phaseInterval*9 + 1f;
                
            }else if(phaseCount == 2)
            {
                phaseInterval = 2.5f;
                phaseTotalTime = phaseInterval * 9 + 1f;
            }
            else if (phaseCount == 3)
            {
                phaseInterval = 0.5f;
                phaseTotalTime = phaseInterval * 9 + 1f;
            }


            SuperDebug.Log(10, "StartPhase1 phaseCount = " + phaseCount + "_phaseInterval = " + phaseInterval + "_phaseTotalTime=" + phaseTotalTime);
            MetronomeMinMax(1f,phaseInterval,10,20, OnMetronomeTick);


            // The timer only ends spawning for this round; the next round waits on the
            // thief-left-count trigger set in OnPhase1End.
            AddTriggerAfterTime(phaseTotalTime,OnPhase1End);
        }
        public void OnMetronomeTick()
        {
            SuperDebug.Log(10, "MetronomeCorePhase1");
            CreateAThief();
        }
        public void OnPhase1End()
        {
            SuperDebug.Log(10, "OnPhase1End");
            // Rounds 2 and 3 reuse StartPhase1. After round 3, the thief-left-count trigger leads to phase 2
            // instead.
            phaseCount++;
            if (phaseCount <= 3)
            {

                AddThiefLeftCountTrigger(0,StartPhase1);
                
            }
            else
            {
                AddThiefLeftCountTrigger(0, OnAllPhase1Ended);
            }
            
        }
        public void OnAllPhase1Ended()
        {
            SuperDebug.Log(10,"AllPhase1Ended");
            StartPhase2();
        }

        void StartPhase2()
        {
            SuperDebug.Log(10,"StartPhase2");
            // Each tick calls SpawnPhase2Npc; the 5.5 s timer below ends the phase by calling
            // SpawnBoss.
            var m = MetronomeMinMax(0.5f, 0.25f, 20, 50, SpawnPhase2Npc);

            AddTriggerAfterTime(5.5f,OnPhase2End);
        }


       
        public void SpawnPhase2Npc()
        {
            Vector3 _pos;
            // Draws again while CheckPos reports the position within 150 of the boss spot;
            // FindFreePosition itself already makes up to three draws each pass.
            do
            {
                _pos = GetSpawnPosition();
            } while (CheckPos(_pos));
            
             var counter = ExtCreateNPC(
                 (int)(LevelConstants.NPCType.WATER | LevelConstants.NPCType.RUBBER), (int)_pos.x, (int)_pos.z);
        }

        /// <summary>
        /// True means too close: the ground distance to (GetSpawnRadius, n) is under 150. With
        /// minZ 0 and maxZ 1000, n is 800.
        /// </summary>
        private bool CheckPos(Vector3 pos)
        {
            var lpos = GetLevelMinZ();
            var rpos = GetLevelMaxZ();

            var n =  0.8f * (rpos - lpos) + lpos;

            var radius = GetSpawnRadius();

            var limit = LDUtils.abbh(pos, new Vector3(radius, pos.y, n));
            if (limit < 150)
            {
                return true;
            }
            return false;
        }

        public void OnPhase2End()
        {
            SuperDebug.Log(10,"OnPhase2End");
            SpawnBoss();
        }

        
        void CreateAThief()
        {
            SuperDebug.Log(10,"CreateAThief");
            // The drawn card decides whether the group below gets a sixth entry.
            int index = cardStack.PopIdx();
            
            var  npc_cmd_list = new List<int>();
            npc_cmd_list.Add((int)(LevelConstants.NPCType.GHOST | LevelConstants.NPCType.RUBBER));
            npc_cmd_list.Add((int)(LevelConstants.NPCType.GHOST | LevelConstants.NPCType.RUBBER));
            npc_cmd_list.Add((int)(LevelConstants.NPCType.GHOST | LevelConstants.NPCType.RUBBER));
            npc_cmd_list.Add(0);

            npc_cmd_list.Add((int)(LevelConstants.NPCType.WATER | LevelConstants.NPCType.RUBBER));
            if (index != 0)
            {
                npc_cmd_list.Add((int)LevelConstants.NPCType.DEFAULT_WHITE);
            }
            
            
            // x falls between 200 and 1000 and z in the level's z range, drawn as in
            // FindFreePosition.
            var transform = GetSpawnPosition();
            ExtCreateThiefNPC((int)transform.x, (int)transform.z, npc_cmd_list);
        }

        public void SpawnBoss()
        {
            int minZ = GetLevelMinZ();
            int maxZ = GetLevelMaxZ();
            // Same point CheckPos measures against: x is GetSpawnRadius (640) and z sits 80% of
            // the way up the z range, for example 800 for 0 to 1000.
            int z = (int)(0.8f * (maxZ - minZ) + minZ);
            int effect = SpawnEffectFromLevel((int) LevelConstants.EffectResId.eff_scrolllevel_angel, GetSpawnRadius(), z);
        }

        public int GetSpawnRadius()
        {
            return 640;
        }

        public int GetPhaseValue(int aa)
        {
            // All five entries are 0, so any index from 0 up returns 0; indices of 5 or more read
            // the last entry.
            int[] values = {0, 0, 0, 0, 0};
            if (aa >= values.Length)
            {
                aa = values.Length - 1;
            }
            return values[aa];
        }

        public int GetPhaseInterval(int aa)
        {
            int[] values = {0, 0, 0, 0, 0};
            if (aa >= values.Length)
            {
                aa = values.Length - 1;
            }
            return values[aa];
        }

        public int GetHardLevel(int aa)
        {
            // Index 0 gives 0, 1 gives 8, and 2 or more give 23.
            int[] values = {0, 8, 23};
            if (aa >= values.Length)
            {
                aa = values.Length - 1;
            }
            return values[aa];
        }

        public int GetRandomDelay()
        {
            // The integer overload excludes the upper bound, so the result lies from 200 to 999.
            return Random.Range(200, 1000);
        }

        public bool CanSpawn()
        {
            return true;
        }

        public Vector3 GetSpawnPosition()
        {
            return FindFreePosition();
        }

        /// <summary>
        /// At most three draws, keeping the first one CheckPos finds clear. If all three are too close,
        /// the last draw is returned anyway.
        /// </summary>
        public Vector3 FindFreePosition()
        {
            const int tries = 3;
            const float minX = 200f;
            const float maxX = 1000f;
            float minZ = GetLevelMinZ();
            float maxZ = GetLevelMaxZ();
            var pos = new Vector3();
            for (var i = 0; i < tries; i++)
            {
                pos.x = Random.Range(minX, maxX);
                pos.z = Random.Range(minZ, maxZ);
                if (!CheckPos(pos))
                {
                    break;
                }
            }
            return pos;
        }

        public override int __na37473f76d4814e67eb34285()
        {
            return HardLevel;
        }

        void InitLevelDesignData()
        {
            var data = new LevelDesignGatheredData
            {
                difficultyLevel = 0,
                bossLevel = m_boss_level,
                specialLevel = 23
                
            };
        }

        public override int __nbeead77994cf573341ec17b5()
        {
            // Reads the all-zero phase table by boss level, so this and the next two overrides
            // return 0.
            return GetPhaseValue(m_boss_level);
        }

        public override int __n83891d7fe85c33e52c8b4e58()
        {
            return GetPhaseValue(m_boss_level);
        }

        public override int __n77adfc95029e73b173f60e55()
        {
            return GetPhaseInterval(m_boss_level);
        }
    }
}
