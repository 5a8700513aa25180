using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Starts, reloads, saves and ends the game's logic as a whole: the local profile, the data
    /// tables, the chosen server and the way back to the login screen.
    /// </summary>
    public class GeneralLogicManagerV2
    {
        public const string PROMOTION_NOTICE_ID_LIST_KEY = "PromotionNoticeIDList";

        /// <summary>Gives the device its id for the platform's statistics, once.</summary>
        public static void InitUID()
        {
            if (!LanraRaGameDataV2.acqd().acqd("UUID"))
            {
                LanraRaGameDataV2.acqd().acqd("UUID", GlobalVars.GetMACAddress());
                LanraRaGameDataV2.acqd().arem();
            }
        }

        /// <summary>Makes the local profile: every missing saved value gets its default, the bank's, the VIP level's and the map's saved stages included, the pet explorers', and the stage info and achievement tables the map and task pages read; the chat, community, emblem, daily bonus and sign-in, carnival, story, deep sea, world boss, faction battle, tutorial and weak-guide logics start empty.</summary>
        public static void InitLocalCustomUser()
        {
            PlayerGeneralLogicV2.aaay();
            BankGeneralLogicV2.Init();
            VIPGeneralLogic.InitStatics();
            MapGeneralLogicV2.zqn();
            StageInfoGeneralLogicData.Load();
            AchievementGeneralLogic.Init();
            PetExplorerGeneralLogic.Load();
            // The logics that the menus, their dialogs and the special modes read, each with its tables.
            ChatGeneralLogic.InitLogicInfo();
            CommunityGeneralLogic.yma();
            EmblemGeneralLogic.yoz();
            DailyBonusGeneralLogic.ynr();
            DailySignInGeneralLogic.yob();
            CarnivalGeneralLogic.InitLogicInfo();
            AdditionalStoryGeneralLogic.Init();
            DeepSeaGeneralLogic.yom();
            WorldBossGeneralLogic.Init();
            FactionBattleGeneralLogic.ResetState();
            TutorialGeneralLogic.InitStatics();
            WeakGuideGeneralLogic.InitStatics();
        }

        /// <summary>Loads the text and data tables again, after new data has arrived.</summary>
        public static void ReloadAllLogicManagerData()
        {
            LocalizationGeneralLogicData.LoadTextMap();
            ServerGeneralLogicData.Load();
            MiscData.Load();
            AudioGeneralLogicV2.Init();
            // The equipment tables read the weapon, costume, passive and material tables.
            WeaponGeneralLogicV2.LoadWeaponData();
            CostumeGeneralLogicV2.yno();
            PossiveGeneralLogicV2.aadl();
            MaterialGeneralLogic.Init();
            EquipmentGeneralLogic.Init();
            EquipBreakDownGeneralLogic.LoadEquipBreakDownData();
            PetGeneralLogic.Load();
            CutInData.Load();
            MapGeneralLogicV2.zqn();
            FloatLevelConfigData.Init();
            RoleUVGeneralLogic.InitRoleConfig();
            InsideWorldConfigData.Load();
            StageBonusGeneralLogicData.Load();
            StoryGeneralLogicData.Load();
            TaskGeneralLogicData.Load();
            WeaponAIGeneralLogicData.ParseLocalData();
        }

        /// <summary>Writes the saved game data out; the app may be ended after this.</summary>
        public static void ClearAllLogicData()
        {
            LanraRaGameDataV2.acqd().arem();
        }

        public static void SetnowServerId(int serverId)
        {
            ServerGeneralLogic.SetCurrentServer(serverId);
        }

        public static void ResetPromotionNoticeIDList(string idList)
        {
            LanraRaGameDataV2.acqd().acqd(PROMOTION_NOTICE_ID_LIST_KEY, idList);
        }

        public static void SavePromotionNoticeIDList()
        {
            LanraRaGameDataV2.acqd().arem();
        }

        /// <summary>Saves and goes back to the game's entry, which leads to the login screen.</summary>
        public static void restartToLogin()
        {
            ClearAllLogicData();
            Application.LoadLevel("GameEntryScene");
        }

        public static void QuitGame()
        {
            ClearAllLogicData();
            Application.Quit();
        }

        // The names callers use for the members above.
        public static void gotoLoginUI() { restartToLogin(); }
        public static void StartReturnBtnFunction() { restartToLogin(); }
        public static void quitGame() { QuitGame(); }
        public static void ExitGame() { QuitGame(); }
        public static void ExitCallBack() { QuitGame(); }
    }
}
