using UnityEngine;
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Collections;

namespace QuavaVan
{
    /// <summary>
    /// Init must run before the first Update and before Destroy, because both walk equip_frame_list
    /// and only Init creates it. Start sizes the experience bar from stored player data on its own,
    /// whether or not Init has run.
    /// </summary>
    public class MonoLevelEndPageManager : MonoBehaviour
    {
        /// <summary>
        /// Localization IDs for labels. Each one becomes display text through
        /// LocalizationGeneralLogicData.GetStateDescription or through the CommonMenuUIData.SetText
        /// overload that takes an ID.
        /// </summary>
        public const int LV_TEXT_ID = 10024;
        public const int SOFT_COIN_TEXT_ID = 10046;
        public const int HARD_COIN_TEXT_ID = 10047;
        public const int EXP_TEXT_ID = 10048;
        public const int PET_EXP_TEXT_ID = 10967;
        public const int LV_UP_TEXT_ID = 10049;
        public const int EQUIPMENT_TEXT_ID = 10050;
        public const int STAMINA_TEXT_ID = 10051;
        public const int WEIGHT_TEXT_ID = 10052;
        public const int HP_TEXT_ID = 10053;
        public const int FRIEND_TEXT_ID = 10292;
        public const int POINT_TEXT_ID = 10453;
        public const int BUFF_TEXT_ID = 10693;
        public const int COMMUNITY_LEVEL_PROGRESS_TEXT_ID = 10754;
        public const int COMMUNITY_LEVEL_CONTRIBUTION_TEXT_ID = 10779;
        public const int CHALLENGE_REWARD_DONE_TEXT_ID = 10944;
        public const int RUN_POINT_TEXT_ID = 20094;
        public const int FACTION_BATTLE_POINT_TEXT_ID = 14284;
        public const int HAUNTED_HOUSE_COIN_TEXT_ID = 19926;
        /// <summary>
        /// These four equal the literals InitEquipmentText uses for the reward grid: 100 between
        /// columns, -100 between rows, columns starting at x 0 and the first row at y -5.
        /// </summary>
        public const int FRAME_X_DISTANCE = 100;
        public const int FRAME_Y_DISTANCE = -100;
        public const int FRAME_X_START = 0;
        public const int FRAME_Y_START = -5;
        /// <summary>
        /// The only two scenarios Init and BackCallBack accept. Scenario 1 plays the timed reveal,
        /// 2 runs the same steps with near-zero timings, and any other value throws
        /// InvalidStateException.
        /// </summary>
        public const int FROM_MAP_TO_LEVEL_END = 1;
        public const int FROM_OTHER_TO_LEVEL_END = 2;
        /// <summary>
        /// Appended after the title for stage type 721. They are picked by GetDifficulty values 0
        /// to 3, in that order.
        /// </summary>
        public const int EASY_LEVEL_TAB_TEXT_ID = 14358;
        public const int MEDIUM_LEVEL_TAB_TEXT_ID = 14359;
        public const int HARD_LEVEL_TAB_TEXT_ID = 14360;
        public const int SUPER_LEVEL_TAB_TEXT_ID = 14361;

        /// <summary>
        /// Equals the -6 that Start adds to InnerLeft's x when it records the left end of the
        /// experience bars.
        /// </summary>
        private const float PROGRESS_BAR_LEFT_OFFSET = -6f;
        /// <summary>
        /// Equal the peak scale of the level-up pulse (10) and the scale every revealed text is
        /// given (7.5).
        /// </summary>
        private const float TEXT_SCALE_BIG = 10f;
        private const float TEXT_SCALE = 7.5f;
        /// <summary>
        /// Equals the z to which HideBehindFG moves the page and the back button.
        /// </summary>
        private const float HIDE_BEHIND_FG_Z = 150f;
        /// <summary>
        /// Equal the amounts by which InitEquipmentText lowers the reward heading and grid for
        /// stage types 300/310 and for 400.
        /// </summary>
        private const float WORLD_BOSS_EQUIPMENT_OFFSET = 200f;
        private const int DAMAGE_TEXT_ID = 10826;
        private const int TIME_TEXT_ID = 10827;
        private const int POINTS_TEXT_ID = 10844;
        private const float INSIDE_WORLD_EQUIPMENT_OFFSET = 150f;
        private const int POINT_LABEL_TEXT_ID = 10921;
        private const int CHALLENGE_MULTIPLY_RATIO = 10922;
        private const int FINAL_POINT_AWARD = 10923;
        private const int EXTRA_REWARD = 10924;
        private const int CHALLENGE_NAME = 10925;
        /// <summary>
        /// These equal the render_time values InitInsideWorldLevelResult sets after its
        /// challenge-list, ratio and rank steps.
        /// </summary>
        private const float CHALLENGE_LIST_SHOW_TIME = 3f;
        private const int RANK_TEXT_ID = 19950;
        private const int HAUNTED_HOUSE_POINT_TEXT_ID = 19919;
        private const int HIGH_POINT_MAP_TEXT_ID = 14620;
        private const int MEDIUM_POINT_MAP_TEXT_ID = 14370;
        private const float RATIO_SHOW_TIME = 2.5f;
        private const float RANK_SHOW_TIME = 1.5f;

        /// <summary>
        /// Scenario passed to Init. BackCallBack checks it again and throws for any value other
        /// than the two FROM_ constants.
        /// </summary>
        private int type;
        private BackButton m_back_button;
        /// <summary>
        /// Holds one frame per reward, in the same order as the add_equipment_ arrays, so index i
        /// here and index i in those arrays refer to the same reward.
        /// </summary>
        private List<EquipmentOnlyIconFrame> equip_frame_list;
        /// <summary>
        /// Shared counter animator. Every counting text is started on it with its own transform,
        /// Update ticks it each frame, and Destroy sets it to null, which is why every Start call
        /// checks it first.
        /// </summary>
        private TextNumIncrement textNumIncrement;
        /// <summary>
        /// Seconds left in the experience-bar animation. While it is above zero, Update advances
        /// the bars and holds back every reveal that comes after them.
        /// </summary>
        private float level_up_anitime;
        /// <summary>
        /// Bar geometry read once in Start from the player bar and reused for the pet bar, so both
        /// bars need the same InnerLeft, InnerMiddle and InnerRight layout.
        /// </summary>
        private float progress_bar_middle_scale;
        private float progress_bar_right_pos;
        private float progress_bar_left_pos;
        /// <summary>
        /// Time left of the text pulse after a level gain, counting down from level_up_change_time
        /// to 0.
        /// </summary>
        private float render_level_up_anitime;
        private float render_pet_level_up_anitime;
        /// <summary>
        /// Shared countdown between reveal steps. A step fires only when the countdown is at or
        /// below zero and then sets it again, so reveals come one interval apart.
        /// </summary>
        private float render_time;
        /// <summary>
        /// Index into equip_frame_list of the next frame to reveal, not an equipment ID.
        /// </summary>
        private int equipment_id;
        /// <summary>
        /// Set on a player level gain during the animated sequence. Update turns it into one
        /// InitLevelUp coroutine once the bar animation has ended, so several gains in one
        /// animation open the level-up page only once.
        /// </summary>
        private bool should_init;
        private int chapterID;
        private int levelID;
        /// <summary>
        /// Parallel arrays built by InitEquipmentData. They must be the same length, because
        /// InitEquipmentText and Update index them all with the same i.
        /// </summary>
        private int[] add_equipment_id;
        private int[] add_equipment_type;
        private int[] add_equipment_star;
        private bool[] add_equipment_move;
        /// <summary>
        /// z positions saved by HideBehindFG and restored by UnHideBehindFG.
        /// </summary>
        private float backupZBgButton;
        private float backupZBase;
        /// <summary>
        /// True in scenario 2. It zeroes the experience the bar animation adds and suppresses the
        /// particles, the pulses, the level-up page and the equipment showcase.
        /// </summary>
        private bool skipAnimation;
        /// <summary>
        /// Counter and bar duration, delay between reveals, and pulse length. These starting values
        /// equal what SetSkipAnimation(false) assigns.
        /// </summary>
        private float num_change_time = 2f;
        private float level_up_change_time = 0.1f;
        private float text_show_time = 0.3f;
        /// <summary>
        /// Static, so all instances share it, and SetSkipAnimation on any instance changes it for
        /// all. InitLevelUp uses it as the longest wait for the level-up page.
        /// </summary>
        private static float offset_time = 5f;

        /// <summary>
        /// No setup happens here; Start and Init do all of it.
        /// </summary>
        public void Awake()
        {
        }

        /// <summary>
        /// Shows GeneralFG and draws the player bar from the stored level and experience, before
        /// any reward is added. For example, with InnerLeft at x -40 the left end becomes -46; with
        /// InnerRight at 60 and a quarter-full bar, InnerRight is set to -46 + 106 × 0.25 = -19.5
        /// and InnerMiddle gets a quarter of its prefab x scale.
        /// </summary>
        public void Start()
        {
            GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.Scale;
            this.progress_bar_middle_scale = base.transform.Find("EXPProgressBar/InnerMiddle").localScale.x;
            this.progress_bar_right_pos = base.transform.Find("EXPProgressBar/InnerRight").localPosition.x;
            this.progress_bar_left_pos = base.transform.Find("EXPProgressBar/InnerLeft").localPosition.x + -6f;
            int num = LevelGeneralLogicV2.GetPlayerLevel();
            // player_level_exp_list[level] is the experience that fills the bar at that level.
            // RefreshPlayerLevelUpProgress moves to the next level only once stored experience
            // goes past it.
            int num2 = PlayerGeneralLogicDataV2.player_level_exp_list[num];
            float num3 = LevelGeneralLogicV2.GetPlayerExp();
            // At the maximum level the requirement itself is used as the amount, so the bar draws
            // full whatever experience is stored. A zero requirement gives a full bar instead of
            // dividing by zero.
            float b = (num != PlayerGeneralLogicDataV2.MAX_PLAYER_LVL) ? num3 : ((float)num2);
            float num4 = (num2 == 0) ? 1f : (b / (float)num2);
            TransformExtension.SetRightPosX(base.transform.Find("EXPProgressBar/InnerRight"), this.progress_bar_left_pos + (this.progress_bar_right_pos - this.progress_bar_left_pos) * num4);
            TransformExtension.SetScaleX(base.transform.Find("EXPProgressBar/InnerMiddle"), this.progress_bar_middle_scale * num4);
            // Saved before any experience is added, so it keeps the starting level even after
            // RefreshPlayerLevelUpProgress raises the stored one.
            MonoPlayerLevelUpPageManager.levelBefore = num;
        }

