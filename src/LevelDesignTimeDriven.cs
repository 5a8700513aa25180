/*
 * Extends the V3B stage with two switches: an extra-difficulty value added to the script's hard
 * level, and a fixed test script that replaces the loaded one. Before the base start it applies
 * the script's drop destiny rate. When level event 9 fires, it runs the script's in-level event
 * entries. These apply buffs or elite attributes to every living NPC, change or stop music, spawn
 * objects, or pass data to a carnival scene environment.
 */
using QuavaVan;
using QuavaVan.Config;
using SimpleJSON;
using System;
using UnityEngine;
namespace QuavaVan
{
    public class LevelDesignTimeDriven : LevelDesignV3B
    {
        /// <summary>
        /// Added to the script's hard level in __na37473f76d4814e67eb34285; it is 0 unless test
        /// extras are enabled.
        /// </summary>
        private int extraHardLvForTest;
        public LevelDesignTimeDriven(int levelID, int param, bool usedForPlayerTest, bool enabledExtraLv)
            : base(levelID, param, usedForPlayerTest)
        {
            // When test extras are enabled, param is stored as extra difficulty as well as
            // passed to the base, so __get_hardLevel adds it on top of the script value.
            this.extraHardLvForTest = enabledExtraLv ? param : 0;
            // Runs after the base constructor has loaded the normal script, so the test script's
            // scene, world IDs and difficulty string replace the ones set there.
            if (enabledExtraLv)
            {
                this.createExtraScriptTestData();
            }
        }

        public LevelDesignTimeDriven(int levelID, int param) : this(levelID, param, false, false) { }

        public LevelDesignTimeDriven(int levelID, int param, bool enabledExtraLv) : this(levelID, param, false, enabledExtraLv) { }

        /// <summary>
        /// Replaces acle with the fixed test script and recomputes the scene, both world IDs and
        /// the difficulty string from it.
        /// </summary>
        private void createExtraScriptTestData()
        {
            this.acle = null;
            this.acle = new LDV3Data("Data/Levels/testCarnivalLevelScript", true);
            this.agbe = this.acle.arac();
            this.WorldID = SceneData.GetSceneWorldID(this.agbe);
            this.realWorldID = SceneData.GetSceneRealWorldID(this.agbe);
            this.LevelDif_str = this.acle.getDiffy();
        }

        public override void __n36a9e7f1c95b82ffb99743e0()
        {
            // The drop destiny rate is configured before the base start, so the first wave
            // already sees it.
            if (this.acle.getDropDestinyRate() != 0)
            {
                // The script flag decides whether the rate is passed as dynamic (true) or fixed
                // (false); a rate of 0 skips configuration.
                if (this.acle.getIsDynamicDropDestinyRate())
                {
                    _SetDropDestinyRateConfigData((float)this.acle.getDropDestinyRate(), true);
                }
                else
                {
                    _SetDropDestinyRateConfigData((float)this.acle.getDropDestinyRate(), false);
                }
            }
            base.__n36a9e7f1c95b82ffb99743e0();
        }

        protected override void __setLevelEvent9()
        {
            // Registers event 9 with the script's value, the core metronome counter limit and the
            // callback below.
            _setLevelEvent9(this.acle.getLevelEvent9(), this.__getCoreMetronomeCounterLimit(), new Action(__setLevelEvent9CallBack));
        }

        /// <summary>
        /// Runs every in-level event listed for the current aclf index before the base callback; a
        /// null list skips straight to the base.
        /// </summary>
        public override void __setLevelEvent9CallBack()
        {
            if (this.acle.arbw(this.aclf) != null)
            {
                int i = 0;
                while (i < this.acle.arbw(this.aclf).Count)
                {
                    this.createOneInLevelEvent(this.acle.arbw(this.aclf)[i]);
                    i++;
                }
            }
            base.__setLevelEvent9CallBack();
        }

