/*
 * Runs a timed world-boss level on top of LevelDesignV3B. The constructor picks an avatar model id
 * from the level number, fills the battle timer and the container-wave countdown, and adds a glow
 * effect for two agbe values. The overridden __nffe679bb831c95b67dc17819 subtracts Time.deltaTime
 * each call and moves _worldProgress from idle to battle once the level manager has started.
 * During battle it spawns four static containers each time the wave countdown runs out, and when
 * the timer ends it spawns any owed escorts, records the wave power data and ends the level. NPC
 * create requests are placed by trigger id and type, some with a fire area, and scores add up into
 * a clamped escort progress.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class LevelDesignWorldBoss : LevelDesignV3B
    {
        public const int BOSS_ESCORT_BOSSID_0 = 1;
        public const int BOSS_ESCORT_BOSSID_1 = 2;
        public const int BOSS_ESCORT_BOSSID_2 = 3;
        public const int BOSS_ESCORT_BOSSID_3 = 4;
        public const int BOSS_ESCORT_BOSSID_4 = 5;
        public const int BOSS_ESCORT_BOSSID_5 = 6;
        /// <summary>
        /// Seconds between container waves; _time2Escort restarts from this value each time it runs
        /// out.
        /// </summary>
        private float _escortValue = 30f;
        public int _avatarModelID;
        public const int BOSS_ESCORT_TYPE_NUM = 4;
        /// <summary>
        /// Stages of _worldProgress; the update switch goes from IDLE to WAIT_ATTACK to BATTLE_END.
        /// </summary>
        protected const int PROGRESS_IDLE = 0;
        protected const int PROGRESS_WAIT_PLAYER_IN = 1;
        protected const int PROGRESS_WAIT_ATTACK = 2;
        protected const int PROGRESS_BATTLE_END = 3;
        private const float EventThreshold_Fox0 = 300f;
        private const float EventThreshold_Fox1 = 500f;
        private const float EventThreshold_Fox2 = 300f;
        private const float EventThreshold_Fox2_1 = 340f;
        private const float CHARACTER_BORN_POS_OFFSET_FOX0_BOTTOM_VIEW = 250f;
        private const float CHARACTER_BORN_POS_OFFSET_FOX1_BOTTOM_VIEW = 250f;
        private const float CHARACTER_BORN_POS_OFFSET_FOX2_BOTTOM_VIEW = 250f;
        private const float CHARACTER_BORN_POS_OFFSET_FOX3_BOTTOM_VIEW = 200f;
        private const float CHARACTER_BORN_POS_OFFSET_FOX4_BOTTOM_VIEW = 200f;
        private const float CHARACTER_BORN_POS_OFFSET_FOX4_HALF_VIEW = 80f;
        private const float CHARACTER_BORN_POS_OFFSET_Z_FOX0 = -100f;
        protected int _worldProgress;
        protected int _worldBgState;
        private float _leftTime;
        /// <summary>
        /// Starts at 0 (PROGRESS_IDLE) and then grows by each whole-number score given to
        /// __ncbc2e44043c8b5adad4fc1a9, so it works as a running total rather than a stage.
        /// </summary>
        public int _escortProgress;
        /// <summary>
        /// Seconds left until the next container wave; it is lowered only while the battle stage
        /// runs.
        /// </summary>
        private float _time2Escort;
        /// <summary>
        /// Holds the constructor's nLevelType; __na37473f76d4814e67eb34285 returns it and the Fox
        /// hp-ratio thresholds are looked up with it.
        /// </summary>
        private int _eventValue;
        // NPC bounds on x that the constructor sets.
        private int _npcDeadline;
        private int _npcBornBorderX;
        // The escorts still owed when the battle ends; SpawnEscortNpc brings them all out.
        private int _escortNumToTriggerBorn;

        public LevelDesignWorldBoss(int nLevel, int nLevelType) : base(nLevel, nLevelType, false)
        {
            this._eventValue = nLevelType;
            this._npcDeadline = -100;
            this._npcBornBorderX = 300;
            // The NPC born range on x comes from SceneData using agbe, which is read here after
            // the base constructor has run.
            this.m_BornPositionMin = SceneData.GetMinNpcBornX(this.agbe);
            this.m_BornPositionMax = SceneData.GetMaxNpcBornX(this.agbe);
            this._worldProgress = PROGRESS_IDLE;
            // The battle timer starts full and is counted down in the update method;
            // GetLeftTimeProgress turns it into elapsed time.
            this._leftTime = WorldBossGeneralLogicData.WORLD_BOSS_BATTLE_TIME;
            this._escortProgress = PROGRESS_IDLE;
            // The first container wave comes about _escortValue (30) seconds into the battle,
            // since the countdown is not lowered while idle.
            this._time2Escort = this._escortValue;
            int key = nLevel;
            // The six known level numbers map to avatar ids 1 to 6; any other level falls back to
            // id 2, the same as 1502. Only ids 1 to 3 later lead to a fire area.
            switch (key)
            {
                case 1501:
                    this._avatarModelID = BOSS_ESCORT_BOSSID_0;
                    break;

                case 1502:
                    this._avatarModelID = BOSS_ESCORT_BOSSID_1;
                    break;

                case 1503:
                    this._avatarModelID = BOSS_ESCORT_BOSSID_2;
                    break;

                case 1511:
                    this._avatarModelID = BOSS_ESCORT_BOSSID_3;
                    break;

                case 1512:
                    this._avatarModelID = BOSS_ESCORT_BOSSID_4;
                    break;

                case 1513:
                    this._avatarModelID = BOSS_ESCORT_BOSSID_5;
                    break;

                default:
                    this._avatarModelID = BOSS_ESCORT_BOSSID_1;
                    break;
            }
            // Only these two agbe values get a boss glow at a fixed world position with a fixed
            // render queue on its material; other scenes get none.
            if (this.agbe == 20)
            {
                GameObject glow = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/PureParticle/Boss1_Glow") as GameObject) as GameObject;
                glow.transform.position = new Vector3(700f, 185f, 400f);
                glow.renderer.material.renderQueue = 0xc1b;
            }
            else if (this.agbe == 0x15)
            {
                GameObject glow = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Effect/PureParticle/Boss2_Glow") as GameObject) as GameObject;
                glow.transform.position = new Vector3(700f, 185f, 400f);
                glow.renderer.material.renderQueue = 0xc1b;
            }
        }

        public override void __nffe679bb831c95b67dc17819()
        {
            // Base logic runs first on every call, before this level's stage handling.
            base.__nffe679bb831c95b67dc17819();
            switch (this._worldProgress)
            {
                case PROGRESS_IDLE:
                    // Stays idle until the level manager reports it has started; the state then
                    // goes straight to WAIT_ATTACK, never through WAIT_PLAYER_IN.
                    if (MonoBasicLevel.levelManager.IsStarted())
                    {
                        this._worldProgress = PROGRESS_WAIT_ATTACK;
                        MonoBasicLevel.levelManager.arnj().agoq(true, 0.7f);
                        // The full remaining time is passed once at the switch, before any time
                        // has been subtracted.
                        this.__n0c296b7a09a3625de8b2f018(this._leftTime);
                        MonoBasicLevel.levelManager.GetPlayerMgr().GetLocalPlayer().ActiveWeapon();
                    }
                    break;

                case PROGRESS_WAIT_ATTACK:
                    // Time is subtracted before it is passed on, so the last value can dip just
                    // below zero: 0.01 left with a 0.016 frame passes -0.006.
                    this._leftTime -= Time.deltaTime;
                    this.__n0c296b7a09a3625de8b2f018(this._leftTime);
                    // On expiry the stage moves to BATTLE_END, but the wave countdown below still
                    // runs once more in this same call.
                    if (this._leftTime <= 0f)
                    {
                        this._worldProgress = PROGRESS_BATTLE_END;
                        // aayh only becomes positive through a create request with a positive
                        // acob; without one, no escort group is spawned.
                        if (this.aayh > 0)
                        {
                            this._escortNumToTriggerBorn = this.aayh;
                            this.SpawnEscortNpc();
                        }
                    }
                    // While the countdown is positive it is lowered; the first call that finds it
                    // at or below zero resets it and spawns a wave, so waves come about every 30
                    // seconds plus one frame.
                    if (this._time2Escort > 0f)
                    {
                        this._time2Escort -= Time.deltaTime;
                    }
                    else
                    {
                        this._time2Escort = this._escortValue;
                        this.BoSsEscortNpcFormationBorn();
                    }
                    break;

                case PROGRESS_BATTLE_END:
                    // The IsLevelEnd check keeps the power recording and SetLevelEnd from
                    // repeating on later calls, provided SetLevelEnd(true) makes IsLevelEnd report
                    // true.
                    if (!MonoBasicLevel.levelManager.IsLevelEnd())
                    {
                        // The three record arrays are read with the same index, and the tier
                        // array's length sets the count, so the other two must be at least as
                        // long; each entry is recorded with 0 as the last argument.
                        for (int i = 0; i < LevelGeneralLogicV2.GetWavesToMonstersTierRecord().Length; i++)
                        {
                            LevelScorer.RecordPlayerGetPower(LevelGeneralLogicV2.GetWavesToMonstersIndicesRecord()[i], LevelGeneralLogicV2.GetWavesToMonstersTierRecord()[i], LevelGeneralLogicV2.GetWavesToMonstersCountRecord()[i], 0);
                        }
                        MonoBasicLevel.levelManager.SetLevelEnd(true);
                    }
                    break;

                default:
                    // Any other stage value, PROGRESS_WAIT_PLAYER_IN included, throws.
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        public override void __ncbc2e44043c8b5adad4fc1a9(float score)
        {
            base.__ncbc2e44043c8b5adad4fc1a9(score);
            // The score is truncated toward zero before adding, so 2.9 adds 2 and -1.5 adds -1.
            this._escortProgress += (int)score;
            SuperDebug.Log(LOG_FILTER.LV_OTHER, "Total Value is : " + this._escortProgress);
        }

        public int GetEscortProgress()
        {
            // Clamped to [1, WORLD_BOSS_ESCORT_BOUND], so it reports 1 even before any score has
            // come in.
            return Mathf.Clamp(this._escortProgress, 1, WorldBossGeneralLogicData.WORLD_BOSS_ESCORT_BOUND);
        }

        public int GetLeftTimeProgress()
        {
            // Elapsed battle time, clamped to [1, battle time] and truncated: if the battle time
            // were 300 with 250.4 left, 49.6 elapsed gives 49, and at the start 0 elapsed gives 1.
            return (int)Mathf.Clamp((float)(WorldBossGeneralLogicData.WORLD_BOSS_BATTLE_TIME - this._leftTime), (float)1f, (float)((float)WorldBossGeneralLogicData.WORLD_BOSS_BATTLE_TIME));
        }

        /// <summary>
        /// Makes 4 containers (hp 32), their drops the ammo (0x10210100) and medic (0x10240100) packs listed.
        /// Each gets a random x in [200, 500) and a lane in [50, map range - 50), with y derived from z.
        /// </summary>
        public void BoSsEscortNpcFormationBorn()
        {
            for (int i = 0; i < 4; i++)
            {
                int num2 = UnityEngine.Random.Range(200, 500);
                // Random.Range with int arguments leaves out the upper bound, so the lane is at
                // most GetMaxZ() - 51.
                int item = UnityEngine.Random.Range(50, MonoBasicLevel.levelManager.GetMaxZ() - 50);
                List<int> monsters = new List<int>();
                // For each container: 25% chance of 1–2 ammo packs, 25% chance of one medic pack,
                // 50% chance the list stays empty.
                if (UnityEngine.Random.value > 0.5f)
                {
                    if (UnityEngine.Random.value > 0.5f)
                    {
                        int num5 = UnityEngine.Random.Range(1, 3);
                        for (int j = 0; j < num5; j++)
                        {
                            monsters.Add(0x10210100);
                        }
                    }
                    else
                    {
                        monsters.Add(0x10240100);
                    }
                }
                int triggerId = MonoBasicLevel.levelManager.arnq().CreateStaticContainer(new Vector3((float)num2, item * LevelConstants.MOVE_ON_YZ_LINE_RATIO, (float)item), monsters, true, 32f);
            }
        }

        /// <summary>
        /// Brings out every escort still owed at once, as one group of the formation's first escort
        /// type at a random x in [200, 500) on a lane in [50, map range - 50).
        /// </summary>
        public void SpawnEscortNpc()
        {
            List<int> escorts = new List<int>();
            // One entry per owed escort; with 3 owed, the group is three NPCs at x offsets of -32,
            // 0 and +32 around the chosen point.
            for (int i = 0; i < this._escortNumToTriggerBorn; i++)
            {
                escorts.Add(0x10210100);
            }
            int x = UnityEngine.Random.Range(200, 500);
            int z = UnityEngine.Random.Range(50, MonoBasicLevel.levelManager.GetMaxZ() - 50);
            this.TriggerNpcGroup(new Vector3((float)x, z * LevelConstants.MOVE_ON_YZ_LINE_RATIO, (float)z), escorts, true, 32f);
            // The count is cleared after spawning so the same escorts are not brought out a second
            // time.
            this._escortNumToTriggerBorn = 0;
        }

        /// <summary>
        /// Makes one NPC of each listed type around position, spread along x by spacing and
        /// centred on it, and hands back the first one's runtime id (0 when the list is empty).
        /// </summary>
        protected int TriggerNpcGroup(Vector3 position, List<int> npcTypes, bool skipBorn, float spacing)
        {
            int firstId = 0;
            for (int i = 0; i < npcTypes.Count; i++)
            {
                // Offsets centre the group on position.x: for 4 types with spacing 32, i = 0 to 3
                // gives (0 - 1.5) * 32 = -48, then -16, +16 and +48.
                float offset = (i - (npcTypes.Count - 1) * 0.5f) * spacing;
                // Only x and z are passed, both truncated to int after adding the offset;
                // position.y is not passed on.
                int runtimeId = this.ExtCreateNPC(npcTypes[i], (int)(position.x + offset), (int)position.z, skipBorn, null, null);
                // The first non-zero id is kept, so if an early create returns 0 a later id is
                // returned instead.
                if (firstId == 0)
                {
                    firstId = runtimeId;
                }
            }
            return firstId;
        }

        /// <summary>
        /// Places the NPC of a create request by trigger id and type, creates it, then sets up its
        /// born, escort-count and hp-ratio follow-ups and any fire area.
        /// </summary>
        protected override void __n3b1b07a15d2ef91320f5ba77(NpcCreateInfoV3 npcCreateInfo, int triggerID)
        {
            Vector3 vector = default(Vector3);
            // Lower and upper z bounds for the default placement; trigger 10 also uses their
            // midpoint for types it does not list.
            float bottom = this.agbs();
            float top = this.agbt();
            // flag goes to the create call in the skipBorn position and is false on every path;
            // flag2 asks for a fire area after creation, and num3 carries the
            // GetHpRatioThresholdForHalfView value to it.
            bool flag = false;
            bool flag2 = false;
            float num3 = 0f;
            switch (triggerID)
            {
                // Trigger 10 places its listed types at a fixed z and a fixed distance to the left
                // of agbc: with agbc = 1000, type 0x30102400 goes to x = 500, z = 300. Three of
                // these types also ask for a fire area.
                case 10:
                    if (npcCreateInfo.acnr == 0x30102500)
                    {
                        vector.z = 400f;
                        vector.x = this.agbc - 300f;
                        flag = false;
                        flag2 = true;
                        // The threshold lookup uses __na37473f76d4814e67eb34285, which returns
                        // _eventValue, the constructor's nLevelType.
                        num3 = NPC_370_Fox0_Data.GetHpRatioThresholdForHalfView(this.__na37473f76d4814e67eb34285());
                    }
                    else if (npcCreateInfo.acnr == 0x30102400)
                    {
                        vector.z = 300f;
                        vector.x = this.agbc - 500f;
                        flag = false;
                    }
                    else if (npcCreateInfo.acnr == 0x30102600)
                    {
                        vector.z = 500f;
                        vector.x = this.agbc - 300f;
                        flag = false;
                        flag2 = true;
                        num3 = NPC_370_Fox1_Data.GetHpRatioThresholdForHalfView(this.__na37473f76d4814e67eb34285());
                    }
                    else if (npcCreateInfo.acnr == 0x30102700)
                    {
                        vector.z = 430f;
                        vector.x = this.agbc - 340f;
                        flag = false;
                        flag2 = true;
                        num3 = NPC_370_Fox2_Data.GetHpRatioThresholdForHalfView(this.__na37473f76d4814e67eb34285());
                    }
                    else if (npcCreateInfo.acnr == 0x30103100)
                    {
                        vector.z = 400f;
                        vector.x = this.agbc - 250f;
                        flag = false;
                    }
                    else if (npcCreateInfo.acnr == 0x30103200)
                    {
                        vector.z = 400f;
                        vector.x = this.agbc - 250f;
                        flag = false;
                    }
                    else if (npcCreateInfo.acnr == 0x30103300)
                    {
                        vector.z = 400f;
                        vector.x = this.agbc - 250f;
                        flag = false;
                    }
                    else
                    {
                        // Types that trigger 10 does not list go to the middle of the z range at
                        // the x from ardq.
                        vector.z = (bottom + top) / 2f;
                        vector.x = this.ardq();
                        flag = false;
                    }
                    break;

                case 2:
                    // Trigger 2 takes its whole position from the base's ardm.
                    vector = base.ardm();
                    flag = false;
                    break;

                default:
                    // Any other trigger gets a random z between the bounds and the x from ardn.
                    vector.z = UnityEngine.Random.Range(bottom, top);
                    vector.x = this.ardn();
                    flag = false;
                    break;
            }
            int num5;
            // An acnz of 0 selects the plain create; any other value goes to ExtCreateUniqueNPC
            // with acnz as an extra argument.
            if (npcCreateInfo.acnz == 0)
            {
                num5 = this.ExtCreateNPC(npcCreateInfo.acnr, (int)vector.x, (int)vector.z, flag, npcCreateInfo.acnt, npcCreateInfo.acnv, npcCreateInfo.acnw, npcCreateInfo.acnx, npcCreateInfo.acny);
            }
            else
            {
                num5 = this.ExtCreateUniqueNPC(npcCreateInfo.acnr, npcCreateInfo.acnz, (int)vector.x, (int)vector.z, flag, npcCreateInfo.acnt, npcCreateInfo.acnv, npcCreateInfo.acnw, npcCreateInfo.acnx, npcCreateInfo.acny);
            }
            // Each follow-up runs on its own and only for a positive field; the aayh set here is
            // what the battle-end step later spawns as owed escorts.
            if (npcCreateInfo.acoa > 0)
            {
                this.aayg = npcCreateInfo.acoa;
                this.TriggerWhenNpcBorn(num5, new OnNpcBorn(this.aazd));
            }
            if (npcCreateInfo.acob > 0)
            {
                this.aayh = npcCreateInfo.acob;
            }
            if (npcCreateInfo.acoc > 0f)
            {
                this.TriggerWhenNpcHpRatioDrop(num5, npcCreateInfo.acoc, npcCreateInfo.acod, new OnTriggerNPCHpRatioDrop(this.aaza));
            }
            // The fire area is placed to the right of the NPC, 200 for avatar ids 1 and 2 and 80
            // for id 3, with ids 4 to 6 getting none; with vector.x = 700, id 3 gives x = 780.
            if (flag2)
            {
                switch (this._avatarModelID)
                {
                    case 1:
                        {
                            WorldBossFireArea area = this.GenerateWorldBossFireArea((int)(vector.x + 200f), num3);
                            break;
                        }
                    case 2:
                        {
                            WorldBossFireArea area2 = this.GenerateWorldBossFireArea((int)(vector.x + 200f), num3);
                            break;
                        }
                    case 3:
                        {
                            WorldBossFireArea area3 = this.GenerateWorldBossFireArea((int)(vector.x + 80f), num3);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Returns the nLevelType stored by the constructor.
        /// </summary>
        public override int __na37473f76d4814e67eb34285()
        {
            return this._eventValue;
        }
    }
}