        /// <summary>
        /// Stores the scenario, creates the shared counter only if there is none yet, and starts a
        /// fresh frame list. It then sets the timings before InitForLevelEnd builds the widgets,
        /// because InitForLevelEnd copies text_show_time into render_time.
        /// </summary>
        public void Init(int scanior)
        {
            this.type = scanior;
            if (this.textNumIncrement == null)
            {
                this.textNumIncrement = new TextNumIncrement();
            }
            this.equip_frame_list = new List<EquipmentOnlyIconFrame>();
            // Scenario 1 animates and scenario 2 uses 0.001 s timings. Any other value throws
            // before any widget or the back button is created.
            switch (this.type)
            {
                case FROM_MAP_TO_LEVEL_END:
                    this.SetSkipAnimation(false);
                    this.InitForLevelEnd();
                    break;
                case FROM_OTHER_TO_LEVEL_END:
                    this.SetSkipAnimation(true);
                    this.InitForLevelEnd();
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// With 0.001 s timings a countdown normally runs out after a single frame, since a 60 fps
        /// frame subtracts about 0.0167 s. offset_time is static, so this call also changes it for
        /// every other instance.
        /// </summary>
        public void SetSkipAnimation(bool isSkip)
        {
            this.skipAnimation = isSkip;
            if (isSkip)
            {
                this.num_change_time = 0.001f;
                this.text_show_time = 0.001f;
                offset_time = 0.001f;
                this.level_up_change_time = 0.001f;
            }
            else
            {
                this.num_change_time = 2f;
                this.text_show_time = 0.3f;
                offset_time = 5f;
                this.level_up_change_time = 0.1f;
            }
        }

        /// <summary>
        /// Order matters here. chapterID and levelID must be read before InitActionResultText
        /// indexes stage_map with them, and InitEquipmentData must fill the reward arrays before
        /// InitEquipmentText sizes the grid and picks the heading from their length. Each Init step
        /// sets its text and zeroes its widget's scale so that Update can reveal it later.
        /// </summary>
        public void InitForLevelEnd()
        {
            this.chapterID = LevelGeneralLogicV2.GetChapterID();
            this.levelID = LevelGeneralLogicV2.GetLevelID();
            this.InitEquipmentData();
            // The first reveal waits one interval, and the frame reveal starts again at index 0.
            this.render_time = this.text_show_time;
            this.equipment_id = 0;
            // For a chapter whose stage category is 100 or more, marks the "tip_go_to_special"
            // weak guide as used, but only if that guide exists.
            if (MapGeneralLogicDataV2.stage_map[this.chapterID].GetStageCategory() >= 100 && WeakGuideGeneralLogic.IsWeakGuideExist("tip_go_to_special"))
            {
                WeakGuideGeneralLogic.SetFlagUsed("tip_go_to_special");
            }
            // Loads the back button from the asset bundle and wires it to BackCallBack. Update
            // forwards each frame to it, and HideBehindFG moves it along with the page.
            GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/General/BackButton")) as GameObject;
            this.m_back_button = new BackButton(gameObject.transform, new Action(this.BackCallBack));
            TransformExtension.SetPosZ(gameObject.transform, -0.01f);
            this.InitActionResultText();
            this.InitSoftCoinText();
            this.InitEXPText();
            this.SetupPetEXP();
            this.InitLevelUpText();
            this.InitEquipmentText();
            this.InitFactionBattlePointText();
        }

        /// <summary>
        /// Appends LevelGeneralLogicV2's four lists to LevelScorer's four lists, scorer entries
        /// first. Each source is copied into a new List before AddRange, so the sources themselves
        /// are not changed. For example, with 2 scorer entries and 3 level entries every array gets
        /// 5 elements, and indices 0 and 1 come from LevelScorer. The four sources in each pair
        /// need matching lengths to keep indices aligned.
        /// </summary>
        private void InitEquipmentData()
        {
            List<int> list = new List<int>(LevelScorer.GetPowerCsobj());
            List<int> list2 = new List<int>(LevelScorer.GetCsobj());
            List<int> list3 = new List<int>(LevelScorer.GetNumAv());
            List<bool> list4 = new List<bool>(LevelScorer.GetIsEquip());
            list.AddRange(LevelGeneralLogicV2.GetLevelEquipmentIds());
            list2.AddRange(LevelGeneralLogicV2.GetLevelDataIdsB());
            list3.AddRange(LevelGeneralLogicV2.GetLevelDataIdsC());
            list4.AddRange(LevelGeneralLogicV2.GetLevelEquipmentOwnedStates());

            this.add_equipment_id = list.ToArray();
            this.add_equipment_type = list2.ToArray();
            this.add_equipment_star = list3.ToArray();
            this.add_equipment_move = list4.ToArray();
        }

        /// <summary>
        /// Hides the coin counter until RefreshSoftCoin reveals it. SoftCoinBuffText gets its text
        /// but keeps whatever scale it has; RefreshSoftCoin sets it to 7.5 only when HasBuff is
        /// true.
        /// </summary>
        private void InitSoftCoinText()
        {
            base.transform.Find("SoftCoinText").localScale = Vector3.zero;
            CommonMenuUIData.SetText(base.transform.Find("SoftCoinBuffText"), BUFF_TEXT_ID, CommonMenuUIData._yellow, true, new object[0]);
        }

        /// <summary>
        /// Each level label is the localized LV text followed by the level number. All player
        /// experience widgets and both buff texts are hidden here; the pet counter, level and bar
        /// are hidden by SetupPetEXP.
        /// </summary>
        private void InitEXPText()
        {
            CommonMenuUIData.SetText(base.transform.Find("LvText"), LocalizationGeneralLogicData.GetStateDescription(LV_TEXT_ID) + LevelGeneralLogicV2.GetPlayerLevel(), CommonMenuUIData._white, true);
            CommonMenuUIData.SetText(base.transform.Find("EXPBuffText"), BUFF_TEXT_ID, CommonMenuUIData._yellow, true, new object[0]);

            CommonMenuUIData.SetText(base.transform.Find("PetLvText"), LocalizationGeneralLogicData.GetStateDescription(LV_TEXT_ID) + LevelGeneralLogicV2.GetPetLevel(), CommonMenuUIData._white, true);
            CommonMenuUIData.SetText(base.transform.Find("PetEXPBuffText"), BUFF_TEXT_ID, CommonMenuUIData._yellow, true, new object[0]);
            base.transform.Find("EXPText").localScale = Vector3.zero;
            base.transform.Find("LvText").localScale = Vector3.zero;
            base.transform.Find("EXPProgressBar").localScale = Vector3.zero;
            base.transform.Find("EXPBuffText").localScale = Vector3.zero;
            base.transform.Find("PetEXPBuffText").localScale = Vector3.zero;
        }

        /// <summary>
        /// RefreshPetEXP, which Update calls only when a pet exists, is the only code that shows
        /// these three again, so without a pet they stay hidden.
        /// </summary>
        public void SetupPetEXP()
        {
            base.transform.Find("PetEXPText").localScale = Vector3.zero;
            base.transform.Find("PetLvText").localScale = Vector3.zero;
            base.transform.Find("PetEXPProgressBar").localScale = Vector3.zero;
        }

        /// <summary>
        /// Builds the title by stage type. Type 400 takes the chapter's meta-data name when the
        /// dictionary has a non-null entry, and otherwise stays empty. The other types look up the
        /// level name in stage_map, turn it into a state ID and then back into localized text.
        /// </summary>
        private void InitActionResultText()
        {
            string s = string.Empty;
            if (LevelGeneralLogicV2.GetStageType() == 400)
            {
                Dictionary<int, LevelMetaDataV2> dictionary = MapGeneralLogicV2.GetMetaDataDict();
                if (dictionary.ContainsKey(this.chapterID))
                {
                    if (dictionary[this.chapterID] != null)
                    {
                        s = dictionary[this.chapterID].GetName();
                    }
                }
            }
            else if (LevelGeneralLogicV2.GetStageType() == 100 || LevelGeneralLogicV2.GetStageType() == 401)
            {
                s = MapGeneralLogicDataV2.stage_map[this.chapterID].GetLevelName(this.levelID);
                s = LocalizationGeneralLogicData.GetStateDescription(LocalizationGeneralLogicData.GetStateID(s));
                Regex regex = new Regex("#1");
                if (regex.IsMatch(s))
                {
                    // Replaces every "#1" in the name with the current progress plus one, so a
                    // progress of 4 puts 5 in the title.
                    s = regex.Replace(s, string.Empty + (LevelGeneralLogicV2.GetCurrentProgress() + 1));
                }
            }
            else if (LevelGeneralLogicV2.GetStageType() == 721)
            {
                s = MapGeneralLogicDataV2.stage_map[this.chapterID].GetLevelName(this.levelID);
                s = LocalizationGeneralLogicData.GetStateDescription(LocalizationGeneralLogicData.GetStateID(s));
                // Difficulty 0 to 3 adds a space and the matching tab text; any other value leaves
                // the plain name.
                switch (LevelGeneralLogicV2.GetDifficulty())
                {
                    case 0:
                        s = s + " " + LocalizationGeneralLogicData.GetStateDescription(EASY_LEVEL_TAB_TEXT_ID);
                        break;
                    case 1:
                        s = s + " " + LocalizationGeneralLogicData.GetStateDescription(MEDIUM_LEVEL_TAB_TEXT_ID);
                        break;
                    case 2:
                        s = s + " " + LocalizationGeneralLogicData.GetStateDescription(HARD_LEVEL_TAB_TEXT_ID);
                        break;
                    case 3:
                        s = s + " " + LocalizationGeneralLogicData.GetStateDescription(SUPER_LEVEL_TAB_TEXT_ID);
                        break;
                }
            }
            else
            {
                // Every other stage type, including 722 and 723, uses the plain localized level
                // name.
                s = MapGeneralLogicDataV2.stage_map[this.chapterID].GetLevelName(this.levelID);
                s = LocalizationGeneralLogicData.GetStateDescription(LocalizationGeneralLogicData.GetStateID(s));
            }
            CommonMenuUIData.SetText(base.transform.Find("TitleText"), s, CommonMenuUIData._white, true);
        }

        /// <summary>
        /// Both level-up labels get their text now and stay hidden until a level gain in the
        /// matching RefreshPlayerLevelUpProgress or RefreshPetLevelUpProgress scales them to 7.5.
        /// </summary>
        private void InitLevelUpText()
        {
            CommonMenuUIData.SetText(base.transform.Find("LvUpText"), LocalizationGeneralLogicData.GetStateDescription(LV_UP_TEXT_ID), CommonMenuUIData._white, true);
            CommonMenuUIData.SetText(base.transform.Find("PetLvUpText"), LocalizationGeneralLogicData.GetStateDescription(LV_UP_TEXT_ID), CommonMenuUIData._white, true);
            base.transform.Find("PetLvUpText").localScale = Vector3.zero;
            base.transform.Find("LvUpText").localScale = Vector3.zero;
        }

        /// <summary>
        /// The heading is CHALLENGE_REWARD_DONE_TEXT_ID for stage types 400 and 401,
        /// EQUIPMENT_TEXT_ID when there is at least one reward, and empty otherwise. It stays
        /// hidden until Update reveals it after the stage panel.
        /// </summary>
        private void InitEquipmentText()
        {
            string text = string.Empty;
            if (LevelGeneralLogicV2.GetStageType() == 400 || LevelGeneralLogicV2.GetStageType() == 401)
            {
                text = LocalizationGeneralLogicData.GetStateDescription(CHALLENGE_REWARD_DONE_TEXT_ID);
            }
            else if (this.add_equipment_id.Length > 0)
            {
                text = LocalizationGeneralLogicData.GetStateDescription(EQUIPMENT_TEXT_ID);
            }

            CommonMenuUIData.SetText(base.transform.Find("EquipmentText"), text, CommonMenuUIData._white, true);
            base.transform.Find("EquipmentText").localScale = Vector3.zero;

            // World y of the first frame row, starting at -5. Each branch below moves the heading
            // and shifts this value by the same amount, so the grid stays under the heading.
            int num = -5;

            if (LevelGeneralLogicV2.GetStageType() == 100)
            {
                // Moves the heading to EXPText's height and raises the first row by the same
                // distance. For example, with the heading at y -60 and EXPText at 40, num becomes
                // -5 - (-100) = 95. The int cast drops any fraction of the distance.
                num -= (int)(base.transform.Find("EquipmentText").position.y - base.transform.Find("EXPText").position.y);
                TransformExtension.SetPosY(base.transform.Find("EquipmentText"), base.transform.Find("EXPText").position.y);
            }
            else if (LevelGeneralLogicV2.GetStageType() == 250)
            {
                // With a contribution, the heading goes to LvText's height instead. Without one it
                // goes to EXPText's height, and InitCommunityLevelResult hides the contribution
                // counter.
                if (LevelGeneralLogicV2.GetCommunityContribution() > 0)
                {
                    num -= (int)(base.transform.Find("EquipmentText").position.y - base.transform.Find("LvText").position.y);
                    TransformExtension.SetPosY(base.transform.Find("EquipmentText"), base.transform.Find("LvText").position.y);
                }
                else
                {
                    num -= (int)(base.transform.Find("EquipmentText").position.y - base.transform.Find("EXPText").position.y);
                    TransformExtension.SetPosY(base.transform.Find("EquipmentText"), base.transform.Find("EXPText").position.y);
                }
            }
            else if (LevelGeneralLogicV2.GetStageType() == 300 || LevelGeneralLogicV2.GetStageType() == 310)
            {
                // Stage types 300 and 310 subtract 200 from the first row and pass 200 to MoveDown
                // for the heading. The branches below do the same with 150, 50 and 165, and stage
                // types not listed keep -5 and the heading's prefab position.
                num -= 200;
                TransformExtension.MoveDown(base.transform.Find("EquipmentText"), 200f);
            }
            else if (LevelGeneralLogicV2.GetStageType() == 400)
            {
                num -= 150;
                TransformExtension.MoveDown(base.transform.Find("EquipmentText"), 150f);
            }
            else if (LevelGeneralLogicV2.GetStageType() == 401)
            {
                num -= 50;
                TransformExtension.MoveDown(base.transform.Find("EquipmentText"), 50f);
            }
            else if (LevelGeneralLogicV2.GetStageType() == 500)
            {
                num -= 165;
                TransformExtension.MoveDown(base.transform.Find("EquipmentText"), 165f);
            }
            else if (LevelGeneralLogicV2.GetStageType() == 700 || LevelGeneralLogicV2.GetStageType() == 701)
            {
                num -= 165;
                TransformExtension.MoveDown(base.transform.Find("EquipmentText"), 165f);
            }
            else if (LevelGeneralLogicV2.GetStageType() == 721 || LevelGeneralLogicV2.GetStageType() == 722 || LevelGeneralLogicV2.GetStageType() == 723)
            {
                num -= 165;
                TransformExtension.MoveDown(base.transform.Find("EquipmentText"), 165f);
            }
            else if (LevelGeneralLogicV2.GetStageType() == 750)
            {
                num -= 165;
                TransformExtension.MoveDown(base.transform.Find("EquipmentText"), 165f);
            }

            // Up to 8 rewards use 4 columns starting at x 100; more than 8 use 5 columns starting
            // at x 0. For example, with 10 rewards reward 9 sits in column 4, row 1, at (400, num
            // - 100); with 6 rewards reward 5 sits in column 1, row 1, at (200, num - 100).
            int num2 = this.add_equipment_id.Length;

            int num3 = (num2 <= 8) ? 100 : 0;

            int num4 = (num2 <= 8) ? 4 : 5;

            for (int i = 0; i < num2; i++)
            {
                int num5 = i % num4;
                int num6 = i / num4;
                this.equip_frame_list.Add(new EquipmentOnlyIconFrame(new EquipmentOnlyIconFrame.OnEquipment(this.EquipmentFrameButtonCallBack), this.add_equipment_id[i], this.add_equipment_type[i], this.add_equipment_star[i]));
                // The world position is set first and the parent afterwards. Assigning
                // Transform.parent keeps the world position, so the frame stays where it was
                // computed. z is copied from the heading.
                this.equip_frame_list[i].GetFrame().position = new Vector3((float)(0 + num5 * 100 + num3), (float)(num + num6 * -100), base.transform.Find("EquipmentText").position.z);

                this.equip_frame_list[i].GetFrame().parent = base.transform;
                this.equip_frame_list[i].SetLabel();
                // Frames start hidden; Update reveals them one per interval at scale 0.8.
                this.equip_frame_list[i].GetFrame().localScale = Vector3.zero;
            }
        }

        /// <summary>
        /// Builds rich text of the form "label : &lt;color=#hex&gt;points&lt;/color&gt;", using the
        /// yellow colour as hex, and keeps it hidden. Update shows it only when the faction battle
        /// point is above zero.
        /// </summary>
        private void InitFactionBattlePointText()
        {
            base.transform.Find("FactionBattlePointText").localScale = Vector3.zero;
            string a = CommonMenuUIData.ColorToHex(CommonMenuUIData._yellow);
            string stateDescription = LocalizationGeneralLogicData.GetStateDescription(FACTION_BATTLE_POINT_TEXT_ID);

            stateDescription = string.Format(stateDescription + " : <color=#{0}>{1}</color>", a, LevelGeneralLogicV2.GetFactionBattlePoint());
            CommonMenuUIData.SetParseRichTextContent(base.transform.Find("FactionBattlePointText"), stateDescription);
        }

        /// <summary>
        /// Runs the reveal one step per interval: coin, EXP and level rows; then pet rows when
        /// there is a pet; then the bar animation; then faction points, the stage panel, the reward
        /// heading and the frames. Each step is guarded by its widget still having zero scale, so
        /// the scale acts as the step's done flag and no step repeats.
        /// </summary>
        public void Update()
        {
            // While a request is running or a quit dialog is open, the whole frame is skipped:
            // countdowns, counters and bar progress all stop.
            if (RequestStatusManager.IsRequesting() || GameObject.FindWithTag("QuitConfirmDialog") != null)
            {
                return;
            }
            // Only frames that have already been revealed get their Update.
            for (int i = 0; i < this.equip_frame_list.Count; i++)
            {
                if (this.equip_frame_list[i].GetFrame().localScale != Vector3.zero)
                {
                    this.equip_frame_list[i].Update();
                }
            }
            if (this.m_back_button != null)
            {
                this.m_back_button.Update();
            }
            // The countdown pauses while the showcase page or either level-up page exists, so the
            // next reveal waits until that page is gone.
            if (GameObject.FindWithTag("EquipmentShowAniPageManager") == null)
            {
                if (GameObject.FindWithTag("PlayerLevelUpPageManager") == null)
                {
                    if (GameObject.FindWithTag("PetLevelUpPageManager") == null)
                    {
                        this.render_time -= Time.deltaTime;
                    }
                }
            }
            // These reveal steps run every frame, even during the bar animation, but once their
            // widgets are shown they do nothing.
            this.RefreshSoftCoin();
            if (PetGeneralLogic.HasPet())
            {
                this.RefreshPetEXP();
            }
            if (this.textNumIncrement != null)
            {
                this.textNumIncrement.Update();
            }
            // During the bar animation the else branch does not run, so faction points, the stage
            // panel, the heading and the frames all wait for it. The pet and player bars advance
            // in the same frames.
            if (this.level_up_anitime > 0f)
            {
                this.level_up_anitime -= Time.deltaTime;
                this.RefreshPlayerLevelUpProgress();
                if (PetGeneralLogic.HasPet())
                {
                    this.RefreshPetLevelUpProgress();
                }
            }
            else
            {
                // Faction points appear once, 30 units below the pet bar when there is a pet and
                // below the player bar otherwise.
                if (LevelGeneralLogicV2.GetFactionBattlePoint() > 0 && this.render_time <= 0f && base.transform.Find("FactionBattlePointText").localScale == Vector3.zero)
                {
                    this.render_time = this.text_show_time;

                    if (PetGeneralLogic.HasPet())
                    {
                        TransformExtension.SetLocalPosY(base.transform.Find("FactionBattlePointText"), base.transform.Find("PetEXPProgressBar").localPosition.y - 30f);
                    }
                    else
                    {
                        TransformExtension.SetLocalPosY(base.transform.Find("FactionBattlePointText"), base.transform.Find("EXPProgressBar").localPosition.y - 30f);
                    }

                    base.transform.Find("FactionBattlePointText").localScale = Vector3.one * 7.5f;
                }
                // One panel per stage type. Types 100, 250, 300/310 and 401 show a single panel
                // here; 400, 500, 700/701, 721 to 723 and 750 call methods that run their own
                // checks each frame, step by step. These checks come before the heading check in
                // the same frame, so every panel step fires before the heading.
                if (LevelGeneralLogicV2.GetStageType() == 100)
                {
                    if (this.render_time <= 0f && base.transform.Find("InfiniteLevelResult").localScale == Vector3.zero)
                    {
                        this.InitInfiniteLevelResult();
                        this.render_time = this.text_show_time;
                    }
                }
                else if (LevelGeneralLogicV2.GetStageType() == 250)
                {
                    if (this.render_time <= 0f && base.transform.Find("CommunityLevelResult").localScale == Vector3.zero)
                    {
                        this.InitCommunityLevelResult();
                        this.render_time = this.text_show_time;
                    }
                }
                else if ((LevelGeneralLogicV2.GetStageType() == 300 || LevelGeneralLogicV2.GetStageType() == 310) && this.render_time <= 0f && base.transform.Find("WorldBossLevelResult").localScale == Vector3.zero)
                {
                    this.InitWorldBossLevelResult();
                    this.render_time = this.text_show_time;
                }
                else if (LevelGeneralLogicV2.GetStageType() == 401)
                {
                    if (this.render_time <= 0f && base.transform.Find("InsideInfiniteLevelResult").localScale == Vector3.zero)
                    {
                        this.InitInsideInfiniteLevelResult();
                        this.render_time = this.text_show_time;
                    }
                }
                else if (LevelGeneralLogicV2.GetStageType() == 400)
                {
                    this.InitInsideWorldLevelResult();
                }
                else if (LevelGeneralLogicV2.GetStageType() == 500)
                {
                    this.InitRunRunRunLevelResult();
                }
                else if (LevelGeneralLogicV2.GetStageType() == 700 || LevelGeneralLogicV2.GetStageType() == 701)
                {
                    this.InitHauntedHouseLevelResult();
                }
                else if (LevelGeneralLogicV2.GetStageType() == 721 || LevelGeneralLogicV2.GetStageType() == 722 || LevelGeneralLogicV2.GetStageType() == 723)
                {
                    this.InitDeepSeaLevelResult();
                }
                else if (LevelGeneralLogicV2.GetStageType() == 750)
                {
                    this.InitCarnivalLevelResult();
                }
                // Started only after the bar animation, so the level-up page opens once the bar
                // has stopped. The flag is cleared in the same frame so that only one coroutine
                // runs.
                if (this.should_init)
                {
                    Coroutine coroutine = base.StartCoroutine(this.InitLevelUp());
                    this.should_init = false;
                }
                // The heading appears one interval after the last panel step.
                if (this.render_time <= 0f && base.transform.Find("EquipmentText").localScale == Vector3.zero)
                {
                    base.transform.Find("EquipmentText").localScale = Vector3.one * 7.5f;
                    this.render_time = this.text_show_time;
                }
                // Frames appear one per interval at scale 0.8. Unless animations are skipped, a
                // frame whose add_equipment_move entry is false also opens the showcase page with
                // its equipment ID, and that pauses the countdown until the page closes.
                if (this.render_time <= 0f && this.equip_frame_list != null)
                {
                    if (this.equipment_id < this.equip_frame_list.Count)
                    {
                        if (this.equip_frame_list[this.equipment_id] != null)
                        {
                            this.equip_frame_list[this.equipment_id].GetFrame().localScale = Vector3.one * 0.8f;

                            if (!this.add_equipment_move[this.equipment_id] && !this.skipAnimation)
                            {
                                this.PushUpEquipShowAniPage(this.equip_frame_list[this.equipment_id].GetEquipmentID());
                            }
                            this.equipment_id++;
                            this.render_time = this.text_show_time;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a slice of the experience reward each frame and writes it back to
        /// LevelGeneralLogicV2, so the stored player level and experience change as the bar fills.
        /// The slice is reward × deltaTime / num_change_time, so about the whole reward goes in
        /// over num_change_time seconds; for example, a 300 reward over 2 s at 0.02 s per frame
        /// adds 3 per frame. With skipAnimation the reward counts as 0 and the bar only redraws.
        /// </summary>
        private void RefreshPlayerLevelUpProgress()
        {
            int num = LevelGeneralLogicV2.GetPlayerLevel();
            int num2 = PlayerGeneralLogicDataV2.player_level_exp_list[num];
            float num3 = LevelGeneralLogicV2.GetPlayerExp();
            int num4 = (!this.skipAnimation) ? LevelGeneralLogicV2.GetExpReward() : 0;
            float num5 = (float)num4 * Time.deltaTime / this.num_change_time;
            // At the maximum level the requirement itself is used as the amount, and it never
            // exceeds itself, so no further level is gained and the bar stays full.
            float num6 = (num != PlayerGeneralLogicDataV2.MAX_PLAYER_LVL) ? (num3 + num5) : ((float)num2);

            // The test is strictly greater, so exactly reaching the requirement shows a full bar
            // without a level gain. The excess carries over: 95 of 100 plus 8 gives 103, so the
            // level rises by one with 3 stored. Only one level is gained per frame; any excess
            // still above the next requirement is handled in later frames.
            if (num6 > (float)num2)
            {
                num6 -= (float)num2;
                num2 = PlayerGeneralLogicDataV2.player_level_exp_list[num + 1];
                LevelGeneralLogicV2.SetPlayerLevel(num + 1);
                LevelGeneralLogicV2.SetPlayerExp(num6);
                base.transform.Find("LvUpText").localScale = Vector3.one * 7.5f;
                CommonMenuUIData.SetText(base.transform.Find("LvText"), LocalizationGeneralLogicData.GetStateDescription(LV_TEXT_ID) + LevelGeneralLogicV2.GetPlayerLevel(), CommonMenuUIData._white, true);
                if (!this.skipAnimation)
                {
                    // Starts the text pulse, requests the level-up page through should_init, and
                    // spawns a particle 100 units to the right of the bar. Render queue 3100 draws
                    // it after materials at the default transparent queue of 3000.
                    this.render_level_up_anitime = this.level_up_change_time;
                    this.should_init = true;
                    GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().Load("Effect/PureParticle/ProgressBarAniParticle")) as GameObject;
                    gameObject.transform.position = base.transform.Find("EXPProgressBar").position + new Vector3(100f, 0f, -0.01f);
                    gameObject.renderer.materials[0].renderQueue = 3100;
                }
            }
            else
            {
                LevelGeneralLogicV2.SetPlayerExp(num6);
                // Pulses both labels over level_up_change_time: the first half grows them from 7.5
                // to 10 and the second half shrinks them back. With 0.1 s, 0.075 s left gives t =
                // 0.5 and scale 8.75; 0.05 s left falls into the second half with t = 0 and scale
                // 10; 0 left gives 7.5. The timer is clamped at 0 and advances only in frames
                // without a level gain.
                if (this.render_level_up_anitime > 0f)
                {
                    this.render_level_up_anitime = ((this.render_level_up_anitime - Time.deltaTime < 0f) ? 0f : (this.render_level_up_anitime - Time.deltaTime));

                    float num7;
                    if (this.render_level_up_anitime > this.level_up_change_time / 2f)
                    {
                        num7 = Mathf.Lerp(7.5f, 10f, (1f - this.render_level_up_anitime / this.level_up_change_time) * 2f);
                    }
                    else
                    {
                        num7 = Mathf.Lerp(10f, 7.5f, 1f - 2f * this.render_level_up_anitime / this.level_up_change_time);
                    }
                    base.transform.Find("LvText").localScale = Vector3.one * num7;
                    base.transform.Find("LvUpText").localScale = Vector3.one * num7;
                }
            }
            // A zero requirement draws the bar as full, as in the pet bar and Start.
            float num8 = (num2 == 0) ? 1f : ((float)num6 / (float)num2);
            // InnerRight goes to the left end plus the bar's span times the fraction, and
            // InnerMiddle's x scale becomes its prefab scale times the fraction. For example, with
            // a left end of -46, a right end of 60 and a fraction of 0.5, InnerRight goes to 7.
            TransformExtension.SetRightPosX(base.transform.Find("EXPProgressBar/InnerRight"), this.progress_bar_left_pos + (this.progress_bar_right_pos - this.progress_bar_left_pos) * num8);
            TransformExtension.SetScaleX(base.transform.Find("EXPProgressBar/InnerMiddle"), this.progress_bar_middle_scale * num8);
        }

        /// <summary>
        /// Fills the pet bar the same way as the player bar, using requirements and the maximum
        /// level from the current pet, and stores pet level and experience in LevelGeneralLogicV2.
        /// A pet level gain scales PetLvUpText and spawns the particle but does not set
        /// should_init, so it never opens the level-up page. The bar is drawn with the player bar's
        /// geometry.
        /// </summary>
        private void RefreshPetLevelUpProgress()
        {
            int num = LevelGeneralLogicV2.GetPetLevel();
            int num2 = PetGeneralLogic.CurrentPet.GetLevelUpExp(num);
            float num3 = LevelGeneralLogicV2.GetPetExp();
            int num4 = (!this.skipAnimation) ? LevelGeneralLogicV2.GetPetExpReward() : 0;
            float num5 = (float)num4 * Time.deltaTime / this.num_change_time;
            float num6 = (num != PetGeneralLogic.CurrentPet.GetMaxLevel()) ? (num3 + num5) : ((float)num2);

            if (num6 > (float)num2)
            {
                num6 -= (float)num2;
                num2 = PetGeneralLogic.CurrentPet.GetLevelUpExp(num + 1);
                LevelGeneralLogicV2.SetPetLevel(num + 1);
                LevelGeneralLogicV2.SetPetExp(num6);
                base.transform.Find("PetLvUpText").localScale = Vector3.one * 7.5f;
                CommonMenuUIData.SetText(base.transform.Find("PetLvText"), LocalizationGeneralLogicData.GetStateDescription(LV_TEXT_ID) + LevelGeneralLogicV2.GetPetLevel(), CommonMenuUIData._white, true);
                if (!this.skipAnimation)
                {
                    this.render_pet_level_up_anitime = this.level_up_change_time;
                    GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().Load("Effect/PureParticle/ProgressBarAniParticle")) as GameObject;
                    gameObject.transform.position = base.transform.Find("PetEXPProgressBar").position + new Vector3(100f, 0f, -0.01f);
                    gameObject.renderer.materials[0].renderQueue = 3100;
                }
            }
            else
            {
                LevelGeneralLogicV2.SetPetExp(num6);
                if (this.render_pet_level_up_anitime > 0f)
                {
                    this.render_pet_level_up_anitime = ((this.render_pet_level_up_anitime - Time.deltaTime < 0f) ? 0f : (this.render_pet_level_up_anitime - Time.deltaTime));

                    float num7;
                    if (this.render_pet_level_up_anitime > this.level_up_change_time / 2f)
                    {
                        num7 = Mathf.Lerp(7.5f, 10f, (1f - this.render_pet_level_up_anitime / this.level_up_change_time) * 2f);
                    }
                    else
                    {
                        num7 = Mathf.Lerp(10f, 7.5f, 1f - 2f * this.render_pet_level_up_anitime / this.level_up_change_time);
                    }
                    base.transform.Find("PetLvText").localScale = Vector3.one * num7;
                    base.transform.Find("PetLvUpText").localScale = Vector3.one * num7;
                }
            }

            float num8 = (num2 == 0) ? 1f : ((float)num6 / (float)num2);
            TransformExtension.SetRightPosX(base.transform.Find("PetEXPProgressBar/InnerRight"), this.progress_bar_left_pos + (this.progress_bar_right_pos - this.progress_bar_left_pos) * num8);
            TransformExtension.SetScaleX(base.transform.Find("PetEXPProgressBar/InnerMiddle"), this.progress_bar_middle_scale * num8);
        }

        /// <summary>
        /// Shows GeneralFG, moves this page behind it, creates the player level-up page if none
        /// exists and inits it. It then waits at most offset_time seconds (5 s in the animated
        /// sequence) for that page to close, destroys the page if it is still there, and restores
        /// the saved z positions. Update's countdown stays paused while the page exists.
        /// </summary>
        [DebuggerHidden]
        public IEnumerator InitLevelUp()
        {
            GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.Scale;
            this.HideBehindFG();
            if (GameObject.FindWithTag("PlayerLevelUpPageManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/Map/PlayerLevelUpPageManager")).name = "PlayerLevelUpPageManager";
            }
            GameObject.FindWithTag("PlayerLevelUpPageManager").GetComponent<MonoPlayerLevelUpPageManager>().Init();
            yield return base.StartCoroutine(this.WaitForFinish(offset_time, () => GameObject.FindWithTag("PlayerLevelUpPageManager") == null));
            if (GameObject.FindWithTag("PlayerLevelUpPageManager") != null)
            {
                GameObject.FindWithTag("PlayerLevelUpPageManager").GetComponent<MonoPlayerLevelUpPageManager>().Destroy();
            }
            this.UnHideBehindFG();
        }

        /// <summary>
        /// Polls predicate once per frame, after subtracting deltaTime, and ends as soon as it
        /// returns true; otherwise it ends after existTime seconds. For example, with existTime 5
        /// at 60 fps it checks about 300 times; with 0.001 it checks once, yields one frame and
        /// ends; with 0 or less it ends without checking at all.
        /// </summary>
        [DebuggerHidden]
        public IEnumerator WaitForFinish(float existTime, Func<bool> predicate)
        {
            float remainTime = existTime;
            while (remainTime > 0f)
            {
                remainTime -= Time.deltaTime;
                if (predicate())
                {
                    yield break;
                }
                yield return null;
            }
        }

        /// <summary>
        /// Three reveal steps, each waiting for the countdown and then restarting it: the coin
        /// counter, the experience counter, and then the level label with the bar. The counters
        /// count from 0 up to the reward over num_change_time, shown as the localized label
        /// followed by the number.
        /// </summary>
        private void RefreshSoftCoin()
        {
            if (base.transform.Find("SoftCoinText").localScale == Vector3.zero && this.render_time <= 0f)
            {
                int value = LevelGeneralLogicV2.GetSoftCoinReward();
                if (this.textNumIncrement != null)
                {
                    this.textNumIncrement.Start(base.transform.Find("SoftCoinText"), this.num_change_time, 0, value, LocalizationGeneralLogicData.GetStateDescription(SOFT_COIN_TEXT_ID) + " {0}", CommonMenuUIData._white, true);
                }

                base.transform.Find("SoftCoinText").localScale = Vector3.one * 7.5f;

                // Buff texts appear only when HasBuff is true, and PetEXPBuffText also needs a
                // pet.
                if (LevelGeneralLogicV2.HasBuff())
                {
                    base.transform.Find("SoftCoinBuffText").localScale = Vector3.one * 7.5f;
                }
                this.render_time = this.text_show_time;
            }
            if (base.transform.Find("EXPText").localScale == Vector3.zero && this.render_time <= 0f)
            {
                int value2 = LevelGeneralLogicV2.GetExpReward();
                if (this.textNumIncrement != null)
                {
                    this.textNumIncrement.Start(base.transform.Find("EXPText"), this.num_change_time, 0, value2, LocalizationGeneralLogicData.GetStateDescription(EXP_TEXT_ID) + " {0}", CommonMenuUIData._white, true);
                }
                base.transform.Find("EXPText").localScale = Vector3.one * 7.5f;
                if (LevelGeneralLogicV2.HasBuff())
                {
                    base.transform.Find("EXPBuffText").localScale = Vector3.one * 7.5f;
                    if (PetGeneralLogic.HasPet())
                    {
                        base.transform.Find("PetEXPBuffText").localScale = Vector3.one * 7.5f;
                    }
                }
                this.render_time = this.text_show_time;
            }
            if (base.transform.Find("LvText").localScale == Vector3.zero && this.render_time <= 0f)
            {
                base.transform.Find("LvText").localScale = Vector3.one * 7.5f;
                base.transform.Find("EXPProgressBar").localScale = Vector3.one;
                this.render_time = this.text_show_time;
                // Without a pet the bar animation starts here. With a pet, RefreshPetEXP starts it
                // once the pet rows are shown, so both bars animate together.
                if (!PetGeneralLogic.HasPet())
                {
                    this.level_up_anitime = this.num_change_time;
                }
            }
        }

        /// <summary>
        /// Two more reveal steps that come after the player rows. First the pet experience counter
        /// counts from 0 to the reward, with a negative reward shown as 0. Then the pet level and
        /// its bar appear, and that starts the animation for both bars.
        /// </summary>
        private void RefreshPetEXP()
        {
            if (base.transform.Find("PetEXPText").localScale == Vector3.zero && this.render_time <= 0f)
            {
                int value = Mathf.Max(LevelGeneralLogicV2.GetPetExpReward(), 0);
                if (this.textNumIncrement != null)
                {
                    this.textNumIncrement.Start(base.transform.Find("PetEXPText"), this.num_change_time, 0, value, LocalizationGeneralLogicData.GetStateDescription(PET_EXP_TEXT_ID) + " {0}", CommonMenuUIData._white, true);
                }
                base.transform.Find("PetEXPText").localScale = Vector3.one * 7.5f;
                this.render_time = this.text_show_time;
            }
            if (base.transform.Find("PetLvText").localScale == Vector3.zero && this.render_time <= 0f)
            {
                base.transform.Find("PetLvText").localScale = Vector3.one * 7.5f;
                base.transform.Find("PetEXPProgressBar").localScale = Vector3.one;
                this.render_time = this.text_show_time;

                this.level_up_anitime = this.num_change_time;
            }
        }

        /// <summary>
        /// Progress is stored in tenths of a percent, so 37 shows "+3.7%". The contribution counts
        /// up from 0 when it is above zero and is hidden otherwise, which matches the heading
        /// placement InitEquipmentText chose.
        /// </summary>
        private void InitCommunityLevelResult()
        {
            base.transform.Find("CommunityLevelResult").localScale = Vector3.one;
            int num = LevelGeneralLogicV2.GetCommunityProgress();
            string str = LocalizationGeneralLogicData.GetStateDescription(COMMUNITY_LEVEL_PROGRESS_TEXT_ID) + " +" + ((float)num / 10f).ToString("0.0") + "%";
            CommonMenuUIData.SetText(base.transform.Find("CommunityLevelResult/AddProgressText"), str, CommonMenuUIData._white, true);
            int num2 = LevelGeneralLogicV2.GetCommunityContribution();
            if (num2 > 0)
            {
                if (this.textNumIncrement != null)
                {
                    this.textNumIncrement.Start(base.transform.Find("CommunityLevelResult/AddContributionText"), this.num_change_time, 0, num2, LocalizationGeneralLogicData.GetStateDescription(COMMUNITY_LEVEL_CONTRIBUTION_TEXT_ID) + " {0}", CommonMenuUIData._white, true);
                }
            }
            else
            {
                base.transform.Find("CommunityLevelResult/AddContributionText").localScale = Vector3.zero;
            }
        }

        /// <summary>
        /// Shows the panel and counts the infinite points up from 0 after the localized point
        /// label. Update restarts the countdown after this call.
        /// </summary>
        private void InitInfiniteLevelResult()
        {
            base.transform.Find("InfiniteLevelResult").localScale = Vector3.one;
            int value = LevelGeneralLogicV2.GetInfinitePoint();

            if (this.textNumIncrement != null)
            {
                this.textNumIncrement.Start(base.transform.Find("InfiniteLevelResult/InfinitePtText"), this.num_change_time, 0, value, LocalizationGeneralLogicData.GetStateDescription(POINT_TEXT_ID) + " {0}", CommonMenuUIData._white, true);
            }
        }

        /// <summary>
        /// Shows the panel, sets its label, and counts the inside-world point up from 0 in yellow.
        /// </summary>
        private void InitInsideInfiniteLevelResult()
        {
            base.transform.Find("InsideInfiniteLevelResult").localScale = Vector3.one;
            CommonMenuUIData.SetText(base.transform.Find("InsideInfiniteLevelResult/PointLabelText"), POINT_LABEL_TEXT_ID, CommonMenuUIData._white, true, new object[0]);
            int value = LevelGeneralLogicV2.GetInsideWorldPoint();
            if (this.textNumIncrement != null)
            {
                this.textNumIncrement.Start(base.transform.Find("InsideInfiniteLevelResult/PointNumText"), this.num_change_time, 0, value, "{0}", CommonMenuUIData._yellow, true);
            }
        }

        /// <summary>
        /// Shows the panel with its three labels and starts three counters on the shared counter in
        /// the same frame, so damage, time and points count up together.
        /// </summary>
        private void InitWorldBossLevelResult()
        {
            int num = LevelGeneralLogicV2.GetWorldBossDamage();
            int num2 = LevelGeneralLogicV2.GetWorldBossTime();
            int num3 = LevelGeneralLogicV2.GetWorldBossPoint();
            base.transform.Find("WorldBossLevelResult").localScale = Vector3.one;
            CommonMenuUIData.SetText(base.transform.Find("WorldBossLevelResult/DamageText"), DAMAGE_TEXT_ID, CommonMenuUIData._white, true, new object[0]);
            CommonMenuUIData.SetText(base.transform.Find("WorldBossLevelResult/TimeText"), TIME_TEXT_ID, CommonMenuUIData._white, true, new object[0]);
            CommonMenuUIData.SetText(base.transform.Find("WorldBossLevelResult/PointsText"), POINTS_TEXT_ID, CommonMenuUIData._white, true, new object[0]);
            if (this.textNumIncrement != null)
            {
                this.textNumIncrement.Start(base.transform.Find("WorldBossLevelResult/DamageValueText"), this.num_change_time, 0, num, "{0}", CommonMenuUIData._yellow, false);
                this.textNumIncrement.Start(base.transform.Find("WorldBossLevelResult/TimeValueText"), this.num_change_time, 0, num2, "{0}", CommonMenuUIData._yellow, false);
                this.textNumIncrement.Start(base.transform.Find("WorldBossLevelResult/PointsValueText"), this.num_change_time, 0, num3, "{0}", CommonMenuUIData._yellow, false);
            }
        }

        /// <summary>
        /// Four steps, each waiting for the countdown: the challenge list with the base points,
        /// shown for 3 s; then the ratio and final points, for 2.5 s; then the rank icon, for 1.5
        /// s; then the coin reward. Each step's done flag is a different child's scale, so
        /// ChallengeRatioLabelText, RankIcon and CoinLabelText must start at zero scale in the
        /// prefab, because nothing here hides them first.
        /// </summary>
        private void InitInsideWorldLevelResult()
        {
            if (this.render_time <= 0f && base.transform.Find("InsideWorldLevelResult").localScale == Vector3.zero)
            {
                base.transform.Find("InsideWorldLevelResult").localScale = Vector3.one;
                List<InsideChallengeItem> list = LevelGeneralLogicV2.GetInsideChallenges();
                float num = InsideWorldConfigData.ChallengeCount2Ratio[list.Count];
                // Base points are the final points divided by the ratio for the challenge count,
                // truncated: 1000 final points with a ratio of 1.5 shows 666. ChallengeCount2Ratio
                // needs an entry for every possible challenge count.
                int value = (int)((float)LevelGeneralLogicV2.GetInsideWorldPoint() / num);
                CommonMenuUIData.SetText(base.transform.Find("InsideWorldLevelResult/PointLabelText"), POINT_LABEL_TEXT_ID, CommonMenuUIData._white, true, new object[0]);
                CommonMenuUIData.SetText(base.transform.Find("InsideWorldLevelResult/ChallengeRatioText"), string.Format("x{0:f1}", num), CommonMenuUIData._yellow, true);
                if (this.textNumIncrement != null)
                {
                    this.textNumIncrement.Start(base.transform.Find("InsideWorldLevelResult/PointNumText"), this.num_change_time, 0, value, "{0}", CommonMenuUIData._yellow, false);
                }
                base.transform.Find("InsideWorldLevelResult/ChallengeList").localScale = Vector3.one;
                CommonMenuUIData.SetText(base.transform.Find("InsideWorldLevelResult/ChallengeList/LabelText"), CHALLENGE_NAME, CommonMenuUIData._white, true, new object[0]);
                // Challenge rows are numbered from 1, so the prefab needs Challenge1Text through
                // ChallengeNText for N challenges.
                for (int i = 1; i <= list.Count; i++)
                {
                    CommonMenuUIData.SetText(base.transform.Find(string.Concat(new object[]
                    {
                        "InsideWorldLevelResult/ChallengeList/Challenge",
                        i,
                        "Text"
                    })), string.Concat(new object[]
                    {
                        i,
                        ". ",
                        list[i - 1].GetDescription()
                    }), CommonMenuUIData._yellow, true);
                    base.transform.Find(string.Concat(new object[]
                    {
                        "InsideWorldLevelResult/ChallengeList/Challenge",
                        i,
                        "Text"
                    })).localScale = Vector3.one * 7.5f;
                }
                this.render_time = 3f;
            }
            if (this.render_time <= 0f && base.transform.Find("InsideWorldLevelResult/ChallengeRatioLabelText").localScale == Vector3.zero)
            {
                // Hides the challenge list and shows the ratio and final points. The final points
                // count up from 0 to the stored inside-world point.
                base.transform.Find("InsideWorldLevelResult/ChallengeList").localScale = Vector3.zero;
                CommonMenuUIData.SetText(base.transform.Find("InsideWorldLevelResult/ChallengeRatioLabelText"), CHALLENGE_MULTIPLY_RATIO, CommonMenuUIData._white, true, new object[0]);
                CommonMenuUIData.SetText(base.transform.Find("InsideWorldLevelResult/FinalPtLabelText"), FINAL_POINT_AWARD, CommonMenuUIData._white, true, new object[0]);
                base.transform.Find("InsideWorldLevelResult/ChallengeRatioLabelText").localScale = Vector3.one * 7.5f;
                base.transform.Find("InsideWorldLevelResult/ChallengeRatioText").localScale = Vector3.one * 7.5f;
                base.transform.Find("InsideWorldLevelResult/FinalPtLabelText").localScale = Vector3.one * 7.5f;
                base.transform.Find("InsideWorldLevelResult/FinalPtNumText").localScale = Vector3.one * 7.5f;
                int value2 = LevelGeneralLogicV2.GetInsideWorldPoint();
                if (this.textNumIncrement != null)
                {
                    this.textNumIncrement.Start(base.transform.Find("InsideWorldLevelResult/FinalPtNumText"), this.num_change_time, 0, value2, "{0}", CommonMenuUIData._yellow, false);
                }
                this.render_time = 2.5f;
            }
            if (this.render_time <= 0f && base.transform.Find("InsideWorldLevelResult/RankIcon").localScale == Vector3.zero)
            {
                base.transform.Find("InsideWorldLevelResult/RankIcon").localScale = Vector3.one;
                bool flag = false;
                // Ranks 1 to 4 show C, B, A and S. Any other rank shows the empty icon and spawns
                // no particle.
                switch (LevelGeneralLogicV2.GetInsideWorldRank())
                {
                    case 1:
                        base.transform.Find("InsideWorldLevelResult/RankIcon/C").localScale = Vector3.one;
                        flag = true;
                        break;
                    case 2:
                        base.transform.Find("InsideWorldLevelResult/RankIcon/B").localScale = Vector3.one;
                        flag = true;
                        break;
                    case 3:
                        base.transform.Find("InsideWorldLevelResult/RankIcon/A").localScale = Vector3.one;
                        flag = true;
                        break;
                    case 4:
                        base.transform.Find("InsideWorldLevelResult/RankIcon/S").localScale = Vector3.one;
                        flag = true;
                        break;
                }
                if (flag)
                {
                    GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().Load("Effect/PureParticle/InfiniteScoreAniParticle")) as GameObject;
                    gameObject.transform.position = base.transform.Find("InsideWorldLevelResult/RankIcon").position + new Vector3(0f, 0f, -0.1f);
                    gameObject.renderer.materials[0].renderQueue = 3100;
                }
                this.render_time = 1.5f;
            }
            // The last step shows the extra-reward label, the coin icon and the coin count, which
            // counts from 0 after an "x".
            if (this.render_time <= 0f && base.transform.Find("InsideWorldLevelResult/CoinLabelText").localScale == Vector3.zero)
            {
                CommonMenuUIData.SetText(base.transform.Find("InsideWorldLevelResult/CoinLabelText"), EXTRA_REWARD, CommonMenuUIData._white, true, new object[0]);
                base.transform.Find("InsideWorldLevelResult/CoinLabelText").localScale = Vector3.one * 7.5f;
                base.transform.Find("InsideWorldLevelResult/CoinIcon").localScale = Vector3.one;
                base.transform.Find("InsideWorldLevelResult/CoinNumText").localScale = Vector3.one * 7.5f;
                int value3 = LevelGeneralLogicV2.GetInsideWorldCoin();
                if (this.textNumIncrement != null)
                {
                    this.textNumIncrement.Start(base.transform.Find("InsideWorldLevelResult/CoinNumText"), this.num_change_time, 0, value3, "x{0}", CommonMenuUIData._yellow, false);
                }
                this.render_time = this.text_show_time;
            }
        }

        /// <summary>
        /// Three steps, each waiting for the countdown: run time, then event points, then the rank
        /// icon. Ranks 1 to 4 show C, B, A and S, and only those spawn the particle.
        /// </summary>
        private void InitRunRunRunLevelResult()
        {
            if (this.render_time <= 0f && base.transform.Find("RunRunRunLevelResult").localScale == Vector3.zero)
            {
                base.transform.Find("RunRunRunLevelResult").localScale = Vector3.one;
                base.transform.Find("RunRunRunLevelResult/TimeLabelText").localScale = Vector3.one * 7.5f;
                base.transform.Find("RunRunRunLevelResult/TimeNumText").localScale = Vector3.one * 7.5f;

                CommonMenuUIData.SetText(base.transform.Find("RunRunRunLevelResult/TimeLabelText"), TIME_TEXT_ID, CommonMenuUIData._white, true, new object[0]);
                int value = LevelGeneralLogicV2.GetRunTime();
                if (this.textNumIncrement != null)
                {
                    this.textNumIncrement.Start(base.transform.Find("RunRunRunLevelResult/TimeNumText"), this.num_change_time, 0, value, "{0}", CommonMenuUIData._yellow, false);
                }
                this.render_time = this.text_show_time;
            }
            if (this.render_time <= 0f && base.transform.Find("RunRunRunLevelResult/PointLabelText").localScale == Vector3.zero)
            {
                base.transform.Find("RunRunRunLevelResult/PointLabelText").localScale = Vector3.one * 7.5f;
                base.transform.Find("RunRunRunLevelResult/PointNumText").localScale = Vector3.one * 7.5f;
                CommonMenuUIData.SetText(base.transform.Find("RunRunRunLevelResult/PointLabelText"), POINTS_TEXT_ID, CommonMenuUIData._white, true, new object[0]);
                int value2 = LevelGeneralLogicV2.GetEventPoint();
                if (this.textNumIncrement != null)
                {
                    this.textNumIncrement.Start(base.transform.Find("RunRunRunLevelResult/PointNumText"), this.num_change_time, 0, value2, "{0}", CommonMenuUIData._yellow, false);
                }
                this.render_time = this.text_show_time;
            }
            if (this.render_time <= 0f && base.transform.Find("RunRunRunLevelResult/RankIcon").localScale == Vector3.zero)
            {
                base.transform.Find("RunRunRunLevelResult/RankLabelText").localScale = Vector3.one * 7.5f;
                CommonMenuUIData.SetText(base.transform.Find("RunRunRunLevelResult/RankLabelText"), RANK_TEXT_ID, CommonMenuUIData._white, true, new object[0]);
                base.transform.Find("RunRunRunLevelResult/RankIcon").localScale = Vector3.one;
                bool flag = false;
                switch (LevelGeneralLogicV2.GetEventRank())
                {
                    case 1:
                        base.transform.Find("RunRunRunLevelResult/RankIcon/C").localScale = Vector3.one;
                        flag = true;
                        break;
                    case 2:
                        base.transform.Find("RunRunRunLevelResult/RankIcon/B").localScale = Vector3.one;
                        flag = true;
                        break;
                    case 3:
                        base.transform.Find("RunRunRunLevelResult/RankIcon/A").localScale = Vector3.one;
                        flag = true;
                        break;
                    case 4:
                        base.transform.Find("RunRunRunLevelResult/RankIcon/S").localScale = Vector3.one;
                        flag = true;
                        break;
                }
                if (flag)
                {
                    GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().Load("Effect/PureParticle/InfiniteScoreAniParticle")) as GameObject;
                    gameObject.transform.position = base.transform.Find("RunRunRunLevelResult/RankIcon").position + new Vector3(0f, 0f, -0.1f);
                    gameObject.renderer.materials[0].renderQueue = 3100;
                }
                this.render_time = this.text_show_time;
            }
        }

        /// <summary>
        /// Three steps: event points, then coins, then the rank icon with the same 1 to 4 mapping.
        /// The literal 19919 equals HAUNTED_HOUSE_POINT_TEXT_ID. The coin count is written at once
        /// as "X n" rather than counted up.
        /// </summary>
        private void InitHauntedHouseLevelResult()
        {
            if (this.render_time <= 0f && base.transform.Find("HauntedHouseLevelResult").localScale == Vector3.zero)
            {
                base.transform.Find("HauntedHouseLevelResult").localScale = Vector3.one;
                base.transform.Find("HauntedHouseLevelResult/PointLabelText").localScale = Vector3.one * 7.5f;
                base.transform.Find("HauntedHouseLevelResult/PointNumText").localScale = Vector3.one * 7.5f;
                CommonMenuUIData.SetText(base.transform.Find("HauntedHouseLevelResult/PointLabelText"), 19919, CommonMenuUIData._white, true, new object[0]);
                int value = LevelGeneralLogicV2.GetEventPoint();
                if (this.textNumIncrement != null)
                {
                    this.textNumIncrement.Start(base.transform.Find("HauntedHouseLevelResult/PointNumText"), this.num_change_time, 0, value, "{0}", CommonMenuUIData._yellow, false);
                }
                this.render_time = this.text_show_time;
            }
            if (this.render_time <= 0f && base.transform.Find("HauntedHouseLevelResult/CoinLabelText").localScale == Vector3.zero)
            {
                base.transform.Find("HauntedHouseLevelResult/CoinLabelText").localScale = Vector3.one * 7.5f;
                base.transform.Find("HauntedHouseLevelResult/CoinNumText").localScale = Vector3.one * 7.5f;
                base.transform.Find("HauntedHouseLevelResult/CoinIcon").localScale = Vector3.one;
                CommonMenuUIData.SetText(base.transform.Find("HauntedHouseLevelResult/CoinLabelText"), HAUNTED_HOUSE_COIN_TEXT_ID, CommonMenuUIData._white, true, new object[0]);
                int value2 = LevelGeneralLogicV2.GetAdditionalStoryCoin(AdditionalStoryType.HauntedHouse);
                CommonMenuUIData.SetText(base.transform.Find("HauntedHouseLevelResult/CoinNumText"), string.Format("X {0}", value2), CommonMenuUIData._yellow, true);
                this.render_time = this.text_show_time;
            }
            if (this.render_time <= 0f && base.transform.Find("HauntedHouseLevelResult/RankIcon").localScale == Vector3.zero)
            {
                base.transform.Find("HauntedHouseLevelResult/RankLabelText").localScale = Vector3.one * 7.5f;
                CommonMenuUIData.SetText(base.transform.Find("HauntedHouseLevelResult/RankLabelText"), RANK_TEXT_ID, CommonMenuUIData._white, true, new object[0]);
                base.transform.Find("HauntedHouseLevelResult/RankIcon").localScale = Vector3.one;
                bool flag = false;
                switch (LevelGeneralLogicV2.GetEventRank())
                {
                    case 1:
                        base.transform.Find("HauntedHouseLevelResult/RankIcon/C").localScale = Vector3.one;
                        flag = true;
                        break;
                    case 2:
                        base.transform.Find("HauntedHouseLevelResult/RankIcon/B").localScale = Vector3.one;
                        flag = true;
                        break;
                    case 3:
                        base.transform.Find("HauntedHouseLevelResult/RankIcon/A").localScale = Vector3.one;
                        flag = true;
                        break;
                    case 4:
                        base.transform.Find("HauntedHouseLevelResult/RankIcon/S").localScale = Vector3.one;
                        flag = true;
                        break;
                }
                if (flag)
                {
                    GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().Load("Effect/PureParticle/InfiniteScoreAniParticle")) as GameObject;
                    gameObject.transform.position = base.transform.Find("HauntedHouseLevelResult/RankIcon").position + new Vector3(0f, 0f, -0.1f);
                    gameObject.renderer.materials[0].renderQueue = 3100;
                }
                this.render_time = this.text_show_time;
            }
        }

        /// <summary>
        /// A single step. The label and ratio follow the chapter's own stage type from stage_map:
        /// 721 or 723 uses MEDIUM_POINT_MAP_TEXT_ID, 722 uses HIGH_POINT_MAP_TEXT_ID, and any other
        /// type keeps label ID 0 and a ratio of 0. The ratio counts up to its floored percentage,
        /// so 0.876 shows 87%.
        /// </summary>
        private void InitDeepSeaLevelResult()
        {
            if (this.render_time <= 0f && base.transform.Find("DeepSeaLevelResult").localScale == Vector3.zero)
            {
                base.transform.Find("DeepSeaLevelResult").localScale = Vector3.one;
                base.transform.Find("DeepSeaLevelResult/CompleteRatioLabelText").localScale = Vector3.one * 7.5f;
                base.transform.Find("DeepSeaLevelResult/CompleteRatioNumText").localScale = Vector3.one * 7.5f;
                int num = 0;
                float num2 = 0f;
                if (MapGeneralLogicDataV2.stage_map[this.chapterID].GetStageType() == 721 || MapGeneralLogicDataV2.stage_map[this.chapterID].GetStageType() == 723)
                {
                    num = MEDIUM_POINT_MAP_TEXT_ID;
                    num2 = DeepSeaGeneralLogic.GetCompleteRatio(this.chapterID, new int?(LevelGeneralLogicV2.zob()));
                }
                else if (MapGeneralLogicDataV2.stage_map[this.chapterID].GetStageType() == 722)
                {
                    num = HIGH_POINT_MAP_TEXT_ID;
                    num2 = DeepSeaGeneralLogic.GetCompleteRatio(this.chapterID, new int?(LevelGeneralLogicV2.zob()));
                }
                CommonMenuUIData.SetText(base.transform.Find("DeepSeaLevelResult/CompleteRatioLabelText"), num, CommonMenuUIData._white, true, new object[0]);
                if (this.textNumIncrement != null)
                {
                    this.textNumIncrement.Start(base.transform.Find("DeepSeaLevelResult/CompleteRatioNumText"), this.num_change_time, 0, Mathf.FloorToInt(num2 * 100f), "{0}%", CommonMenuUIData._yellow, false);
                }

                this.render_time = this.text_show_time;
            }
        }

        /// <summary>
        /// Sets the panel's scale on every call. The point step checks only its label's scale, not
        /// the countdown, so the points appear in the first frame after the bar animation. The rank
        /// step then waits one interval and uses the same 1 to 4 mapping to C, B, A and S.
        /// </summary>
        private void InitCarnivalLevelResult()
        {
            base.transform.Find("CarnivalLevelResult").localScale = Vector3.one;
            if (base.transform.Find("CarnivalLevelResult/PointLabelText").localScale == Vector3.zero)
            {
                base.transform.Find("CarnivalLevelResult/PointLabelText").localScale = Vector3.one * 7.5f;
                base.transform.Find("CarnivalLevelResult/PointNumText").localScale = Vector3.one * 7.5f;
                CommonMenuUIData.SetText(base.transform.Find("CarnivalLevelResult/PointLabelText"), POINTS_TEXT_ID, CommonMenuUIData._white, true, new object[0]);
                int value = LevelGeneralLogicV2.GetCarnivalPoint();
                if (this.textNumIncrement != null)
                {
                    this.textNumIncrement.Start(base.transform.Find("CarnivalLevelResult/PointNumText"), this.num_change_time, 0, value, "{0}", CommonMenuUIData._yellow, false);
                }
                this.render_time = this.text_show_time;
            }
            if (this.render_time <= 0f && base.transform.Find("CarnivalLevelResult/RankIcon").localScale == Vector3.zero)
            {
                base.transform.Find("CarnivalLevelResult/RankLabelText").localScale = Vector3.one * 7.5f;
                CommonMenuUIData.SetText(base.transform.Find("CarnivalLevelResult/RankLabelText"), RANK_TEXT_ID, CommonMenuUIData._white, true, new object[0]);
                base.transform.Find("CarnivalLevelResult/RankIcon").localScale = Vector3.one;
                bool flag = false;
                switch (LevelGeneralLogicV2.GetCarnivalRank())
                {
                    case 1:
                        base.transform.Find("CarnivalLevelResult/RankIcon/C").localScale = Vector3.one;
                        flag = true;
                        break;
                    case 2:
                        base.transform.Find("CarnivalLevelResult/RankIcon/B").localScale = Vector3.one;
                        flag = true;
                        break;
                    case 3:
                        base.transform.Find("CarnivalLevelResult/RankIcon/A").localScale = Vector3.one;
                        flag = true;
                        break;
                    case 4:
                        base.transform.Find("CarnivalLevelResult/RankIcon/S").localScale = Vector3.one;
                        flag = true;
                        break;
                }
                if (flag)
                {
                    GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().Load("Effect/PureParticle/InfiniteScoreAniParticle")) as GameObject;
                    gameObject.transform.position = base.transform.Find("CarnivalLevelResult/RankIcon").position + new Vector3(0f, 0f, -0.1f);
                    gameObject.renderer.materials[0].renderQueue = 3100;
                }
                this.render_time = this.text_show_time;
            }
        }