        /// <summary>
        /// Dispatches on the entry's ID string; an unknown ID throws InvalidStateException.
        /// </summary>
        public void createOneInLevelEvent(InLevelEventInfo info)
        {
            SimpleJSON.JSONNode json = info.GetData();
            string eventName = (string)json["ID"];
            string eliteAttrs;
            int buffID;
            int eliteAttrVal;
            string[] parts;
            BaseEnvironment baseEnvironment;
            switch (eventName)
            {
                case "buffEvent":
                    {
                        buffID = LDUtils.StringToBuffIDUtil((string)json["buffID"]);
                        this.buffEvent(buffID, json["sustainTime"].AsFloat);
                        break;
                    }
                case "eliteEvent":
                    {
                        eliteAttrs = (string)json["eliteAttrs"];
                        buffID = 0;
                        eliteAttrVal = 0;
                        // A value such as X#20 splits into the attribute name X and the value 20;
                        // without a '#' the value is 0, and a non-numeric value makes int.Parse
                        // throw.
                        if (eliteAttrs.Contains("#"))
                        {
                            parts = eliteAttrs.Split('#');
                            buffID = LDUtils.StringToIDAttrUtil(parts[0]);
                            eliteAttrVal = int.Parse(parts[1]);
                        }
                        else
                        {
                            buffID = LDUtils.StringToIDAttrUtil(eliteAttrs);
                        }
                        this.EliteEvent(buffID, eliteAttrVal, json["sustainTime"].AsFloat);
                        break;
                    }
                case "changeBgm":
                    {
                        MonoBasicLevel.levelManager.GetSoundManager().PlaySound(json["bgmID"].AsInt, json["bgmStartTime"].AsFloat, json["isLoop"].AsBool);
                        break;
                    }
                case "stopBgm":
                    {
                        MonoBasicLevel.levelManager.GetSoundManager().StopCurrentBgm();
                        break;
                    }
                case "objectEvent":
                    {
                        this.eventWithObject(LDUtils.StringToObjectIDUtil((string)json["objectID"]), json["count"].AsInt);
                        break;
                    }
                case "carnivalScene":
                    baseEnvironment = MonoBasicLevel.levelManager.GetCurrentMap().GetSceneEnvironment();
                    // Only a Scene32Environment receives the JSON; other scenes ignore this event.
                    if (baseEnvironment is Scene32Environment)
                    {
                        (baseEnvironment as Scene32Environment).DoUsingLua(json);
                    }
                    break;
                default:
                    {
                        throw new QuavaVan.MoleExceptions.InvalidStateException("Unknown event type!");
                    }
            }
        }

        /// <summary>
        /// Applies one buff type to every living valid NPC. An unlisted type throws, but only when
        /// at least one living NPC exists.
        /// </summary>
        public void buffEvent(int buffType, float sustainTime)
        {
            foreach(BaseNPC tempEventNpcData in MonoBasicLevel.levelManager.GetNpcManager().GetValidNpcs())
            {
                if (!tempEventNpcData.IsDie())
                {
                    switch (buffType)
                    {
                        case 24:
                            tempEventNpcData.AddMimicBuff(sustainTime);
                            break;
                        case 11:
                            tempEventNpcData.addHpRecoverBuff(0.5f, sustainTime);//0.5f is a magic number
                            break;
                        case 12:
                            tempEventNpcData.addMorphBuff(sustainTime, NPCSheepBuff.SheepType.Normal);
                            break;
                        case 13:
                            tempEventNpcData.AddFrozenBuff(sustainTime);
                            break;
                        case 71:
                            tempEventNpcData.AddWindBuff(sustainTime);
                            break;
                        case 3:
                            tempEventNpcData.AddTauntHim(sustainTime);
                            break;
                        default:
                            throw new QuavaVan.MoleExceptions.InvalidStateException();

                    }
                }
            }

        }

        /// <summary>
        /// Applies the attribute and value to every living valid NPC for sustainTime; dead NPCs are
        /// skipped.
        /// </summary>
        public void EliteEvent(int eliteType, int val, float sustainTime)
        {
            foreach (BaseNPC tempEventNpcData in MonoBasicLevel.levelManager.GetNpcManager().GetValidNpcs())
            {
                if (!tempEventNpcData.IsDie())
                {
                    tempEventNpcData.AddAttrForNPC(eliteType, val, sustainTime);
                }
            }
        }

        /// <summary>
        /// Spawns count objects at random visible x and z between the borders, with strength 130
        /// times the difficulty rate. Object IDs other than the two listed spawn nothing.
        /// </summary>
        public void eventWithObject(int objectType, int count)
        {
            for (int i = 0; i < count; i++)
            {
                switch (objectType)
                {
                    case 536871936:
                        BossElectThunder thunder = MonoBasicLevel.levelManager.GetNpcModelFactory().CreateBossElectThunder(
                            UnityEngine.Random.Range(MonoBasicLevel.levelManager.getVisibleXMin(),
                                MonoBasicLevel.levelManager.getVisibleXMax()),
                            UnityEngine.Random.Range(this.agbs(), this.agbt()), 130f * NPCData.hardLevelRate[__na37473f76d4814e67eb34285()], 100f, 120f);
                        break;
                    case 536877824:
                        MonoBasicLevel.levelManager.GetNpcModelFactory().armh(
                            UnityEngine.Random.Range(MonoBasicLevel.levelManager.getVisibleXMin(),
                            MonoBasicLevel.levelManager.getVisibleXMax()),
                            UnityEngine.Random.Range(this.agbs(), this.agbt()), 130f * NPCData.hardLevelRate[__na37473f76d4814e67eb34285()], 3f, 200f, null);
                        break;
                }
            }

        }

        /// <summary>
        /// The sum indexes NPCData.hardLevelRate in several places, so script level plus extra must
        /// stay a valid index.
        /// </summary>
        public override int __na37473f76d4814e67eb34285()
        {
            return this.acle.aqzx() + this.extraHardLvForTest;
        }
    }

}
