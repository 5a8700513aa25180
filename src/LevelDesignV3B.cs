/*
 * Runs one level from stage data held in an LDV3Data, one wave per metronome beat. The constructor
 * seeds LDRandom, loads the data and sets scene, border and start values. The override
 * __n36a9e7f1c95b82ffb99743e0 then zeroes the wave counter aclf and builds a metronome whose
 * callback __n52b8ce9529783f5de541b487 spawns the wave at aclf and then advances it. Each wave can
 * spawn regular, elite and boss NPCs, static objects, static and wide fires, thieves and wave
 * objects. Fire ids are kept so that a wave flagged by arbp can remove them all, and after the
 * last wave a trigger on zero NPCs left creates the final destination.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class LevelDesignV3B : BaseLevelDesignExt
    {
        /// <summary>
        /// Passed as the first argument when __naf6e7a8f6997348343d9e0e7 builds the metronome.
        /// </summary>
        private float metronomeDelay = 0.1f;
        /// <summary>
        /// 1280; GetRightBorderX returns it, and the constructor copies it into agax and agat and
        /// sets agba one past it, at 1281.
        /// </summary>
        private int rightBorderX = 0x500;
        /// <summary>
        /// Candidate x positions for elites and bosses. The constructor puts both z values on the
        /// middle line of the agbs..agbt band, so only x differs. ardq takes the near one unless
        /// base.aaza returns true for it, and then takes the far one.
        /// </summary>
        private Vector3 elitePositionNear = new Vector3(400f, 0f, 0f);
        private Vector3 elitePositionFar = new Vector3(900f, 0f, 0f);
        /// <summary>
        /// Stage data; every per-wave count and list is read from it by the wave index aclf.
        /// </summary>
        protected LDV3Data acle;
        /// <summary>
        /// Index of the next wave to spawn. It is zeroed before the metronome is built, read by
        /// every per-wave query in the callback and incremented only at the callback's end.
        /// </summary>
        protected int aclf;
        /// <summary>
        /// True when either the constructor flag or acle.arax() is set; it is only checked on waves
        /// where arbp holds.
        /// </summary>
        private bool pauseUntilCleared;
        /// <summary>
        /// PauseUntilCleared and aclr both dereference it, so it must be built before either runs.
        /// </summary>
        private RegularTimeMetronome metronome;
        private const int LeftBorderX = -300;
        /// <summary>
        /// Ids of the static fires created so far; aclw removes each one and clears the list.
        /// </summary>
        private List<int> staticFireIds;
        /// <summary>
        /// Ids of the wide fires created so far; aclx removes each one and clears the list.
        /// </summary>
        private List<int> wideFireIds;

        public LevelDesignV3B(int levelId, int hardLevel, bool pauseOnClear)
        {
            // The lists are created before anything else, since every wave callback may add to
            // them.
            this.staticFireIds = new List<int>();
            this.wideFireIds = new List<int>();
            SuperDebug.Log(10, "LevelDesignV3B levelID=" + levelId + ";hardLevel(param)=" + hardLevel);
            int seed = LevelGeneralLogicV2.znm();
            SuperDebug.Log(10, "LD_V3B seed = " + seed);
            // LDRandom is seeded before LDV3Data is constructed and before any wave is spawned.
            LDRandom.abav(seed);
            // Only this design passes true as the second argument; the thieves design uses the
            // one-argument constructor.
            this.acle = new LDV3Data(this.aclo(levelId, hardLevel), true);
            // agbj and agbk take the map-wide values only on difficulty level 1;
            // __n7fac881506fcb40e1779538a returns agbj.
            if (LevelGeneralLogicV2.GetCurrentDifficultyLevel() == 1)
            {
                this.agbj = MapGeneralLogicDataV2.wzq.value;
                this.agbk = MapGeneralLogicDataV2.wzr.value;
            }
            this.pauseUntilCleared = pauseOnClear || this.acle.arax();
            this.agbe = this.acle.arac();
            this.agav = SceneData.GetSceneDown(this.agbe);
            this.agau = SceneData.GetSceneUp(this.agbe);
            this.agbh = this.acle.arak();
            this.InitGatheredData();
            // Both agax and agat start at the right border.
            this.agax = this.agat = this.GetRightBorderX();
            this.agba = this.GetRightBorderX() + 1;
            this.agbb = false;
            // -300 equals LeftBorderX; the second argument is the midpoint of the agbs..agbt band.
            base.__n7cb7c4547cf2653590d7a9ac(-300, (this.agbs() + this.agbt()) / 2);
            this.elitePositionNear.z = (this.agbs() + this.agbt()) * 0.5f;
            this.elitePositionFar.z = (this.agbs() + this.agbt()) * 0.5f;
            SuperDebug.Log(10, string.Concat(new object[] { "LevelDesignV3B init: rightBorderX=", this.GetRightBorderX(), "; hardLevel=", this.acle.aqzq(), "; GetNumWaves=", this.acle.arag(), "; GetWaveDistance=", this.acle.aqzr() }));
        }

        public LevelDesignV3B(int levelId, int hardLevel) : this(levelId, hardLevel, false)
        {
        }

        protected string aclo(int levelId, int hardLevel)
        {
            // The stage data's path: level 7 reads Level10007, or Level007 when that is missing.
            // The thieves class uses "000" here.
            return ("Data/Levels/Level" + levelId.ToString("10000"));
        }

        public int ardl()
        {
            // Random.Range(int, int) excludes its maximum, so x is 200..999.
            return UnityEngine.Random.Range(200, 0x3e8);
        }

        public int ardp()
        {
            // The spawn point is ardm's retried random position, truncated to int.
            return (int)this.ardm().x;
        }

        public int ardn()
        {
            // side is -1 or +1 because Range(0, 2) returns 0 or 1.
            int side = (UnityEngine.Random.Range(0, 2) * 2) - 1;
            // The offset is 400..899, so x lands in either -219..280 or 1080..1579.
            return (680 + (side * UnityEngine.Random.Range(400, 900)));
        }

        public Vector3 ardm()
        {
            // Tries up to three random points with x in 230..1130 and z in the band, keeping the
            // first one for which base.aaza returns false. If all three are rejected, the third
            // point is returned anyway.
            int attempts = 3;
            float minX = 230f;
            float maxX = 1130f;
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

        protected virtual void __naf6e7a8f6997348343d9e0e7()
        {
            // The arguments are metronomeDelay, acma's 2.4, the wave count arag, ardr's 40 and the
            // wave callback, in that order.
            this.metronome = base.aaza(this.metronomeDelay, this.acma(), this.acle.arag(), this.ardr(), new Action(this.__n52b8ce9529783f5de541b487));
        }

        public override void __n36a9e7f1c95b82ffb99743e0()
        {
            base.__n36a9e7f1c95b82ffb99743e0();
            // aclf is zeroed before the metronome exists and level event 9 is reset before any
            // beat can call FireLevelEvent9.
            this.aclf = 0;
            this.__naf6e7a8f6997348343d9e0e7();
            this.__setLevelEvent9();
            this.aclp();
        }

        public void aclp()
        {
            // Sixteen stage-data values, each passed to its own static setter on BaseLevelDesign.
            BaseLevelDesign.agbn(this.acle.aqzz());
            BaseLevelDesign.agbo(this.acle.arad());
            BaseLevelDesign.agbp(this.acle.arah());
            BaseLevelDesign.agbq(this.acle.aral());
            BaseLevelDesign.agbr(this.acle.araq());
            BaseLevelDesign.agbs(this.acle.arat());
            BaseLevelDesign.agbt(this.acle.araw());
            BaseLevelDesign.agbu(this.acle.araz());
            BaseLevelDesign.agbv(this.acle.abza());
            BaseLevelDesign.agbw(this.acle.abzb());
            BaseLevelDesign.agbx(this.acle.abzc());
            BaseLevelDesign.agby(this.acle.abzd());
            BaseLevelDesign.agbz(this.acle.abze());
            BaseLevelDesign.agca(this.acle.abzf());
            BaseLevelDesign.agcb(this.acle.abzg());
            BaseLevelDesign.agcc(this.acle.abzh());
        }

        public virtual void __n52b8ce9529783f5de541b487()
        {
            SuperDebug.Log(10, "MetronomeCore0wave." + this.aclf + ": pos=" + base.GetPlayerPosition().x);
            this.FireLevelEvent9();
            // abyx(aclf) is re-read on each loop test; each regular NPC draws its info from araa
            // and its position type from arbl.
            for (int i = 0; i < this.acle.abyx(this.aclf); i++)
            {
                NpcCreateInfoV3 info = this.acle.araa();
                int positionType = this.acle.arbl();
                List<int> eliteSkills = this.acle.arbr(this.aclf);
                // Each skill from arbr is copied into acnt and paired with a 0 in acnu, because
                // the spawner requires equal lengths. For example, skills [5, 7] give acnt [5, 7]
                // and acnu [0, 0].
                if (eliteSkills != null)
                {
                    if (eliteSkills.Count > 0)
                    {
                        info.acnt = new List<int>();
                        info.acnu = new List<int>();
                        for (int j = 0; j < eliteSkills.Count; j++)
                        {
                            info.acnt.Add(eliteSkills[j]);
                            info.acnu.Add(0);
                        }
                    }
                }
                this.__n3b1b07a15d2ef91320f5ba77(info, positionType);
            }
            List<NpcCreateInfoV3> elites = this.acle.arbq(this.aclf);
            if (elites != null)
            {
                if (elites.Count > 0)
                {
                    for (int k = 0; k < elites.Count; k++)
                    {
                        // Elites use the fixed elite spot (type 10) unless arar is set; in that
                        // case they draw a type from arbl like regular NPCs.
                        int elitePositionType = !this.acle.arar() ? 10 : this.acle.arbl();
                        SuperDebug.Log(10, "Create a EliteNPC !!");
                        this.__n3b1b07a15d2ef91320f5ba77(elites[k], elitePositionType);
                    }
                }
            }
            List<NpcCreateInfoV3> bosses = this.acle.arby(this.aclf);
            if (bosses != null)
            {
                if (bosses.Count > 0)
                {
                    for (int m = 0; m < bosses.Count; m++)
                    {
                        // Bosses follow the same rule as elites, switched by arau instead.
                        int bossPositionType = !this.acle.arau() ? 10 : this.acle.arbl();
                        SuperDebug.Log(10, "Create a small boss NPC !!!");
                        this.__n3b1b07a15d2ef91320f5ba77(bosses[m], bossPositionType);
                    }
                }
            }
            // Static objects for this wave are created before its fires.
            this.__na768f894220cdae2ac798d95();
            for (int n = 0; n < this.acle.abyy(this.aclf); n++)
            {
                // Only position type 2 uses ardm's point; any other type gets ardo's x and a
                // random z.
                int firePositionType = this.acle.arbm();
                this.CreateStaticFire(firePositionType);
            }
            for (int w = 0; w < this.acle.abyz(this.aclf); w++)
            {
                this.CreateWideFire();
            }
            for (int t = 0; t < this.acle.abyv(this.aclf); t++)
            {
                NpcCreateInfoV3 thiefInfo = this.acle.aqzt();
                SuperDebug.Log(10, "Create a thief NPC !");
                // The thief's type id is fixed and its skill list is null; only the lists
                // acnv..acny come from aqzt.
                int thiefId = base.aaza(0x30000700, this.ardp(), UnityEngine.Random.Range(this.agbs(), this.agbt()), false, null, thiefInfo.acnv, thiefInfo.acnw, thiefInfo.acnx, thiefInfo.acny);
            }
            // On a wave flagged by arbp, every fire created so far is removed. The metronome is
            // also paused until no NPC is left, when pauseUntilCleared is set.
            if (this.acle.arbp(this.aclf))
            {
                if (this.staticFireIds.Count > 0)
                {
                    this.aclw();
                }
                if (this.wideFireIds.Count > 0)
                {
                    SuperDebug.Log(10, "IDCount: " + this.wideFireIds.Count);
                    this.aclx();
                }
                if (this.pauseUntilCleared)
                {
                    this.PauseUntilCleared();
                }
            }
            if (this.acle.arcb(this.aclf))
            {
                base.__n90b2d5f2ccd3e9e445f92d77();
            }
            if (this.acle.arcc(this.aclf))
            {
                base.__n7c6348f7ea8a4e831aafe688();
            }
            List<int> thListID = this.acle.arbz(this.aclf);
            if (thListID != null)
            {
                if (thListID.Count > 0)
                {
                    for (int h = 0; h < thListID.Count; h++)
                    {
                        this.SpawnWaveObject(thListID[h]);
                    }
                }
            }
            // aclf advances only after every spawn, so __n19e3cd7e6f87199d50a61a6f reports how
            // many waves have spawned.
            this.aclf++;
            // The test holds once, right after the last wave: with arag 5, aclf has just become 5.
            // The trigger then calls aclu when the NPC count reaches 0.
            if (this.acle.arag() == this.aclf)
            {
                NpcLeftCountTriggerV2 arxd = this.AddNpcLeftCountTriggerV2(0, new Action(this.aclu));
            }
        }

        /// <summary>
        /// Level event 9 fires its callback on the core metronome's beat, before the wave spawns,
        /// so the callback reads the wave that is about to come; it fires at most the limit given.
        /// </summary>
        private Action levelEvent9Callback;
        /// <summary>
        /// Caps how many beats may fire the callback; set from the wave count.
        /// </summary>
        private int levelEvent9Limit;
        /// <summary>
        /// Beats that have fired it so far; reset to 0 by _setLevelEvent9.
        /// </summary>
        private int levelEvent9Count;

        protected virtual void __setLevelEvent9()
        {
            // Enabled by the stage's getLevelEvent9 flag and capped at the wave count.
            this._setLevelEvent9(this.acle.getLevelEvent9(), this.__getCoreMetronomeCounterLimit(), new Action(this.__setLevelEvent9CallBack));
        }

        protected void _setLevelEvent9(bool enabled, int counterLimit, Action callback)
        {
            // When disabled, the callback is stored as null, so FireLevelEvent9 does nothing.
            this.levelEvent9Callback = enabled ? callback : null;
            this.levelEvent9Limit = counterLimit;
            this.levelEvent9Count = 0;
        }

        public virtual void __setLevelEvent9CallBack()
        {
            SuperDebug.Log(10, "LevelEvent9 wave=" + this.aclf);
        }

        /// <summary>
        /// The beats the core metronome gives: one a wave.
        /// </summary>
        public int __getCoreMetronomeCounterLimit()
        {
            return this.acle.arag();
        }

        private void FireLevelEvent9()
        {
            // With a limit of 3, only the first three beats call the callback.
            if (this.levelEvent9Callback != null && this.levelEvent9Count < this.levelEvent9Limit)
            {
                this.levelEvent9Count++;
                this.levelEvent9Callback();
            }
        }

        private void PauseUntilCleared()
        {
            this.metronome.PauseMetronome();
            // The trigger resumes the beats through aclr once the NPC count reaches 0.
            NpcLeftCountTrigger trigger = base.AddNpcLeftCountTrigger(0, new Action(this.aclr));
        }

        public void aclr()
        {
            this.metronome.ResumeMetronome();
        }

        protected virtual void __n3b1b07a15d2ef91320f5ba77(NpcCreateInfoV3 info, int positionType)
        {
            int npcId;
            // Nothing spawns while the level manager's aros() returns true.
            if (MonoBasicLevel.levelManager.aros())
            {
                return;
            }
            float minZ = this.agbs();
            float maxZ = this.agbt();
            Vector3 position = new Vector3();
            bool enterFromSide = false;
            // Type 10 uses the elite spot on the middle line, type 2 uses ardm's retried point,
            // and any other type gets a random z with ardn's x. enterFromSide is false on all
            // three paths.
            if (positionType == 10)
            {
                position.z = (minZ + maxZ) * 0.5f;
                position.x = this.ardq();
                enterFromSide = false;
            }
            else if (positionType == 2)
            {
                position = this.ardm();
                enterFromSide = false;
            }
            else
            {
                position.z = UnityEngine.Random.Range(minZ, maxZ);
                position.x = this.ardn();
                enterFromSide = false;
            }
            // acnu is appended to acnt in place, so [5, 7] with [0, 0] becomes [5, 7, 0, 0]. A
            // length mismatch logs and throws before anything spawns.
            if (info.acnt != null)
            {
                if (info.acnt.Count == info.acnu.Count)
                {
                    info.acnt.AddRange(info.acnu);
                }
                else
                {
                    SuperDebug.Log(10, "Elite preset error, missing preset for a elite skill!");
                    throw new MoleExceptions.InvalidStateException();
                }
            }
            // When acnz is 0, the overload without that argument is called.
            if (info.acnz == 0)
            {
                npcId = base.aaza(info.acnr, (int)position.x, (int)position.z, enterFromSide, info.acnt, info.acnv, info.acnw, info.acnx, info.acny);
            }
            else
            {
                npcId = base.aaza(info.acnr, info.acnz, (int)position.x, (int)position.z, enterFromSide, info.acnt, info.acnv, info.acnw, info.acnx, info.acny);
            }
            if (info.acoa > 0)
            {
                // aayg and aayh are shared fields, so they hold the value of the most recently
                // spawned NPC that set one.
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
                // Only an acoc above 0 registers the hp-ratio trigger, together with acod.
                base.aaza(npcId, info.acoc, info.acod, new OnTriggerNPCHpRatioDrop(this.aaza));
            }
            if (info.acnt != null)
            {
                if (info.acnt.Count > 0)
                {
                    // For a spawned NPC that has skills and can be found through ahex, each id
                    // from apja().aplf() gets the stage's aqzw array, or the default [0, 1].
                    if (MonoBasicLevel.levelManager.arnm().ahex(npcId) != null)
                    {
                        using (List<int>.Enumerator enumerator = MonoBasicLevel.levelManager.arnm().ahex(npcId).apja().aplf().GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                int current = enumerator.Current;
                                MonoBasicLevel.levelManager.arnm().ahex(npcId).apja().qfi(current).__neb276f7a3082b165e4ebb968(this.__nf299791cddd3d6664f667084());
                            }
                        }
                    }
                }
            }
        }

        private void CreateStaticFire(int positionType)
        {
            float minZ = this.agbs();
            float maxZ = this.agbt();
            Vector3 position = new Vector3();
            if (positionType == 2)
            {
                position = this.ardm();
            }
            else
            {
                position.z = UnityEngine.Random.Range(minZ, maxZ);
                position.x = this.ardo();
            }
            // born is three times NPCData.bxk at the index given by __na37473f76d4814e67eb34285,
            // which is acle.aqzx().
            float born = 3f * NPCData.bxk[this.__na37473f76d4814e67eb34285()];
            // The id is stored so that aclw can remove this fire later.
            int fireId = base.arka((int)position.x, (int)position.z, born).__nce43ee4403938454977cd110();
            this.staticFireIds.Add(fireId);
        }

        private void CreateWideFire()
        {
            SuperDebug.Log(10, "CreateWideFire");
            Vector3 position = new Vector3();
            // Only x is drawn, from ardo; direction 1 and offset 0 are fixed.
            position.x = this.ardo();
            float dir = 1f;
            float offset = 0f;
            float born = 3f * NPCData.bxk[this.__na37473f76d4814e67eb34285()];
            int fireId = this.agbm((int)position.x, born, dir, offset).__nce43ee4403938454977cd110();
            this.wideFireIds.Add(fireId);
        }

        private void SpawnWaveObject(int objectId)
        {
            // x comes from ardl (200..999) and z is random within the band.
            base.__n56b0b5c83946730ecf5ab1ec(objectId, this.ardl(), UnityEngine.Random.Range(this.agbs(), this.agbt()), true);
        }

        protected virtual void __na768f894220cdae2ac798d95()
        {
            // abyw(aclf) static objects, each given the id list that aqzu returns.
            for (int i = 0; i < this.acle.abyw(this.aclf); i++)
            {
                List<int> nheap = this.acle.aqzu();
                base.ExtCreateStaticObject(this.ardl(), UnityEngine.Random.Range(this.agbs(), this.agbt()), nheap, true);
            }
        }

        /// <summary>
        /// Called by the zero-NPC trigger set after the last wave.
        /// </summary>
        public void aclu()
        {
            this.aclv();
            this.acly();
        }

        protected void aclv()
        {
        }

        protected void aclw()
        {
            SuperDebug.Log(10, "DeleteAllStaticFire");
            for (int i = 0; i < this.staticFireIds.Count; i++)
            {
                this.agbn(this.staticFireIds[i]);
            }
            // Clearing the list means the next flagged wave only removes fires created after this
            // one.
            this.staticFireIds.Clear();
        }

        protected void aclx()
        {
            for (int i = 0; i < this.wideFireIds.Count; i++)
            {
                this.agbo(this.wideFireIds[i]);
                SuperDebug.Log(10, "DeleteAllWideFire ID:" + this.wideFireIds[i]);
            }
            this.wideFireIds.Clear();
        }

        public void acly()
        {
            SuperDebug.Log(10, "CreateFinalDestination");
            float minZ = this.agbs();
            float maxZ = this.agbt();
            // 80% of the way up the band: minZ 100 and maxZ 500 give 420. x is ards's 680.
            float dispatchZ = (0.8f * (maxZ - minZ)) + minZ;
            int destinationId = this.agbm(0x10410100, this.ards(), (int)dispatchZ);
        }

        public override void __nffe679bb831c95b67dc17819()
        {
            base.__nffe679bb831c95b67dc17819();
        }

        private void InitGatheredData()
        {
            base.aaxi = new LevelDesignGatheredData();
            base.aaxi.abbq = 0;
            // abbr takes the stage's aqzq, the same value logged as hardLevel; abbq and abbs are
            // fixed.
            base.aaxi.abbr = this.acle.aqzq();
            base.aaxi.abbs = 2;
        }

        public int ardo()
        {
            int side = (UnityEngine.Random.Range(0, 2) * 2) - 1;
            // x is 680 ± 500..599, so it lands in 81..180 or 1180..1279, just inside the 1280
            // border.
            return (0x2a8 + (side * UnityEngine.Random.Range(500, 600)));
        }

        public int ardq()
        {
            return (!base.aaza(this.elitePositionNear) ? ((int)this.elitePositionNear.x) : ((int)this.elitePositionFar.x));
        }

        public override int[] __n43f49fdc2a29a7892a8ecf82()
        {
            // The array is a new copy of the stage's arab list.
            List<int> list = this.acle.arab();
            int[] array = new int[list.Count];
            list.CopyTo(array);
            SuperDebug.Log(10, "GetNPCTypeList:" + LDUtils.abbg(array));
            return array;
        }

        public override int __na37473f76d4814e67eb34285()
        {
            return this.acle.aqzx();
        }

        public override int __n19e3cd7e6f87199d50a61a6f()
        {
            return this.aclf;
        }

        public override int __n9d1e0e2d9459d06523ad13e2()
        {
            // A negative arbj is clamped to 0.
            return ((this.acle.arbj() < 0) ? 0 : this.acle.arbj());
        }

        public override float __n7fac881506fcb40e1779538a()
        {
            // Returns 0 when aram is false and arbj is positive; otherwise returns agbj, which the
            // constructor sets only on difficulty level 1.
            if (!this.acle.aram() && (this.acle.arbj() > 0))
            {
                return 0f;
            }
            return this.agbj;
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

        protected float acma()
        {
            return 2.4f;
        }

        public int ards()
        {
            return 0x2a8;
        }

        private int GetRightBorderX()
        {
            return this.rightBorderX;
        }

        public override float[] __nf299791cddd3d6664f667084()
        {
            // Falls back to [0, 1] when the stage gives no array.
            return ((this.acle.aqzw() != null) ? this.acle.aqzw() : new float[] { 0f, 1f });
        }

        protected int ardr()
        {
            return 40;
        }
    }
}