        public void NullButtonCallBack()
        {
        }

        /// <summary>
        /// Destroys this page first. UnityEngine.Object.Destroy takes effect at the end of the
        /// frame, so the rest of the method still runs. Type 6 opens the emblem dialog in mode 3 if
        /// none is open; other types destroy any map page and then open the equipment detail page.
        /// </summary>
        public void EquipmentFrameButtonCallBack(EquipmentMetaBase equipBase)
        {
            Destroy();
            if (equipBase.GetEquipmentType() == 6)
            {
                if (GameObject.FindWithTag("ViewEmblemDetailDialog") == null)
                {
                    UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/Emblem/ViewEmblemDetailDialog")).name = "ViewEmblemDetailDialog";
                    GameObject.FindWithTag("ViewEmblemDetailDialog").GetComponent<MonoViewEmblemDetailDialog>().Init(equipBase.GetEquipmentID(), 3);
                }
            }
            else
            {
                if (GameObject.FindWithTag("MapPageManager"))
                {
                    GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Destroy();
                }
                // The existence check uses the object's name, but the page is then fetched by tag,
                // so the prefab must carry the EquipmentDetailPageManager tag.
                if (GameObject.Find("EquipmentDetailPageManager") == null)
                {
                    UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/Equipment/EquipmentDetailPageManager")).name = "EquipmentDetailPageManager";
                    // Type 9 shows its pet chip count and raises the passed object's level to its
                    // maximum before display, which changes equipBase itself.
                    if (equipBase.GetEquipmentType() == 9)
                    {
                        GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().SetDisplayPetChipNum(equipBase.GetPetChipNum());
                        equipBase.SetLevel(equipBase.GetMaxLevel());
                    }

                    GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().InitForFriendItemDetail(equipBase, null, 28);
                }
            }
        }

