namespace QuavaVan
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Scrolling level whose waves are driven by the scene_elements script through the design's
    /// state machine: "sna" spawns a wave, "snb" a special wave and "sd" the end.
    /// </summary>
    public class TestScrollLevel : BaseLevelDesignExt
    {
        private const int CURVE_BAD_END = 1;
        private const int CURVE_POOR_END = 2;
        private const int CURVE_GREAT_END = 3;
        private const int CURVE_ANCHOR_END = 4;
        /// <summary>
        /// The tokens are read by the state machine. The wx values rise in steps of 600, the same
        /// step the wave ("sna") adds to curY.
        /// </summary>
        private static readonly string[] scene_elements = {
            "wt1", "sna1", "wt0", "wnl0", "snb1",
            "wx1500", "sna0", "wt0", "wnl0", "snb1",
            "wx2100", "sna0", "wt0", "wnl0", "snb1",
            "wx2700", "sna0", "wt0", "wnl0", "snb1",
            "wx3300", "sna0", "wt0", "wnl0", "snb1",
            "wx3900", "sna0", "wt0", "wnl0", "snb0",
            "wx4500", "sna0", "wt0", "wnl0", "snb0",
            "wx5100", "sna0", "wt0", "wnl0", "snb0",
            "wx5700", "sna0", "wt0", "wnl0", "snb0",
            "wx6300", "sna0", "wt0", "wnl0", "snb0",
            "wx6900", "sna0", "wt0", "wnl0", "snb0",
            "sd"
        };
        private int scene;
        public int curY = 1500;
        public int sceneRepeat = 5;
        private int scrollSpeed = -200;
        private int totalHeight = 9000;

        public TestScrollLevel(int type, int scene) {
            this.scene = scene;
            SuperDebug.Log(10, "TestScrollLevel, init;");
            LEVEL = 11;
            FIXED_SCREEN_DOWN_X = totalHeight;
            FIXED_SCREEN_UP_X = totalHeight;
            HUGHT_MIN = totalHeight + 1;
            IS_SCROLL_LEVEL = true;
            SCROLL_SPEED = scrollSpeed;
            // Computed after the sizes above are set, so the midpoint uses this level's bounds.
            SCROLL_START_Z = (base.GetLevelMinZ() + base.GetLevelMaxZ()) / 2;
        }

        /// <summary>
        /// The wave ("sna"). Each wave spawns sceneRepeat plain NPCs, then one elite. sceneRepeat starts at 5 and
        /// gains one per wave. curY goes 1500, 2100, 2700 and so on, and wave 0 skips the progress
        /// update.
        /// </summary>
        protected override void OnSpawnedThiefDidNotSpawned(int wave) {
            for (int i = sceneRepeat - 1; i >= 0; i--) {
                SpawnNpc(0x30000100, (float) (curY - 360));
            }
            sceneRepeat++;
            SpawnEliteNpc(0x30000100, (curY - 300));
            if (wave != 0) {
                UpdateWaveProgress(curY);
            }
            curY += 600;
        }

        /// <summary>
        /// The special wave ("snb"): an ammo container. Unlike the wave, this leaves curY unchanged.
        /// </summary>
        protected override void OnSpawnContainerDidNotSpawned(int wave) {
            ResetWaveState();
            PrepareWave();
            SpawnLaneNpc(true, (float) (curY - 300));
            if (wave != 0) {
                UpdateWaveProgress(curY);
            }
        }

        /// <summary>
        /// The curY parameter shadows the field and is used as the spawn x.
        /// </summary>
        protected void SpawnLaneNpc(bool weapon, float curY) {
            int minZ = base.GetLevelMinZ();
            int maxZ = base.GetLevelMaxZ();
            int num3 = Random.Range(minZ, maxZ);
            int nX = (int) curY;
            List<int> poses = new List<int>();
            if (weapon) {
                poses.Add(270598400);
            }
            int num5 = ExtCreateStaticObject(nX, num3, poses, true);
        }

        /// <summary>
        /// The wave indicator: off when a wave's state starts over, on while the next wave is
        /// made, and set to the x of the last wave spawned.
        /// </summary>
        private void ResetWaveState() {
            SetIndicator(false);
        }

        private void PrepareWave() {
            SetIndicator(true);
        }

        private void UpdateWaveProgress(int waveX) {
            SetIndicatorPosition(waveX);
        }

        protected void SpawnNpc(int cmd, float curY) {
            SuperDebug.Log(10, "SpawnNpc");
            var minZ = base.GetLevelMinZ();
            var maxZ = base.GetLevelMaxZ();
            var z = Random.Range(minZ, maxZ);
            var x = (int) curY;
            var g = ExtCreateNPC(cmd, x, z, null, null);
        }

        protected void SpawnEliteNpc(int cmd, float curY) {
            SuperDebug.Log(10, "SpawnEliteNpc");
            var minZ = base.GetLevelMinZ();
            var maxZ = base.GetLevelMaxZ();
            var z = Random.Range(minZ, maxZ);
            var x = (int) curY;
            var poseList = new List<int>();
            poseList.Add(8);
            int g = ExtCreateNPC(cmd, x, z, poseList, null);
        }

        protected void SpawnNpcOfType(int a, float curY, int cmd) {
            var minZ = base.GetLevelMinZ();
            var maxZ = base.GetLevelMaxZ();
            var z = Random.Range(minZ, maxZ);
            var x = (int) curY;
            var poseList = new List<int>();
            poseList.Add(cmd);
            poseList.Add(8);
            var c = ExtCreateNPC(a, x, z, poseList, null);
        }

        /// <summary>
        /// The end ("sd"): the angel effect near the level's right edge.
        /// </summary>
        protected override void OnSpawnSpawnDestinationDidNotSpawned(int curY) {
            var npcTransformInfo = GetRandomSpawnPoint();
            var num = SpawnEffectFromLevel((int) LevelConstants.EffectResId.eff_scrolllevel_angel,
                (int) npcTransformInfo.x, (int) npcTransformInfo.z);
        }

        /// <summary>
        /// z sits 70% of the way toward max z, so minZ 0 and maxZ 1000 give 700. x is 500 inside
        /// max x.
        /// </summary>
        protected Vector3 GetRandomSpawnPoint() {
            float x = base.GetLevelMinZ();
            float y = base.GetLevelMaxZ();
            return new Vector3 {
                z = (y * 0.7f) + (x * 0.3f),
                x = base.GetLevelMaxX() - 500
            };
        }

        public override void __n36a9e7f1c95b82ffb99743e0() {
            base.__n36a9e7f1c95b82ffb99743e0();
            // Level data must exist before the metronome starts issuing waves.
            InitLevelDesignData();
            StartStateMachine(new List<string>(scene_elements));
        }


        public override void __nffe679bb831c95b67dc17819() {
            base.__nffe679bb831c95b67dc17819();
        }

        private void InitLevelDesignData() {
            this.aaxi = new LevelDesignGatheredData {
                difficultyLevel = 0,
                bossLevel = scene,
                specialLevel = 50
            };
        }

        public override int __na37473f76d4814e67eb34285() {
            return 1;
        }

        public override int __nbeead77994cf573341ec17b5() {
            return 0;
        }

        public override int __n83891d7fe85c33e52c8b4e58() {
            return 0;
        }

        public override int __n77adfc95029e73b173f60e55() {
            // 48 seconds.
            return 0x30;
        }
    }
}
