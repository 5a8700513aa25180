/*
 * Runs a timed PvP round on a scene picked from a progress count. The update override moves
 * through three phases: it waits for the level to start and sets up colour sliders on the level's
 * renderer, steps the READY/GO countdown (spawning the opening NPC groups on READY), and then
 * counts down 240 seconds while firing scripted scene events. ReadData loads those events once
 * from a JSON asset in the constructor, expands repeats and copies into single events, and sorts
 * them by time; CheckSceneEvent pops due events off the front of that list and EventAction turns
 * each into gas, fire, thunder, a flight NPC or a colour fade. PvPSceneEvent holds one parsed
 * event.
 */
using System;
using System.Collections.Generic;
using QuavaVan;
using SimpleJSON;
using UnityEngine;

namespace QuavaVan
{
    public class TestPvPLevel : BaseLevelDesignExt
    {
        public const int SpawnWaveCount = 4;


        /// <summary>
        /// Phase values for currentPhase; the update override only moves forward from idle to
        /// countdown to running.
        /// </summary>
        protected const int PhaseIdle = 0;
        protected const int PhaseCountdown = 1;
        protected const int PhaseRunning = 2;

        /// <summary>
        /// Parallel tables: scene RING_CNT[i] becomes available once the count reaches
        /// RING_OFFSET[i].
        /// </summary>
        private static readonly int[] RING_CNT = {8, 10, 15, 18};
        private static readonly int[] RING_OFFSET = {0, 0, 78, 89};

        /// <summary>
        /// In seconds, since the running phase subtracts Time.deltaTime from it.
        /// </summary>
        private const float GAME_TOTAL_TIME = 240;

        protected int currentPhase;
        protected int countdownStep;
        private float m_GameTimeLeft;
        /// <summary>
        /// Scene-event clock; it only advances in CheckSceneEvent, so it starts at the running
        /// phase and stops once the event list is empty.
        /// </summary>
        private float m_SceneTimer;


        private List<PvPSceneEvent> m_SceneEventList;

        protected ColorSliderTo emissionSlider;
        protected ColorSliderTo colorSlider;