        /// <summary>
        /// Destroys the page before checking the scenario, so an invalid scenario throws only after
        /// teardown. It then opens a friend detail dialog when the helper is neither the player nor
        /// a friend, or in chapter 1 while the tutorial is unfinished; otherwise nothing opens
        /// here.
        /// </summary>
        public void BackCallBack()
        {
            Destroy();
            switch (this.type)
            {
                case FROM_MAP_TO_LEVEL_END:
                    break;
                case FROM_OTHER_TO_LEVEL_END:
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            if ((PlayerGeneralLogicV2.GetPlayerID() != LevelGeneralLogicV2.GetHelperPlayerID() && FriendGeneralLogicV2.GetFriend(LevelGeneralLogicV2.GetHelperPlayerID()) == null) || (LevelGeneralLogicV2.GetChapterID() == 1 && !TutorialGeneralLogic.IsTutorialFinished()))
            {
                GameObject.Find("GeneralFG").transform.localScale = CommonMenuUIData.Scale;
                if (GameObject.FindWithTag("ViewFriendDetailDialog") == null)
                {
                    UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/Friend/ViewFriendDetailDialog")).name = "ViewFriendDetailDialog";
                    FriendItemV2 friendItemV = FriendGeneralLogicV2.GetFriend(LevelGeneralLogicV2.GetHelperPlayerID());
                    // A helper who is not a friend is rebuilt from the level's helper data: slot 0
                    // holds the main equipment, slots 1 to 3 the first set, 4 to 6 the second set,
                    // and 7 the pet at level 1. Each helper array needs at least 3 entries.
                    if (friendItemV == null)
                    {
                        friendItemV = new FriendItemV2(LevelGeneralLogicV2.GetHelperPlayerID());
                        friendItemV.SetName(LevelGeneralLogicV2.GetHelperName());
                        friendItemV.SetEquipmentSlot(0, LevelGeneralLogicV2.GetHelperMainEquipID(), LevelGeneralLogicV2.GetHelperMainEquipLevel());
                        friendItemV.SetEquipmentSlot(1, LevelGeneralLogicV2.GetHelperFirstEquipIDs()[0], LevelGeneralLogicV2.GetHelperFirstEquipLevels()[0]);
                        friendItemV.SetEquipmentSlot(2, LevelGeneralLogicV2.GetHelperFirstEquipIDs()[1], LevelGeneralLogicV2.GetHelperFirstEquipLevels()[1]);
                        friendItemV.SetEquipmentSlot(3, LevelGeneralLogicV2.GetHelperFirstEquipIDs()[2], LevelGeneralLogicV2.GetHelperFirstEquipLevels()[2]);
                        friendItemV.SetEquipmentSlot(4, LevelGeneralLogicV2.GetHelperSecondEquipIDs()[0], LevelGeneralLogicV2.GetHelperSecondEquipLevels()[0]);
                        friendItemV.SetEquipmentSlot(5, LevelGeneralLogicV2.GetHelperSecondEquipIDs()[1], LevelGeneralLogicV2.GetHelperSecondEquipLevels()[1]);
                        friendItemV.SetEquipmentSlot(6, LevelGeneralLogicV2.GetHelperSecondEquipIDs()[2], LevelGeneralLogicV2.GetHelperSecondEquipLevels()[2]);
                        friendItemV.SetEquipmentSlot(7, LevelGeneralLogicV2.GetHelperPetID(), 1);
                    }
                    GameObject.FindWithTag("ViewFriendDetailDialog").GetComponent<MonoViewFriendDetailDialog>().Init(0, friendItemV, 4);
                }
            }
        }

        /// <summary>
        /// Hides GeneralFG and tears down the back button, each frame and the counter. The button
        /// and counter are set to null so later checks skip them, and then this object is
        /// destroyed. equip_frame_list must exist, so Init has to have run first.
        /// </summary>
        public void Destroy()
        {
            GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;
            if (this.m_back_button != null)
            {
                this.m_back_button.Destroy();
                this.m_back_button = null;
            }

            int num = 0;
            while (num < this.equip_frame_list.Count)
            {
                this.equip_frame_list[num].Destroy();

                num++;
            }
            this.equip_frame_list.Clear();
            if (this.textNumIncrement != null)
            {
                this.textNumIncrement.Destroy();
                this.textNumIncrement = null;
            }
            UnityEngine.Object.Destroy(base.gameObject);
        }

        /// <summary>
        /// Reuses an open showcase page or creates one, then inits it with the equipment ID and
        /// mode 2. While that page exists, Update's countdown is paused.
        /// </summary>
        private void PushUpEquipShowAniPage(int equipID)
        {
            if (GameObject.FindWithTag("EquipmentShowAniPageManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().Load("MenusV2/Equipment/EquipmentShowAniPageManager")).name = "EquipmentShowAniPageManager";
            }
            GameObject.FindWithTag("EquipmentShowAniPageManager").GetComponent<MonoEquipmentShowAniPageManager>().Init(equipID, 2);
        }

        /// <summary>
        /// Saves the z of the page and the back button and moves both to 150. Calls must pair one
        /// to one with UnHideBehindFG, because a second call before restoring would save 150 as the
        /// backup.
        /// </summary>
        public void HideBehindFG()
        {
            this.backupZBase = base.transform.position.z;
            TransformExtension.SetPosZ(base.transform, 150f);
            if (this.m_back_button != null)
            {
                this.backupZBgButton = this.m_back_button.GetTransform().position.z;
                TransformExtension.SetPosZ(this.m_back_button.GetTransform(), 150f);
            }
        }

        /// <summary>
        /// Restores the saved z values; the button's value is restored only if the button still
        /// exists.
        /// </summary>
        public void UnHideBehindFG()
        {
            TransformExtension.SetPosZ(base.transform, this.backupZBase);
            if (this.m_back_button != null)
            {
                TransformExtension.SetPosZ(this.m_back_button.GetTransform(), this.backupZBgButton);
            }
        }

        /// <summary>
        /// Returns true when any reward has a star value above 0, and false when there are no
        /// rewards.
        /// </summary>
        public bool HasStarEquipment()
        {
            for (int i = 0; i < this.add_equipment_star.Length; i++)
            {
                if (this.add_equipment_star[i] > 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
