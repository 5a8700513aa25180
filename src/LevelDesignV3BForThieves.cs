/*
 * Runs a thieves level: waves from LDV3Data are spawned one per metronome beat, stepped by
 * waveIndex, with no fires and no level event 9, and thunder strikes are added on top. Each call
 * to the override __nffe679bb831c95b67dc17819 runs UpdateThunder. On tiers 3 and 4 of the hard
 * level, strikes land near the player at an interval that shrinks as waves progress. Once the last
 * wave has spawned, acnd sets finalDestinationCreated, and random strikes then fall across the
 * level after a start delay. The tier comes from GetThunderTier(agbf), and agbf is set from the
 * stage's aqzq in the constructor.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class LevelDesignV3BForThieves : BaseLevelDesignExt
    {
        public LDV3Data acmg;
        private int waveIndex;
        private bool pauseUntilCleared;
        private RegularTimeMetronome metronome;
        private float metronomeDelay = 0.1f;
        private int rightBorderX = 0x500;
        private Vector3 elitePositionNear = new Vector3(400f, 0f, 0f);
        private Vector3 elitePositionFar = new Vector3(900f, 0f, 0f);
        /// <summary>
        /// Set by acnd; random thunder stays off until it is true.
        /// </summary>
        private bool finalDestinationCreated;
        /// <summary>
        /// Counts down by Time.deltaTime; it starts at 0, so on tiers 3 and 4 the first update
        /// already strikes.
        /// </summary>
        private float playerThunderTimer;
        private float randomThunderInterval = 0.032f;
        private float randomThunderStartDelay = 2f;
        /// <summary>
        /// -99999 marks random thunder as not started; UpdateThunder swaps any value below -99998
        /// for the 2-second start delay once.
        /// </summary>
        private float randomThunderTimer = -99999f;
        /// <summary>
        /// Indexed by tier, which is 1..4, so a tier-3 strike near the player deals 240.
        /// </summary>
        private static readonly float[] playerThunderDamage = new float[] { 0f, 85f, 150f, 240f, 250f };
        /// <summary>
        /// Player-strike intervals run from start to end as waves progress: 2 s down to 0.2 s on
        /// tier 3, and 1.5 s down to 0.15 s on tier 4.
        /// </summary>
        private float tier3ThunderIntervalStart = 2f;
        private float tier3ThunderIntervalEnd = 0.2f;
        private float tier4ThunderIntervalStart = 1.5f;
        private float tier4ThunderIntervalEnd = 0.15f;
        private const int LeftBorderX = -300;
        private const float ThunderRadius = 100f;
        private const float ThunderDuration = 120f;
        /// <summary>
        /// Random strikes deal 2500 times the tier; tier 2 gives 5000.
        /// </summary>
        private const float RandomThunderDamagePerTier = 2500f;

        public LevelDesignV3BForThieves(int levelId, int hardLevel, bool pauseOnClear)
        {
            SuperDebug.Log(10, "LevelDesignV3BForThieves levelID=" + levelId + ";hardLevel(param)=" + hardLevel);
            int seed = LevelGeneralLogicV2.znm();
            SuperDebug.Log(10, "LD_V3BForThieves seed = " + seed);
            LDRandom.abav(seed);
            // Uses the one-argument LDV3Data constructor and the three-digit path from
            // GetLevelPath.
            this.acmg = new LDV3Data(this.GetLevelPath(levelId, hardLevel));
            // Only the constructor argument can enable pausing here.
            this.pauseUntilCleared = pauseOnClear;
            this.agbe = this.acmg.arac();
            this.agav = SceneData.GetSceneDown(this.agbe);
            this.agau = SceneData.GetSceneUp(this.agbe);
            this.agbh = this.acmg.arak();
            this.InitGatheredData();
            this.agax = this.agat = this.GetRightBorderX();
            this.agba = this.GetRightBorderX() + 1;
            this.agbb = false;
            base.__n7cb7c4547cf2653590d7a9ac(-300, (this.agbs() + this.agbt()) / 2);
            this.elitePositionNear.z = (this.agbs() + this.agbt()) * 0.5f;
            this.elitePositionFar.z = (this.agbs() + this.agbt()) * 0.5f;
            // Every thunder tier lookup reads agbf.
            this.agbf = this.acmg.aqzq();
            SuperDebug.Log(10, string.Concat(new object[] { "LevelDesignV3BForThieves init: rightBorderX=", this.GetRightBorderX(), "; hardLevel=", this.acmg.aqzq(), "; GetNumWaves=", this.acmg.arag(), "; GetWaveDistance=", this.acmg.aqzr() }));
        }

        public LevelDesignV3BForThieves(int levelId, int hardLevel) : this(levelId, hardLevel, false)
        {
        }

        public int ardt()
        {
            return UnityEngine.Random.Range(200, 0x3e8);
        }

        public int acnf()
        {
            return (int)this.ardu().x;
        }

        public int acng()
        {
            // Returns the near x of 400 unless base.aaza returns true for that spot, and then the
            // far x of 900.
            return (int)(!base.aaza(this.elitePositionNear) ? this.elitePositionNear.x : this.elitePositionFar.x);
        }

        public int ardv()
        {
            // side is -1 or +1.
            int side = (UnityEngine.Random.Range(0, 2) * 2) - 1;
            if (GlobalVars.aut() == 3)
            {
                // When aut() is 3, x is 640 ± 880..999, which lands in -359..-240 or 1520..1639.
                return (640 + (side * UnityEngine.Random.Range(0x370, 0x3e8)));
            }
            // Otherwise x is 640 ± 700..819, which lands in -179..-60 or 1340..1459.
            return (640 + (side * UnityEngine.Random.Range(700, 820)));
        }

        public Vector3 ardu()
        {
            // Up to three tries with x in 200..1100, keeping the first point that base.aaza
            // rejects with false; otherwise the third point is returned.
            int attempts = 3;
            float minX = 200f;
            float maxX = 1100f;
            float minZ = this.agbs();
            float maxZ = this.agbt();
            Vector3 position = Vector3.zero;
            for (int i = 0; i < attempts; i++)
            {
                position.x = UnityEngine.Random.Range(minX, maxX);
                position.z = UnityEngine.Random.Range(minZ, maxZ);
                if (!base.aaza(position))
                {
                    break;
                }
            }
            return position;
        }

        /// <summary>
        /// 10 or less gives 1, 11..15 gives 2, 16..20 gives 3, and everything above 20 gives 4.
        /// </summary>
        private static int GetThunderTier(int hardLevel)
        {
            if (hardLevel <= 10)
            {
                return 1;
            }
            if (hardLevel <= 15)
            {
                return 2;
            }
            if (hardLevel <= 20)
            {
                return 3;
            }
            if (hardLevel <= 0x19)
            {
                return 4;
            }
            return 4;
        }

        private string GetLevelPath(int levelId, int hardLevel)
        {
            return ("Data/Levels/Level" + levelId.ToString("000"));
        }

        private void CreateRandomThunder()
        {
            float x = UnityEngine.Random.Range(MonoBasicLevel.levelManager.aroj(), MonoBasicLevel.levelManager.arol());
            float z = UnityEngine.Random.Range(MonoBasicLevel.levelManager.arof(), MonoBasicLevel.levelManager.aroh());
            // The point is drawn anywhere in the level manager's ranges aroj..arol for x and
            // arof..aroh for z. The literals 100 and 120 equal ThunderRadius and ThunderDuration.
            BossElectThunder thunder = MonoBasicLevel.levelManager.arnr().CreateBossElectThunder((int)x, (int)z, 2500f * GetThunderTier(this.agbf), 100f, 120f);
        }

        private void UpdateRandomThunder()
        {
            this.randomThunderTimer -= Time.deltaTime;
            if (this.randomThunderTimer < 0f)
            {
                this.CreateRandomThunder();
                // With the 0.032 s interval and frames of 1/60 s, the timer runs 0.032, 0.015,
                // -0.002, so a strike lands every second frame.
                this.randomThunderTimer = this.randomThunderInterval;
            }
        }

        private void UpdatePlayerThunder()
        {
            float interval;
            // Progress is waveIndex / arag, capped at 1. On tier 3 with 5 waves, after 2 have
            // spawned, Lerp(2, 0.2, 0.4) gives 1.28 s. Tiers 1 and 2 return before touching the
            // timer.
            if (GetThunderTier(this.agbf) == 3)
            {
                interval = Mathf.Lerp(this.tier3ThunderIntervalStart, this.tier3ThunderIntervalEnd, Mathf.Min((this.waveIndex * 1f) / this.acmg.arag(), 1f));
            }
            else if (GetThunderTier(this.agbf) == 4)
            {
                interval = Mathf.Lerp(this.tier4ThunderIntervalStart, this.tier4ThunderIntervalEnd, Mathf.Min((this.waveIndex * 1f) / this.acmg.arag(), 1f));
            }
            else
            {
                return;
            }
            this.playerThunderTimer -= Time.deltaTime;
            if (this.playerThunderTimer < 0f)
            {
                this.CreateThunderNearPlayer();
                // The new interval applies from the next strike, since it is only read when the
                // timer resets.
                this.playerThunderTimer = interval;
            }
        }

        private void CreateThunderNearPlayer()
        {
            BasicPlayer player = MonoBasicLevel.levelManager.arnk();
            while (true)
            {
                // Draws a random angle and a distance of 10..500 from the player, and redraws
                // until z falls within arof..aroh; x is not limited.
                float angle = 2f * UnityEngine.Random.value * 3.1415927f;
                float distance = 10f + (UnityEngine.Random.value * 490f);
                float x = player.__nbd4fc42a21f1f860a1030e6e().x + (Mathf.Cos(angle) * distance);
                float z = player.__nbd4fc42a21f1f860a1030e6e().z + (Mathf.Sin(angle) * distance);
                if ((z <= MonoBasicLevel.levelManager.aroh()) && (z >= MonoBasicLevel.levelManager.arof()))
                {
                    BossElectThunder thunder = MonoBasicLevel.levelManager.arnr().CreateBossElectThunder((int)x, (int)z, playerThunderDamage[GetThunderTier(this.agbf)], 100f, 120f);
                    return;
                }
            }
        }

        private void UpdateThunder()
        {
            this.UpdatePlayerThunder();
            // Player thunder runs on every update, while random thunder only runs after the final
            // destination exists.
            if (this.finalDestinationCreated)
            {
                if (this.randomThunderTimer < -99998f)
                {
                    this.randomThunderTimer = this.randomThunderStartDelay;
                }
                this.UpdateRandomThunder();
            }
        }

        private void PauseUntilCleared()
        {
            this.metronome.PauseMetronome();
            // The trigger resumes the beats through acnb once the NPC count reaches 0.
            NpcLeftCountTrigger trigger = base.AddNpcLeftCountTrigger(0, new Action(this.acnb));
        }

        public void acnb()
        {
            this.metronome.ResumeMetronome();
        }

        private void SpawnNpc(NpcCreateInfoV3 info, int positionType)
        {
            float minZ = this.agbs();
            float maxZ = this.agbt();
            Vector3 position = new Vector3();
            bool enterFromSide = false;
            // Uses the same three position types as the other design, but the side spawn from ardv
            // sets enterFromSide true. No skill padding or skill setup follows the spawn.
            if (positionType == 10)
            {
                position.z = (minZ + maxZ) * 0.5f;
                position.x = this.acng();
                enterFromSide = false;
            }
            else if (positionType == 2)
            {
                position = this.ardu();
                enterFromSide = false;
            }
            else
            {
                position.z = UnityEngine.Random.Range(minZ, maxZ);
                position.x = this.ardv();
                enterFromSide = true;
            }
            int npcId = (info.acnz != 0) ? base.aaza(info.acnr, info.acnz, (int)position.x, (int)position.z, enterFromSide, info.acnt, info.acnv, info.acnw, info.acnx, info.acny) : base.aaza(info.acnr, (int)position.x, (int)position.z, enterFromSide, info.acnt, info.acnv, info.acnw, info.acnx, info.acny);
            if (info.acoa > 0)
            {
                this.aayg = info.acoa;
                base.aaza(npcId, new OnNpcBorn(this.aazd));
            }
            if (info.acob > 0)
            {
                this.aayh = info.acob;
                base.aaza(npcId, new OnNpcDie(this.aaze));
            }
            if (info.acoc > 0f)
            {
                base.aaza(npcId, info.acoc, info.acod, new OnTriggerNPCHpRatioDrop(this.aaza));
            }
        }

        public void acnd()
        {
            SuperDebug.Log(10, "CreateFinalDestination");
            float minZ = this.agbs();
            float maxZ = this.agbt();
            float dispatchZ = (0.8f * (maxZ - minZ)) + minZ;
            int destinationId = this.agbm(0x10410100, this.acnj(), (int)dispatchZ);
            // This flag starts the random thunder in UpdateThunder.
            this.finalDestinationCreated = true;
        }

        public override void __nffe679bb831c95b67dc17819()
        {
            base.__nffe679bb831c95b67dc17819();
            // Thunder timers advance after the base update has run.
            this.UpdateThunder();
        }

        private void InitGatheredData()
        {
            base.aaxi = new LevelDesignGatheredData();
            base.aaxi.abbq = 0;
            base.aaxi.abbr = this.acmg.aqzq();
            base.aaxi.abbs = 2;
        }

        protected int acnh()
        {
            return 40;
        }

        protected float acni()
        {
            return 2f;
        }

        public int acnj()
        {
            return 640;
        }

        private int GetRightBorderX()
        {
            return this.rightBorderX;
        }

        public override int[] __n43f49fdc2a29a7892a8ecf82()
        {
            List<int> list = this.acmg.arab();
            int[] array = new int[list.Count];
            list.CopyTo(array);
            SuperDebug.Log(10, "GetNPCTypeList:" + LDUtils.abbg(array));
            return array;
        }

        public override int __na37473f76d4814e67eb34285()
        {
            return this.acmg.aqzx();
        }

        public override int __nbeead77994cf573341ec17b5()
        {
            return 0;
        }

        public override int __n83891d7fe85c33e52c8b4e58()
        {
            return 1;
        }

        public override int __n77adfc95029e73b173f60e55()
        {
            return 1;
        }

        public override void __n36a9e7f1c95b82ffb99743e0()
        {
            base.__n36a9e7f1c95b82ffb99743e0();
            this.waveIndex = 0;
            // The arguments are metronomeDelay, acni's 2, the wave count, acnh's 40 and the wave
            // callback.
            this.metronome = base.aaza(this.metronomeDelay, this.acni(), this.acmg.arag(), this.acnh(), new Action(this.acmz));
        }

        public void acmz()
        {
            SuperDebug.Log(10, "MetronomeCore0wave." + this.waveIndex + ": pos=" + base.GetPlayerPosition().x);
            for (int i = 0; i < this.acmg.abyx(this.waveIndex); i++)
            {
                NpcCreateInfoV3 info = this.acmg.araa();
                int positionType = this.acmg.arbl();
                this.SpawnNpc(info, positionType);
            }
            List<NpcCreateInfoV3> elites = this.acmg.arbq(this.waveIndex);
            if ((elites != null) && (elites.Count > 0))
            {
                for (int j = 0; j < elites.Count; j++)
                {
                    // Elites and bosses always use the elite spot, type 10.
                    int elitePositionType = 10;
                    SuperDebug.Log(10, "Create a EliteNPC !!");
                    this.SpawnNpc(elites[j], elitePositionType);
                }
            }
            List<NpcCreateInfoV3> bosses = this.acmg.arby(this.waveIndex);
            if (bosses != null)
            {
                if (bosses.Count > 0)
                {
                    for (int k = 0; k < bosses.Count; k++)
                    {
                        int bossPositionType = 10;
                        SuperDebug.Log(10, "Create a small boss NPC !!!");
                        this.SpawnNpc(bosses[k], bossPositionType);
                    }
                }
            }
            for (int m = 0; m < this.acmg.abyw(this.waveIndex); m++)
            {
                List<int> nheap = this.acmg.aqzu();
                base.ExtCreateStaticObject(this.ardt(), UnityEngine.Random.Range(this.agbs(), this.agbt()), nheap, true);
            }
            for (int n = 0; n < this.acmg.abyv(this.waveIndex); n++)
            {
                NpcCreateInfoV3 thiefInfo = this.acmg.aqzt();
                SuperDebug.Log(10, "Create a thief NPC !");
                int thiefId = base.aaza(0x30000700, this.acnf(), UnityEngine.Random.Range(this.agbs(), this.agbt()), false, null, thiefInfo.acnv, thiefInfo.acnw, thiefInfo.acnx, thiefInfo.acny);
            }
            // A wave flagged by arbp pauses only when pauseUntilCleared is set.
            if (this.acmg.arbp(this.waveIndex) && this.pauseUntilCleared)
            {
                this.PauseUntilCleared();
            }
            if (this.acmg.arcb(this.waveIndex))
            {
                base.__n90b2d5f2ccd3e9e445f92d77();
            }
            if (this.acmg.arcc(this.waveIndex))
            {
                base.__n7c6348f7ea8a4e831aafe688();
            }
            this.waveIndex++;
            // The final destination, and with it random thunder, comes right after the last wave
            // spawns rather than after its NPCs are cleared.
            if (this.acmg.arag() == this.waveIndex)
            {
                this.acnd();
            }
        }

        public override float[] __nf299791cddd3d6664f667084()
        {
            return ((this.acmg.aqzw() != null) ? this.acmg.aqzw() : new float[] { 0f, 1f });
        }
    }
}