        public TestPvPLevel()
        {
            HUGHT_MIN = 1000;
            FIXED_SCREEN_UP_X = FIXED_SCREEN_DOWN_X = 1500;
            IS_SCROLL_LEVEL = false;
            SCROLL_SPEED = -250;
            SCROLL_START_Z = 300;

            // The loop stops at the first offset above count. For count 80, 80 is not below 0, 0
            // or 78 but is below 89, so c is 3 and the scene is 8, 10 or 15; for 100 c reaches 4
            // and all four scenes are possible.
            int count = MapGeneralLogicV2.aqlt();
            int c = 0;
            for (; c < RING_OFFSET.Length; c++)
            {
                if (count < RING_OFFSET[c]) break;
            }
            // The integer Random.Range excludes the upper bound; with c of 0 (a negative count)
            // Range(0, 0) returns 0, so scene 8.
            LEVEL = RING_CNT[UnityEngine.Random.Range(0, Mathf.Min(c, RING_OFFSET.Length))];

            SCENE_UP = SceneData.GetSceneUp(LEVEL);
            SCENE_DOWN = SceneData.GetSceneDown(LEVEL);
            

            currentPhase = PhaseIdle;
            m_GameTimeLeft = GAME_TOTAL_TIME;
            emissionSlider = null;
            colorSlider = null;
            // Must run after LEVEL and the scene bounds are set, since the event list is built
            // once here and never reloaded.
            ReadData();
        }
        public override void __nffe679bb831c95b67dc17819()
        {
            switch (currentPhase)
            {
                case PhaseIdle:
                    // Only a renderer whose material has both _Emission and _Color gets sliders,
                    // each starting from the material's current colour; otherwise both stay null.
                    if (MonoBasicLevel.levelManager.IsStarted())
                    {
                        currentPhase = PhaseCountdown;
                        if (MonoBasicLevel.levelManager.arnz() != null)
                        {
                            if (((Renderer) MonoBasicLevel.levelManager.arnz()).material.HasProperty("_Emission"))
                            {
                                if (((Renderer) MonoBasicLevel.levelManager.arnz()).material.HasProperty("_Color"))
                                {
                                    emissionSlider = new ColorSliderTo(((Renderer) MonoBasicLevel.levelManager.arnz()).material, "_Emission", ((Renderer) MonoBasicLevel.levelManager.arnz()).material.GetColor("_Emission"), 0f);
                                    colorSlider = new ColorSliderTo(((Renderer) MonoBasicLevel.levelManager.arnz()).material, "_Color", ((Renderer) MonoBasicLevel.levelManager.arnz()).material.GetColor("_Color"), 0f);
                                }
                            }
                        }
                    }
                    break;
                case PhaseCountdown:
                    // The countdown steps run only until the level manager reports the countdown
                    // over.
                    if (MonoBasicLevel.levelManager.IsCountDownEnd()) currentPhase = PhaseRunning;
                    else UpdateCountdown();
                    break;
                case PhaseRunning:
                    // The remaining time goes to the base display call each frame and may go below
                    // zero.
                    m_GameTimeLeft -= Time.deltaTime;
                    __n0c296b7a09a3625de8b2f018(m_GameTimeLeft);
                    CheckSceneEvent();
                    if (m_GameTimeLeft <= 0)
                    {
                        SuperDebug.Log(19, "End");
                        MonoBasicLevel.levelManager.arox(false);
                    }
                    break;
            }

            // Sliders are advanced every frame in every phase once created, so colour fades keep
            // running after time is up.
            if (emissionSlider != null) emissionSlider.Update();
            if (colorSlider != null) colorSlider.Update();
        }
        public override void __n36a9e7f1c95b82ffb99743e0()
        {
        }
        public static int GetRoundTarget()
        {
            return 1750;
        }
        protected void SpawnRandomNpcs()
        {
            // Four groups, each with a 50% chance of a water NPC followed by one to three white
            // NPCs (Range(1, 4) excludes 4), so one to four NPCs per group.
            for (var c = 0; c < 4; c++)
            {
                List<int> a = new List<int>();
                if (UnityEngine.Random.value > 0.5f)
                {
                    a.Add((int) LevelConstants.NPCType.WATER);
                }
                int count = UnityEngine.Random.Range(1, 4);
                for (int i = 0; i < count; i++)
                {
                    a.Add((int) LevelConstants.NPCType.DEFAULT_WHITE);
                }
                // x lies from 50 up to GetLevelMaxX() - 51 and z across the level's z range, upper
                // bound excluded.
                int result = SpawnAt(UnityEngine.Random.Range(50, GetLevelMaxX() - 50), UnityEngine.Random.Range(GetLevelMinZ(), GetLevelMaxZ()), a, true);
            }
        }
        protected int SpawnAt(int x, int z, List<int> poses, bool isAutoPose)
        {
            // The y coordinate is z scaled by LevelScale.
            return CreateNpcGroup(new Vector3(x, z * LevelConstants.LevelScale, z), poses, isAutoPose);
        }
        /// <summary>
        /// Placeholder value: the x spacing between the NPCs of one spawned group; no data names it.
        /// </summary>
        private const float NPC_GROUP_SPACING = 32f;

        /// <summary>
        /// One NPC of each listed kind comes out around position, spread along x and centred on it.
        /// Gives the first one's runtime id, or 0 for an empty list.
        /// </summary>
        protected int CreateNpcGroup(Vector3 position, List<int> kinds, bool skipBorn)
        {
            int firstId = 0;
            for (int i = 0; i < kinds.Count; i++)
            {
                // Centres the group on position.x: three kinds give offsets -32, 0 and +32.
                float offset = (i - (kinds.Count - 1) * 0.5f) * NPC_GROUP_SPACING;
                int runtimeId = ExtCreateNPC(kinds[i], (int) (position.x + offset), (int) position.z, skipBorn, null, null);
                // If an earlier call returned 0 the first non-zero id is kept instead.
                if (firstId == 0) firstId = runtimeId;
            }
            return firstId;
        }
        protected void UpdateCountdown()
        {
            if (!MonoBasicLevel.levelManager.IsStarted()) return;
            var counting = MonoBasicLevel.levelManager.GetCountDown();
            // countdownStep is never reset, so READY and the opening spawn happen once per level;
            // GO needs the countdown at 0.1 or below on a later frame.
            if (countdownStep == 0)
            {
                if (counting <= 0.9f)
                {
                    SpawnRandomNpcs();
                    MonoBasicLevel.levelManager.GetMonoLevelDesignManager().ShowReadyGoText("READY!", false);
                    MonoBasicLevel.levelManager.GetMonoLevelDesignManager().CreateHeadText(true);
                    __n0c296b7a09a3625de8b2f018(m_GameTimeLeft);
                    MonoBasicLevel.levelManager.GetMonoLevelDesignManager().Refresh();
                    ++countdownStep;
                }
            }
            else if (countdownStep == 1 && counting <= 0.1f)
            {
                MonoBasicLevel.levelManager.GetMonoLevelDesignManager().ShowReadyGoText("GO!", true);
                ++countdownStep;
            }
        }

