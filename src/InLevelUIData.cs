/*
 * Holds in-level UI layout numbers and the resource paths of in-level UI prefabs as static values.
 * Most are compile-time constants. The vectors and the Y offset are readonly fields that the
 * static constructor sets once, on first use of the class, and PAUSE_POS hands back one of them.
 */
using UnityEngine;

namespace QuavaVan
{
    public static class InLevelUIData
    {
        public const int DEFAULT_SORTING_ORDER = 75;
        public const int DEFAULT_SORTING_ORDER2 = 320;
        /// <summary>
        /// Unlike the two int sorting orders above it, DEFAULT_SORTING_ORDER3 is a float, 0.8.
        /// </summary>
        public const float DEFAULT_SORTING_ORDER3 = 0.8f;
        public static readonly int TARGET_INSCENE_POS_OFFSETY;
        public static readonly Vector2 TASK_ICON_SIZE;
        public static readonly Vector2 TASK_ICON_OFFSET_POSITION;
        public static readonly Vector2 WORLD_ICON_SIZE;
        public static readonly Vector2 WORLD_ICON_OFFSET_POSITION;
        // Placeholder value: the snapshot button's touch area, taken as the 100x100 of the pause
        // button it sits 100 units left of; no data gives its size.
        public static readonly Vector2 SNAP_SHOOT_BUTTON_SIZE = new Vector2(100f, 100f);
        /// <summary>
        /// Runs once, before the first access to any static member, after the initializer of
        /// SNAP_SHOOT_BUTTON_SIZE has already run. TARGET_INSCENE_POS_OFFSETY is fixed at that
        /// moment, so a later change of level type does not update it.
        /// </summary>
        static InLevelUIData()
        {
            // Task icon size and offset are both (223, 100); the world icon offset of (100, 100)
            // is the value PAUSE_POS returns.
            TASK_ICON_SIZE = new Vector2(223f, 100f);
            TASK_ICON_OFFSET_POSITION = new Vector2(223f, 100f);
            WORLD_ICON_SIZE = new Vector2(223f, 100f);
            WORLD_ICON_OFFSET_POSITION = new Vector2(100f, 100f);
            TARGET_INSCENE_POS_OFFSETY = getPosOffsetY();
        }

        /// <summary>The pause button's touch area (width, height): the one 100x100 entry above.</summary>
        public static Vector2 PAUSE_POS { get { return WORLD_ICON_OFFSET_POSITION; } }

        private static int getPosOffsetY()
        {
            // Level type 1 gives 400; any other value, for example 2, gives 500.
            return GlobalVars.GetLevelType() == 1 ? 400 : 500;
        }

        /// <summary>
        /// Prefab paths, split between the InLevelUI and InLevelUI_V3 folders, with a few under
        /// Common, Miscs, Effect and Player.
        /// </summary>
        public const string CAMERA_PATH = "Common/BasicCamera";
        public const string FPSINDECATOR_PATH = "Miscs/FPSIndicator";
        public const string LEVEL_UI_PATH = "InLevelUI_V3/InLevelUI_V3";
        public const string HP_BAR_PATH = "InLevelUI_V3/HPBar";
        public const string AMMO_UI_PATH = "InLevelUI/AmmoUI";
        public const string KILL_UI_PATH = "InLevelUI_V3/KillUI";
        public const string COIN_GOAL_UI_PATH = "InLevelUI_V3/CoinGoalUI";
        public const string KILL_GOAL_UI_PATH = "InLevelUI_V3/KillGoalUI";
        public const string HEAD_TEXT_PATH = "InLevelUI_V3/HeadText";
        public const string SCORE_TEXT_PATH = "InLevelUI/ScoreText";
        public const string DIALOG_PAUSE_PATH = "InLevelUI/LevelPauseDialog";
        public const string DIALOG_END_PATH = "InLevelUI/LevelEndDialog";
        public const string DIALOG_CHARGE_PATH = "InLevelUI/LevelChargeDialog";
        public const string DIALOG_ITEM_PATH = "InLevelUI/DialogItem";
        public const string DIALOG_BOSSEND_PATH = "InLevelUI/BossLevelWinEndDialog";
        public const string DIALOG_REMINDER_PATH = "InLevelUI/LevelRemindDialog";
        public const string DIALOG_SNAPSHOOT_PATH = "InLevelUI_V3/InLevelSnapShoot";
        public const string DIALOG_SNAPSHOOTWITHPHOTO_PATH = "InLevelUI_V3/InLevelSnapShootWithPhoto";
        public const string ELITE_HP_BAR_PATH = "Effect/Elite/EliteHPBar";
        public const string BOSS_HP_BAR_PATH = "Effect/Elite/BossHPBar";
        public const string REMOTE_PLAYER_HP_BAR_PATH = "Player/RemotePlayerHPBar";
        public const string ENEMY_PLAYER_HP_BAR_PATH = "Player/EnemyPlayerHPBar";
    }
}
