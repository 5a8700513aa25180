using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The layout of the level's scenes: the lane's depth, where the camera starts, the ground's
    /// platform and props, and the landscape layers. The game's per-scene tables do not ship, so
    /// every scene has the plain layout below: the lane of BaseLevelDesign's borders, no props and
    /// no landscape layers. InitScene picks the scene whose values are read.
    /// </summary>
    public class SceneData
    {
        private const int LaneNear = 80;
        private const int LaneFar = 720;

        public static readonly Color BG_COLOR = Color.black;
        /// <summary>
        /// The clear colour of a scene lit up.
        /// </summary>
        public static readonly Color inu = Color.white;

        public static int CurrentSceneId;
        public static string SCENE_PREFAB = "Scene/Scene0";
        public static Vector3 CAMERA_INITIAL_POSITION = new Vector3(640f, 400f, -800f);
        public static int LAND_SCAPE_NUM = 0;
        public static string[] Scene_Path = new string[0];
        public static Vector2[] Scene_Range = new Vector2[0];
        public static Vector3[] Scene_BornPosition = new Vector3[0];
        public static int[] Scene_Width = new int[0];
        public static Vector2[] Scene_LSRatio = new Vector2[0];
        public static Vector2 PLATFORM_TEXCOORD = new Vector2(1f, 1f);
        public static int PLATFORM_AMP = 0;
        public static int PLATFORM_BOTTOM = 0;
        public static int PLATFORM_OFFSET = 0;
        public static int PLATFORM_ITEM_AMOUNT = 0;
        public static int PLATFORM_ITEM_INTERVAL = 0;
        public static Vector2 PLATFORM_ITEM_AMP = new Vector2(LaneNear, LaneFar);

        public static void InitScene(int sceneId)
        {
            CurrentSceneId = sceneId;
            SCENE_PREFAB = "Scene/Scene" + sceneId;
        }

        /// <summary>
        /// The lane's near depth in the scene.
        /// </summary>
        public static int GetSceneDown(int sceneId)
        {
            return LaneNear;
        }

        /// <summary>
        /// The lane's far depth in the scene.
        /// </summary>
        public static int GetSceneUp(int sceneId)
        {
            return LaneFar;
        }

        /// <summary>
        /// Scenes are numbered ten to a world.
        /// </summary>
        public static int GetSceneWorldID(int sceneId)
        {
            return sceneId / 10;
        }

        public static int GetSceneRealWorldID(int sceneId)
        {
            return GetSceneWorldID(sceneId);
        }

        /// <summary>
        /// Enemies come in between these x, the width of the first screen.
        /// </summary>
        public static int GetMinNpcBornX(int sceneId)
        {
            return 0;
        }

        public static int GetMaxNpcBornX(int sceneId)
        {
            return GlobalVars.GetScreenWidth();
        }

        /// <summary>
        /// The offsets of the scene's spawn points, by spawn point; the plain layout moves none.
        /// </summary>
        public static Dictionary<int, Vector3> SpawnPointDeltaInfoForLevelWithScene(int sceneId)
        {
            return new Dictionary<int, Vector3>();
        }

        /// <summary>
        /// The scene each of the scene's spawn points hands over to; the plain layout has one
        /// scene and hands over none.
        /// </summary>
        public static Dictionary<int, int> SpawnPointSceneTransferInfoForLevelWithScene(int sceneId)
        {
            return new Dictionary<int, int>();
        }
    }
}