        #region split scene;

        private void ReadData()
        {
            m_SceneEventList = new List<PvPSceneEvent>();
            // Events live under an "events" array; each has a Time and a Scripts array whose
            // entries give Type, Datas, and optionally RepreatTo, Number, ActiveTime and RandPos.
            var _text_asset = AssetBundleData.aaj("Data/Scenes/PvPSceneData") as TextAsset;
            var _json = JSON.Parse(_text_asset.text);
            if (_json == null) return;

            var events = _json["events"];
            if (events == null)
            {
                return;
            }

            for (int i = 0; i < events.Count; i++)
            {
                if (events[i] == null)
                {
                    continue;
                }
                // A missing Time reads as 0 through AsFloat.
                var time = events[i]["Time"].AsFloat;
                var scripts = events[i]["Scripts"];
                for (int j = 0; j < scripts.Count; j++)
                {
                    var script = scripts[j];
                    var RepreatTo = 0f;
                    var Inv = 0f;
                    var RepreatCounter = 1;
                    // RepreatTo is read as [end time, interval]; extra entries are ignored.
                    var _RepreatTo = script["RepreatTo"];
                    if (_RepreatTo != null)
                    {
                        for (int k = 0; k < _RepreatTo.Count; k++)
                        {
                            var value = _RepreatTo[k];
                            if (k == 0)
                            {
                                RepreatTo = value.AsFloat;
                            }
                            else if (k == 1)
                            {
                                Inv = value.AsFloat;
                            }
                        }
                    }
                    // Time 10 with RepreatTo [40, 10] gives (40 - 10) / 10 = 3 copies at 10, 20
                    // and 30; an end at or before Time gives 0 or fewer and adds no events.
                    if(RepreatTo>0f&&Inv>0f)RepreatCounter = (int)((RepreatTo-time)/Inv);
                    for (int c = 0; c < RepreatCounter; c++)
                    {
                        // Number copies every repetition; a missing Number means one event.
                        int _eventCount = script["Number"] == null ? 1 : script["Number"].AsInt;
                        for (int l = 0; l < _eventCount; l++)
                        {
                            var _event = new PvPSceneEvent(time+c*Inv, script["ActiveTime"] != null ? script["ActiveTime"].AsFloat : 0f, script["Type"], script["RandPos"] != null ? script["RandPos"].AsInt : 0, script["Datas"]);
                            m_SceneEventList.Add(_event);
                        }
                    }
                }
            }
            // CheckSceneEvent relies on this ascending order, since it only ever looks at the
            // first entry; List.Sort is not stable, so events with equal times may change order.
            m_SceneEventList.Sort(CompareEvent);
        }

        private static int CompareEvent(PvPSceneEvent e1, PvPSceneEvent e2)
        {
            if (e1.Time < e2.Time) return -1;
            else if (e1.Time > e2.Time) return 1;
            else return 0;
        }

        private void CheckSceneEvent()
        {
            if(m_SceneEventList.Count <= 0) return;
            // Several events can fire in one frame: the loop keeps taking the head while its time
            // has passed.
            m_SceneTimer += Time.deltaTime;
            PvPSceneEvent cur_event = m_SceneEventList[0];
            while (cur_event != null && m_SceneTimer >= cur_event.Time)
            {
                EventAction(cur_event);
                m_SceneEventList.RemoveAt(0);
                cur_event = null;
                if (m_SceneEventList.Count > 0) cur_event = m_SceneEventList[0];
            }
        }

        private void EventAction(PvPSceneEvent e)
        {
            // Unknown types are dropped without effect. With RandPos set, x is drawn between
            // SCREEN_LEFT_X+50 and FIXED_SCREEN_UP_X-50 and y between SCENE_DOWN+50 and
            // SCENE_UP-50, upper bounds excluded.
            switch (e.Type)
            {
                case "Gas":
                    if (e.RandomizePos)
                    {
                        // Random placement reads only Datas[0]; fixed placement below reads x, y
                        // and then that value from Datas[0..2].
                        EnvGas env_gas1 = GenerateEnvGas(UnityEngine.Random.Range(SCREEN_LEFT_X+50, FIXED_SCREEN_UP_X-50), UnityEngine.Random.Range(SCENE_DOWN + 50, SCENE_UP - 50), e.Datas[0], e.ActiveTime);
                    }
                    else
                    {
                        EnvGas env_gas2 = GenerateEnvGas((int)e.Datas[0], (int)e.Datas[1], e.Datas[2], e.ActiveTime);
                    }
                    
                    break;
                case "Fire":
                    if (e.RandomizePos)
                    {
                        NPCFireArea area1 = GenerateNPCFireRing(UnityEngine.Random.Range(SCREEN_LEFT_X+50, FIXED_SCREEN_UP_X-50), UnityEngine.Random.Range(SCENE_DOWN + 50, SCENE_UP - 50), e.Datas[0], e.ActiveTime);
                    }
                    else
                    {
                        NPCFireArea area2 = GenerateNPCFireRing((int) e.Datas[0], (int) e.Datas[1], e.Datas[2], e.ActiveTime);
                    }
                    
                    break;
                case "Thunder":
                    if (e.RandomizePos)
                    {
                        BossElectThunder thunder1 = GenerateBossElectThunder(UnityEngine.Random.Range(SCREEN_LEFT_X+50, FIXED_SCREEN_UP_X-50), UnityEngine.Random.Range(SCENE_DOWN + 50, SCENE_UP - 50), e.Datas[0], e.Datas[1], e.Datas[2]);
                    }
                    else
                    {
                        // Fixed thunder reads five values: x, y and three more; the random form
                        // above uses Datas[0..2] as those three.
                        BossElectThunder thunder2 = GenerateBossElectThunder((int) e.Datas[0], (int) e.Datas[1], e.Datas[2], e.Datas[3], e.Datas[4]);
                    }
                    
                    break;
                case "Flight330":
                    if (e.RandomizePos)
                    {
                        // A coin flip starts the flight at the left edge with 1 as the last
                        // argument or at the right edge with -1; the fixed form takes that
                        // argument from Datas[2].
                        var flight_330 = UnityEngine.Random.value > 0.5f;
                        if (flight_330)
                        {
                            NPC330Flight flight1 = MonoBasicLevel.levelManager.GetFlightNpcManager().func_ace(SCREEN_LEFT_X+50, UnityEngine.Random.Range(SCENE_DOWN + 50, SCENE_UP - 50), 0, 1);
                        }
                        else
                        {
                            NPC330Flight flight2 = MonoBasicLevel.levelManager.GetFlightNpcManager().func_ace(FIXED_SCREEN_UP_X-50, UnityEngine.Random.Range(SCENE_DOWN + 50, SCENE_UP - 50), 0, -1);
                        }
                    }
                    else
                    {
                        NPC330Flight flight3 = MonoBasicLevel.levelManager.GetFlightNpcManager().func_ace((int) e.Datas[0], (int) e.Datas[1], 0, (int) e.Datas[2]);
                    }
                    break;
                case "EmissionColor":
                    // Datas[0..3] are red, green, blue and alpha, faded in over ActiveTime.
                    emissionSlider.To(new Color(e.Datas[0], e.Datas[1], e.Datas[2], e.Datas[3]), e.ActiveTime);
                    break;
                case "MainColor":
                    colorSlider.To(new Color(e.Datas[0], e.Datas[1], e.Datas[2], e.Datas[3]), e.ActiveTime);
                    break;
                    
            }
        }

        
        #endregion
    }

    /// <summary>
    /// One timed scene event as ReadData builds it, with every Datas entry parsed to float.
    /// </summary>
    public class PvPSceneEvent
    {
        public float Time;
        public string Type;
        public bool RandomizePos;
        public List<float> Datas;
        public float ActiveTime;

        public PvPSceneEvent(float time, float activeTime, string type, int isRand, JSONNode datas)
        {
            Time = time;
            ActiveTime = activeTime;
            Type = type;
            // Only RandPos exactly 1 randomizes; 0, missing or any other value keeps fixed
            // positions.
            RandomizePos = isRand == 1 ? true : false;
            Datas = new List<float>();
            for (int i = 0; i < datas.Count; i++)
            {
                var data = datas[i];
                Datas.Add(data.AsFloat);
            }
        }
    }
}
