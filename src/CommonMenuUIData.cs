/*
 * Holds static helpers and shared values for menu text: asset path constants, integer text and tip
 * IDs, colour presets, two ten-entry tables, and routines that write TextMesh text. Localized text
 * is fetched by ID from LocalizationGeneralLogicData, its #1, #2 markers are filled from
 * arguments, and it is written with an optional font swap and a colour on the renderer's material.
 * Fonts are chosen by GlobalVars.Language and loaded through AssetBundleManager, which also
 * supplies the assets that CreateNewObject clones and names so FindChildByName can find them
 * again. The long tail of one-line methods and properties forwards to these few routines and
 * shared colours.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

namespace QuavaVan
{
    public class CommonMenuUIData
    {
        /// <summary>
        /// Supplies the font that a text setter applies; the setters fall back to
        /// GetCommonMessageFont when none, or null, is given.
        /// </summary>
        public delegate Font OnGetFont();

        /// <summary>
        /// The last segment after the final '/' of these paths is what GetNameFromPath returns, so
        /// CreateNewObject(ConnectionDialogPath) names its clone "ConnectionDialog".
        /// </summary>
        public const string ConnectionDialogPath = "MenusV2/General/ConnectionDialog";

        public const string ErrorDialogPath = "MenusV2/General/ErrorDialog";

        /// <summary>
        /// This path ends in "FrameMark", so an object made from it by the one-argument
        /// CreateNewObject or FindChildByName is named "FrameMark".
        /// </summary>
        public const string FrameMarket = "Menus/Store/FrameMark";

        public const string FreeCoinDialog = "Menus/Store/FreeCoinDialog";

        public const string ChargeDialog = "Menus/Store/ChargeDialog";

        public const string ChargeIAPDialog = "Menus/Store/ChargeIAPDialog";

        public const string ChargeStaminaDialog = "Menus/MapV2/ChargeStaminaDialog";

        public const string DailyBonusDialog = "Menus/MapV2/DailyBonusDialog";

        public const string SetupDialog = "Menus/MapV2/SetupDialog";

        public const string LevelUpDialog = "Menus/MapV2/LevelUpDialog";

        public const string IAPStatusText = "Menus/Store/IAPStatusText";

        public const string HintBubble = "Menus/Store/HintBubble";

        /// <summary>
        /// LinearTimerID and BezierTimerID hold the same value, 1, so a comparison against one also
        /// matches the other.
        /// </summary>
        public const int LinearTimerID = 1;

        public const int BezierTimerID = 1;

        public const string TimeSliderRed = "Menus/Store/StarUp";

        public const string TimeSliderGreen = "Menus/Store/StarDown";

        public const float TimeSliderBottomOrginPercentY = 0.5f;

        public const float TimeSliderDescPercentY = 0f;

        public const float TimeSliderTopOrginPercentY = 0.5f;

        public const int TimeSliderMaxCounter = 9999;

        public const int TimeSliderHistoryUp = 300;

        public const int TimeSliderHistoryDown = -280;

        public const int TimeSliderShowPromptHoldValue = 316;

        public const int TimeSliderHidePromptHoldValue = -312;

        /// <summary>
        /// Several slider values repeat: TimeSliderDown1 and TimeSliderDown31 are both 203,
        /// TimeSliderDown2 and TimeSliderDown32 are both -174, and TimeSliderUp1, TimeSliderDown3
        /// and TimeSliderDown33 are all -140.
        /// </summary>
        public const int TimeSliderUp5 = 289;

        public const int TimeSliderUp4 = 204;

        public const int TimeSliderUp3 = 301;

        public const int TimeSliderUp2 = 236;

        public const int TimeSliderUp1 = -140;

        /// <summary>
        /// TimeSliderBase, TimeSliderBase3 and TimeSliderBase4 are 480, 568 and 512; each is
        /// followed by its own Down values, three for the first two groups and two for the Base4
        /// group.
        /// </summary>
        public const int TimeSliderBase = 480;

        public const int TimeSliderDown1 = 203;

        public const int TimeSliderDown2 = -174;

        public const int TimeSliderDown3 = -140;

        public const int TimeSliderBase3 = 568;

        public const int TimeSliderDown31 = 203;

        public const int TimeSliderDown32 = -174;

        public const int TimeSliderDown33 = -140;

        public const int TimeSliderBase4 = 512;

        public const int TimeSliderDown41 = 267;

        public const int TimeSliderDown42 = -238;

        /// <summary>
        /// Integer text IDs; MenuTextID5 and MenuTextID8 both hold 10040, so passing either to the
        /// ID overload of SetLineTextMeshText fetches the same text.
        /// </summary>
        public const int MenuTextID1 = 10006;

        public const int MenuTextID2 = 10012;

        public const int MenuTextID3 = 10017;

        public const int MenuTextID4 = 10035;

        public const int MenuTextID5 = 10040;

        public const int MenuTextID6 = 10036;

        public const int MenuTextID7 = 10065;

        public const int MenuTextID8 = 10040;

        public const int MenuTextID9 = 10070;

        public const int MenuTextID10 = 10674;

        public const int MenuTextID11 = 10470;

        /// <summary>
        /// Tip IDs do not form one run: 1 to 19, then 379 to 384, then 20 to 30, then blocks in the
        /// 300s, 600s and 1000s with stray values such as 530, 799, 800 and 900, so a MenuTipID
        /// number cannot be turned into its value by arithmetic.
        /// </summary>
        public const int MenuTipID1 = 1;

        public const int MenuTipID2 = 2;

        public const int MenuTipID3 = 3;

        public const int MenuTipID4 = 4;

        public const int MenuTipID5 = 5;

        public const int MenuTipID6 = 6;

        public const int MenuTipID7 = 7;

        public const int MenuTipID8 = 8;

        public const int MenuTipID9 = 9;

        public const int MenuTipID10 = 10;

        public const int MenuTipID11 = 11;

        public const int MenuTipID12 = 12;

        public const int MenuTipID13 = 13;

        public const int MenuTipID14 = 14;

        public const int MenuTipID15 = 15;

        public const int MenuTipID16 = 16;

        public const int MenuTipID17 = 17;

        public const int MenuTipID18 = 18;

        public const int MenuTipID19 = 19;

        /// <summary>
        /// MenuTipID20 to MenuTipID25 hold 379 to 384, out of step with their neighbours;
        /// MenuTipID26 picks the low run up again at 20.
        /// </summary>
        public const int MenuTipID20 = 379;

        public const int MenuTipID21 = 380;

        public const int MenuTipID22 = 381;

        public const int MenuTipID23 = 382;

        public const int MenuTipID24 = 383;

        public const int MenuTipID25 = 384;

        public const int MenuTipID26 = 20;

        public const int MenuTipID27 = 21;

        public const int MenuTipID28 = 22;

        public const int MenuTipID29 = 23;

        public const int MenuTipID30 = 24;

        public const int MenuTipID31 = 25;

        public const int MenuTipID32 = 26;

        public const int MenuTipID33 = 27;

        public const int MenuTipID34 = 28;

        public const int MenuTipID35 = 29;

        public const int MenuTipID36 = 30;

        public const int MenuTipID37 = 312;

        public const int MenuTipID38 = 313;

        public const int MenuTipID39 = 314;

        public const int MenuTipID40 = 315;

        public const int MenuTipID41 = 316;

        public const int MenuTipID42 = 317;

        public const int MenuTipID43 = 318;

        public const int MenuTipID44 = 319;

        public const int MenuTipID45 = 320;

        public const int MenuTipID46 = 321;

        public const int MenuTipID47 = 322;

        public const int MenuTipID48 = 323;

        public const int MenuTipID49 = 324;

        public const int MenuTipID50 = 351;

        public const int MenuTipID51 = 352;

        public const int MenuTipID52 = 353;

        public const int MenuTipID53 = 354;

        public const int MenuTipID54 = 355;

        public const int MenuTipID55 = 356;

        public const int MenuTipID56 = 357;

        public const int MenuTipID57 = 358;

        public const int MenuTipID58 = 359;

        public const int MenuTipID59 = 360;

        public const int MenuTipID60 = 361;

        public const int MenuTipID61 = 362;

        public const int MenuTipID62 = 363;

        public const int MenuTipID63 = 364;

        public const int MenuTipID64 = 365;

        public const int MenuTipID65 = 366;

        public const int MenuTipID66 = 367;

        /// <summary>
        /// MenuTipID67 jumps to 530, between MenuTipID66 at 367 and MenuTipID68 at 368.
        /// </summary>
        public const int MenuTipID67 = 530;

        public const int MenuTipID68 = 368;

        public const int MenuTipID69 = 369;

        /// <summary>
        /// Holds 1200, the same value as MenuTipID197, so both constants name the same tip.
        /// </summary>
        public const int MenuTipID70 = 1200;

        public const int MenuTipID71 = 370;

        public const int MenuTipID72 = 371;

        public const int MenuTipID73 = 372;

        public const int MenuTipID74 = 373;

        public const int MenuTipID75 = 374;

        public const int MenuTipID76 = 375;

        public const int MenuTipID77 = 376;

        public const int MenuTipID78 = 377;

        public const int MenuTipID79 = 378;

        public const int MenuTipID80 = 385;

        public const int MenuTipID81 = 386;

        public const int MenuTipID82 = 630;

        public const int MenuTipID83 = 631;

        public const int MenuTipID84 = 632;

        public const int MenuTipID85 = 633;

        public const int MenuTipID86 = 634;

        public const int MenuTipID87 = 635;

        public const int MenuTipID88 = 636;

        public const int MenuTipID89 = 637;

        public const int MenuTipID90 = 638;

        public const int MenuTipID91 = 639;

        /// <summary>
        /// MenuTipID92 to MenuTipID95 step back to 610 through 613 before MenuTipID96 resumes at
        /// 640.
        /// </summary>
        public const int MenuTipID92 = 610;

        public const int MenuTipID93 = 611;

        public const int MenuTipID94 = 612;

        public const int MenuTipID95 = 613;

        public const int MenuTipID96 = 640;

        public const int MenuTipID97 = 641;

        public const int MenuTipID98 = 642;

        public const int MenuTipID99 = 643;

        public const int MenuTipID100 = 644;

        public const int MenuTipID101 = 645;

        public const int MenuTipID102 = 646;

        public const int MenuTipID103 = 647;

        public const int MenuTipID104 = 648;

        public const int MenuTipID105 = 649;

        public const int MenuTipID106 = 650;

        public const int MenuTipID107 = 651;

        public const int MenuTipID108 = 652;

        public const int MenuTipID109 = 653;

        public const int MenuTipID110 = 654;

        public const int MenuTipID111 = 655;

        public const int MenuTipID112 = 656;

        /// <summary>
        /// From MenuTipID113 the run restarts at 660, so no constant holds 657 to 659.
        /// </summary>
        public const int MenuTipID113 = 660;

        public const int MenuTipID114 = 661;

        public const int MenuTipID115 = 662;

        public const int MenuTipID116 = 663;

        public const int MenuTipID117 = 664;

        public const int MenuTipID118 = 665;

        public const int MenuTipID119 = 666;

        public const int MenuTipID120 = 667;

        public const int MenuTipID121 = 668;

        public const int MenuTipID122 = 669;

        public const int MenuTipID123 = 670;

        public const int MenuTipID124 = 671;

        public const int MenuTipID125 = 672;

        public const int MenuTipID126 = 673;

        public const int MenuTipID127 = 674;

        public const int MenuTipID128 = 675;

        public const int MenuTipID129 = 676;

        public const int MenuTipID130 = 677;

        public const int MenuTipID131 = 678;

        public const int MenuTipID132 = 679;

        public const int MenuTipID133 = 680;

        public const int MenuTipID134 = 681;

        public const int MenuTipID135 = 682;

        public const int MenuTipID136 = 683;

        /// <summary>
        /// Past MenuTipID136 the values jump in larger steps, 799, 800, 900, 1000, 1010 and 1015,
        /// before the 1100 run that starts at MenuTipID143.
        /// </summary>
        public const int MenuTipID137 = 799;

        public const int MenuTipID138 = 800;

        public const int MenuTipID139 = 900;

        public const int MenuTipID140 = 1000;

        public const int MenuTipID141 = 1010;

        public const int MenuTipID142 = 1015;

        public const int MenuTipID143 = 1100;

        public const int MenuTipID144 = 1101;

        public const int MenuTipID145 = 1102;

        public const int MenuTipID146 = 1103;

        public const int MenuTipID147 = 1104;

        public const int MenuTipID148 = 1105;

        public const int MenuTipID149 = 1106;

        public const int MenuTipID150 = 1107;

        public const int MenuTipID151 = 1108;

        public const int MenuTipID152 = 1109;

        public const int MenuTipID153 = 1110;

        public const int MenuTipID154 = 1111;

        public const int MenuTipID155 = 1112;

        public const int MenuTipID156 = 1113;

        public const int MenuTipID157 = 1114;

        public const int MenuTipID158 = 1115;

        public const int MenuTipID159 = 1116;

        public const int MenuTipID160 = 1117;

        public const int MenuTipID161 = 1118;

        public const int MenuTipID162 = 1119;

        public const int MenuTipID163 = 1120;

        public const int MenuTipID164 = 1121;

        public const int MenuTipID165 = 1122;

        public const int MenuTipID166 = 1123;

        public const int MenuTipID167 = 1124;

        public const int MenuTipID168 = 1125;

        public const int MenuTipID169 = 1126;

        public const int MenuTipID170 = 1127;

        public const int MenuTipID171 = 1128;

        public const int MenuTipID172 = 1129;

        public const int MenuTipID173 = 1130;

        public const int MenuTipID174 = 1131;

        public const int MenuTipID175 = 1132;

        public const int MenuTipID176 = 1133;

        public const int MenuTipID177 = 1134;

        public const int MenuTipID178 = 1135;

        public const int MenuTipID179 = 1136;

        public const int MenuTipID180 = 1137;

        public const int MenuTipID181 = 1138;

        public const int MenuTipID182 = 1139;

        public const int MenuTipID183 = 1140;

        public const int MenuTipID184 = 1141;

        public const int MenuTipID185 = 1142;

        public const int MenuTipID186 = 1143;

        public const int MenuTipID187 = 1144;

        public const int MenuTipID188 = 1145;

        public const int MenuTipID189 = 1146;

        public const int MenuTipID190 = 1147;

        public const int MenuTipID191 = 1148;

        public const int MenuTipID192 = 1149;

        public const int MenuTipID193 = 1150;

        public const int MenuTipID194 = 1151;

        public const int MenuTipID195 = 1152;

        public const int MenuTipID196 = 1153;

        /// <summary>
        /// MenuTipID197 repeats 1200 from MenuTipID70 and starts the 1200 to 1204 run; MenuTipID202
        /// then starts the last run at 1300, which ends with MenuTipID216 at 1314.
        /// </summary>
        public const int MenuTipID197 = 1200;

        public const int MenuTipID198 = 1201;

        public const int MenuTipID199 = 1202;

        public const int MenuTipID200 = 1203;

        public const int MenuTipID201 = 1204;

        public const int MenuTipID202 = 1300;

        public const int MenuTipID203 = 1301;

        public const int MenuTipID204 = 1302;

        public const int MenuTipID205 = 1303;

        public const int MenuTipID206 = 1304;

        public const int MenuTipID207 = 1305;

        public const int MenuTipID208 = 1306;

        public const int MenuTipID209 = 1307;

        public const int MenuTipID210 = 1308;

        public const int MenuTipID211 = 1309;

        public const int MenuTipID212 = 1310;

        public const int MenuTipID213 = 1311;

        public const int MenuTipID214 = 1312;

        public const int MenuTipID215 = 1313;

        public const int MenuTipID216 = 1314;

        /// <summary>
        /// These three IDs, 10133 to 10135, are the same numbers GetCountDown passes as literals
        /// for its day, hour and minute texts.
        /// </summary>
        public const int CountDownDayTextID = 10133;

        public const int CountDownHourTextID = 10134;

        public const int CountDownMinuteTextID = 10135;

        public const int MenuTextID12 = 10835;

        /// <summary>
        /// Colours are RGBA in the 0 to 1 range; the two grays use equal channels, and these
        /// read-only fields back most of the alias properties further down.
        /// </summary>
        public static readonly Color TextColorDarkGray = new Color(0.40784314f, 0.40784314f, 0.40784314f, 1f);

        public static readonly Color TextColorLightGray = new Color(0.6666667f, 0.6666667f, 0.6666667f, 1f);

        public static readonly Color TextColorWhite = new Color(1f, 1f, 1f, 1f);

        public static readonly Color TextColorOrange = new Color(1f, 0.5921569f, 0f, 1f);

        public static readonly Color TimeSliderRedTextShadowColor = new Color(1f, 0.96862745f, 0.09411765f, 1f);

        public static readonly Color TimeSliderRedTextColor = new Color(0.93333334f, 0.26666668f, 0f, 1f);

        /// <summary>
        /// White with alpha 0, as is EnemyTextColor below; GetColorToHexCode drops alpha, so it
        /// gives "ffffff" for this colour just as for TextColorWhite.
        /// </summary>
        public static readonly Color QuoteColor = new Color(1f, 1f, 1f, 0f);

        public static readonly Color QuoteCompensateColor = new Color(0.8745098f, 0.38431373f, 0.7764706f, 1f);

        /// <summary>
        /// The preset colours are written with short decimals rather than multiples of 1/255, so
        /// GetColorToHexCode floors them: 0.275 times 255 is 70.125, giving 70, which is "46".
        /// </summary>
        public static readonly Color PresetColorGray1 = new Color(0.2f, 0.2f, 0.2f, 1f);

        public static readonly Color PresetColorGray2 = new Color(0.15f, 0.15f, 0.15f, 1f);

        public static readonly Color PresetColorGrass = new Color(0.275f, 0.667f, 0.953f, 1f);

        public static readonly Color PresetColorIced = new Color(0.8f, 0.9f, 1f, 1f);

        public static readonly Color PresetColorSunlight = new Color(0.988f, 0.671f, 0.012f, 1f);

        public static readonly Color PresetColorSakura = new Color(1f, 0.58f, 0.796f, 1f);

        public static readonly Color PresetColorPink = new Color(1f, 0.9f, 0.95f, 1f);

        public static readonly Color PresetColorBlack = new Color(0f, 0f, 0f, 1f);

        public static readonly Color PresetColorWhite = new Color(1f, 1f, 1f, 1f);

        public static readonly Color PresetColorBlush = new Color(0.9882353f, 0.83137256f, 0.87058824f, 1f);

        public static readonly Color PresetColorRed = new Color(1f, 0.066f, 0.196f, 1f);

        public static readonly Color PresetColorRose = new Color(0.945f, 0.133f, 0.522f, 1f);

        public static readonly Color PresetColorDarkRed = new Color(0.3882353f, 0.011764706f, 0.09803922f, 1f);

        public static readonly Color PresetColorQuai = new Color(0.20392157f, 0.6509804f, 0.7019608f, 1f);

        /// <summary>
        /// A single fixed position with the same small negative z, -0.01, that every entry of
        /// VipTableAnchorPosition uses.
        /// </summary>
        public static readonly Vector3 RequestPositionPlus = new Vector3(110f, 70f, -0.01f);

        /// <summary>
        /// Ten positions; entries 0 and 1 are zero vectors, and from entry 2 the x value falls from
        /// 165 to -19 while y stays at -25. VipTableCharacterSize has the same length and zeros at
        /// the same two indexes.
        /// </summary>
        public static readonly Vector3[] VipTableAnchorPosition = new Vector3[]
        {
            new Vector3(0f, 0f, -0.01f),
            new Vector3(0f, 0f, -0.01f),
            new Vector3(165f, -25f, -0.01f),
            new Vector3(130f, -25f, -0.01f),
            new Vector3(100f, -25f, -0.01f),
            new Vector3(70f, -25f, -0.01f),
            new Vector3(40f, -25f, -0.01f),
            new Vector3(10f, -25f, -0.01f),
            new Vector3(0f, -25f, -0.01f),
            new Vector3(-19f, -25f, -0.01f)
        };

        /// <summary>
        /// Sizes fall from 75 at index 2 to 53 at index 9; entries 0 and 1 are 0, the same indexes
        /// that hold zero vectors in VipTableAnchorPosition.
        /// </summary>
        public static readonly float[] VipTableCharacterSize = new float[]
        {
            0f,
            0f,
            75f,
            70f,
            65f,
            60f,
            60f,
            60f,
            55f,
            53f
        };

        public static readonly Color EnemyTextColor = new Color(1f, 1f, 1f, 0f);

        /// <summary>
        /// Uniform scale of 1.2 on all three axes; the Scale and jkp properties return it.
        /// </summary>
        public static readonly Vector3 EnemyTextScaleOrigin = new Vector3(1.2f, 1.2f, 1.2f);

        /// <summary>
        /// Convenience form that always supplies GetCommonMessageFont as the font source before
        /// forwarding to the full ID overload.
        /// </summary>
        public static void SetLineTextMeshText(Transform tran, int localizationID, Color color, bool applyFont, params object[] args)
        {
            CommonMenuUIData.SetLineTextMeshText(tran, localizationID, color, applyFont, new CommonMenuUIData.OnGetFont(CommonMenuUIData.GetCommonMessageFont), args);
        }

        /// <summary>
        /// Looks up the text for localizationID, replaces each "#n" marker with
        /// args[n-1].ToString(), and writes the result only when the mesh's current text differs
        /// from the raw looked-up text. For example, a text "Get #1 of #2" with args 3 and 10
        /// becomes "Get 3 of 10".
        /// </summary>
        public static void SetLineTextMeshText(Transform tran, int localizationID, Color color, bool applyFont, CommonMenuUIData.OnGetFont boldFont, params object[] args)
        {
            // A null font source is replaced before the null check on tran, so a null delegate
            // never reaches the font call below.
            if (boldFont == null)
            {
                boldFont = new CommonMenuUIData.OnGetFont(CommonMenuUIData.GetCommonMessageFont);
            }
            // A missing transform makes the whole call do nothing, including no colour change.
            if (tran == null)
            {
                return;
            }
            // The component is used without a null check, so tran must carry a TextMesh.
            TextMesh component = tran.GetComponent<TextMesh>();
            // The comparison is against the text before markers are filled in, so a text that
            // takes arguments never matches what was written and is rebuilt, with its font
            // reapplied, on every call; a text without markers is written once.
            if (!component.text.Equals(LocalizationGeneralLogicData.GetTextFromID(localizationID)))
            {
                string text = LocalizationGeneralLogicData.GetTextFromID(localizationID);
                // Markers are replaced in the order #1, #2 and so on, so a later marker that
                // begins with an earlier one, such as #10 beginning with #1, is already matched by
                // the earlier pass. With no args the looked-up text is written with its markers in
                // place.
                for (int i = 0; i < args.Length; i++)
                {
                    text = text.Replace("#" + (i + 1), args[i].ToString());
                }
                component.text = text;
                // Swapping the font also swaps the renderer's material for the font's own
                // material, which the colour call below then tints.
                if (applyFont)
                {
                    // The font source is invoked on every such write, so with the default source
                    // the font asset is loaded again each time.
                    component.font = boldFont();
                    tran.renderer.material = component.font.material;
                }
            }
            // The colour is set on every call, even when the text was unchanged, so callers can
            // recolour without giving new text.
            tran.renderer.material.SetColor("_Color", color);
        }

        /// <summary>
        /// Writes text with the default font but passes applyColor false, so the material colour
        /// stays as it was and the white passed here is never applied.
        /// </summary>
        public static void SetLineTextMeshText(Transform tran, string content)
        {
            CommonMenuUIData.SetLineTextMeshText(tran, content, Color.white, true, null, false);
        }

        /// <summary>
        /// Same as the full string overload with a null font source and applyColor true, so the
        /// colour is always set.
        /// </summary>
        public static void SetLineTextMeshText(Transform tran, string content, Color color, bool applyFont)
        {
            CommonMenuUIData.SetLineTextMeshText(tran, content, color, applyFont, null, true);
        }

        /// <summary>
        /// String counterpart of the ID overload: content is written only when it differs from the
        /// current text, the font is applied on that write if asked, and the material colour is set
        /// only when applyColor is true, its default.
        /// </summary>
        public static void SetLineTextMeshText(Transform tran, string content, Color color, bool applyFont, CommonMenuUIData.OnGetFont boldFont, bool applyColor = true)
        {
            if (boldFont == null)
            {
                boldFont = new CommonMenuUIData.OnGetFont(CommonMenuUIData.GetCommonMessageFont);
            }
            if (tran == null)
            {
                return;
            }
            TextMesh component = tran.GetComponent<TextMesh>();
            // Equal text skips both the write and the font swap, so a repeated call with the same
            // string only refreshes the colour.
            if (!component.text.Equals(content))
            {
                component.text = content;
                if (applyFont)
                {
                    component.font = boldFont();
                    tran.renderer.material = component.font.material;
                }
            }
            if (applyColor)
            {
                tran.renderer.material.SetColor("_Color", color);
            }
        }

        /// <summary>
        /// Writes content in white through the material, since applyFont defaults to true in the
        /// overload it calls.
        /// </summary>
        public static void SetPartTextMeshText(Transform tran, string content)
        {
            CommonMenuUIData.SetPartTextMeshText(tran, content, Color.white, true);
        }

        /// <summary>
        /// Sets the text, turns on rich text, and places the colour: with applyFont true it tints
        /// the material; with it false the material goes white and the TextMesh colour carries the
        /// tint. No font is loaded or changed here, whatever applyFont says.
        /// </summary>
        public static void SetPartTextMeshText(Transform tran, string content, Color color, bool applyFont = true)
        {
            if (tran == null)
            {
                return;
            }
            TextMesh component = tran.GetComponent<TextMesh>();
            if (!component.text.Equals(content))
            {
                component.text = content;
            }
            // Rich text is switched on every call, even when the text was unchanged, so markup
            // tags in content are interpreted.
            component.richText = true;
            if (applyFont)
            {
                tran.renderer.material.SetColor("_Color", color);
            }
            else
            {
                // Resetting the material to white keeps a tint left by an earlier call with
                // applyFont true from staying on the material.
                tran.renderer.material.SetColor("_Color", Color.white);
                component.color = color;
            }
        }

        /// <summary>
        /// Picks a font by GlobalVars.Language: CHINESE loads "FontsV2/Helvetica", JAPAN, KOREA and
        /// THIRD share "FontsV2/msyhbd-Bold", and INDONESIA loads "FontsV2/Korea-Gallenex". Any
        /// other language throws InvalidStateException, which propagates out of any setter that
        /// applies the default font.
        /// </summary>
        public static Font GetCommonMessageFont()
        {
            Font result;
            switch (GlobalVars.Language)
            {
                case Language.CHINESE:
                    // The asset is loaded synchronously on each call with nothing cached here, and
                    // the as-cast yields null if the loaded asset is not a Font.
                    result = (AssetBundleManager.GetInstance().LoadSync("FontsV2/Helvetica") as Font);
                    break;
                case Language.JAPAN:
                case Language.KOREA:
                case Language.THIRD:
                    result = (AssetBundleManager.GetInstance().LoadSync("FontsV2/msyhbd-Bold") as Font);
                    break;
                case Language.INDONESIA:
                    result = (AssetBundleManager.GetInstance().LoadSync("FontsV2/Korea-Gallenex") as Font);
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            return result;
        }

        /// <summary>
        /// Variant that loads the assets whose names end in _60px: unlike GetCommonMessageFont,
        /// CHINESE here shares the msyhbd-Bold asset with JAPAN, KOREA and THIRD, INDONESIA has its
        /// own asset, and other languages throw as well.
        /// </summary>
        public static Font GetCommonMessageFont60()
        {
            Font result;
            switch (GlobalVars.Language)
            {
                case Language.CHINESE:
                case Language.JAPAN:
                case Language.KOREA:
                case Language.THIRD:
                    result = (AssetBundleManager.GetInstance().LoadSync("FontsV2/msyhbd-Bold_60px") as Font);
                    break;
                case Language.INDONESIA:
                    result = (AssetBundleManager.GetInstance().LoadSync("FontsV2/Korea-Gallenex_60px") as Font);
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            return result;
        }

        /// <summary>
        /// Builds a six-digit lowercase hex string, with no '#' and no alpha, by flooring each
        /// channel times 255. White gives "ffffff", and a channel of 0.5 gives 127.5, floored to
        /// 127, which is "7f".
        /// </summary>
        public static string GetColorToHexCode(Color color)
        {
            // Flooring rather than rounding means a channel a little under a whole step drops by
            // one, and a channel above 1 gives more than two digits: 1.5 gives 382.5, floored to
            // 382, which is "17e".
            string red = Mathf.FloorToInt(color.r * 255f).ToString("x2");
            string green = Mathf.FloorToInt(color.g * 255f).ToString("x2");
            string blue = Mathf.FloorToInt(color.b * 255f).ToString("x2");
            return red + green + blue;
        }

        /// <summary>
        /// Turns the time left into one localized phrase that holds only its largest nonzero unit:
        /// days, else hours, else minutes. It returns an empty string when none of the three is
        /// above zero.
        /// </summary>
        public static string GetCountDown(TimeSpan leftTs)
        {
            string text = string.Empty;
            // One minute is added first, so 1:59:30 becomes 2:00:30 and shows 2 hours, and 0:00:30
            // becomes 0:01:30 and shows 1 minute rather than nothing.
            leftTs = leftTs.Add(TimeSpan.FromMinutes(1.0));
            // Each regex replacement swaps every "#1" in the text, and a text with no "#1" is
            // returned as it stands.
            Regex regex = new Regex("#1");
            // Days take priority and smaller units are dropped, so 1 day 23 hours shows as 1 day.
            if (leftTs.Days > 0)
            {
                text = LocalizationGeneralLogicData.GetTextFromID(10133);
                if (regex.IsMatch(text))
                {
                    text = regex.Replace(text, string.Empty + leftTs.Days);
                }
            }
            else
            {
                if (leftTs.Hours > 0)
                {
                    text = LocalizationGeneralLogicData.GetTextFromID(10134);
                    if (regex.IsMatch(text))
                    {
                        text = regex.Replace(text, string.Empty + leftTs.Hours);
                    }
                }
                else
                {
                    // A span that started at zero or above always lands in one of the three
                    // branches after the added minute, so the empty result comes only from spans
                    // that started below zero.
                    if (leftTs.Minutes > 0)
                    {
                        text = LocalizationGeneralLogicData.GetTextFromID(10135);
                        if (regex.IsMatch(text))
                        {
                            text = regex.Replace(text, string.Empty + leftTs.Minutes);
                        }
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// If GetScreenMode() returns none of the three known modes, the iPad value is used as the
        /// fallback.
        /// </summary>
        public static T GetDataByScreenMode<T>(T iphoneData, T iphone5Data, T ipadData)
        {
            // ipadData is the starting value, and GetScreenMode() is called again for each test,
            // up to three times.
            T result = ipadData;
            if (GlobalVars.GetScreenMode() == GlobalVars.ScreenMode.I_PAD)
            {
                result = ipadData;
            }
            else
            {
                if (GlobalVars.GetScreenMode() == GlobalVars.ScreenMode.I_PHONE)
                {
                    result = iphoneData;
                }
                else
                {
                    if (GlobalVars.GetScreenMode() == GlobalVars.ScreenMode.I_PHONE_5)
                    {
                        result = iphone5Data;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Loads the asset at path synchronously, clones it and names the clone; that name is what
        /// lets FindChildByName find the object later.
        /// </summary>
        public static GameObject CreateNewObject(string path, string name)
        {
            GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadSync(path)) as GameObject;
            gameObject.name = name;
            return gameObject;
        }

        /// <summary>
        /// Names the clone after the last segment of path, so "Menus/Store/HintBubble" gives an
        /// object named "HintBubble".
        /// </summary>
        public static GameObject CreateNewObject(string path)
        {
            return CommonMenuUIData.CreateNewObject(path, CommonMenuUIData.GetNameFromPath(path));
        }

        /// <summary>
        /// Looks the name up across the whole scene, not under any parent, and clones and names a
        /// new object only when nothing is found. GameObject.Find returns only active objects, so
        /// an inactive object of that name leads to a second one being created.
        /// </summary>
        public static GameObject FindChildByName(string path, string name)
        {
            if (GameObject.Find(name) == null)
            {
                return CommonMenuUIData.CreateNewObject(path, name);
            }
            return GameObject.Find(name);
        }

        public static GameObject FindChildByName(string path)
        {
            return CommonMenuUIData.FindChildByName(path, CommonMenuUIData.GetNameFromPath(path));
        }

        /// <summary>
        /// Returns the text after the last '/': a path with no slash comes back whole, and a path
        /// ending in '/' gives an empty string.
        /// </summary>
        public static string GetNameFromPath(string path)
        {
            string[] array = path.Split(new char[]
            {
                '/'
            });
            return array[array.Length - 1];
        }

        /// <summary>
        /// Sets each given object active or inactive in argument order, and does nothing when no
        /// objects are given.
        /// </summary>
        public static void ModifyObjectStatus(bool status, params GameObject[] objs)
        {
            foreach (GameObject gameObject in objs)
            {
                gameObject.SetActive(status);
            }
        }

        // The names callers use for the members above.
        public static void SetTextMesh(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        /// <summary>
        /// Each alias in this block forwards its arguments unchanged, but overloads sharing a name
        /// can route to different routines, so check the parameter list before swapping one call
        /// for another.
        /// </summary>
        public static void SetTextMesh(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void TransformToString(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void TransformToString(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        /// <summary>
        /// Unlike the ID overloads, this form fills content with string.Format, so it expects {0},
        /// {1} markers rather than #1, #2, and no text ID is looked up.
        /// </summary>
        public static void TransformToString(Transform tran, string content, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, string.Format(content, args), color, applyFont); }
        public static void jkq(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        /// <summary>
        /// Same string.Format route as the TransformToString form above; markers that do not fit
        /// args raise a FormatException from string.Format before anything is written.
        /// </summary>
        public static void jkq(Transform tran, string content, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, string.Format(content, args), color, applyFont); }
        public static void jkq(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        /// <summary>
        /// Returns the font from GetCommonMessageFont, so it throws for any language that method
        /// does not handle.
        /// </summary>
        public static Font jkq() { return GetCommonMessageFont(); }
        public static string jkq(Color color) { return GetColorToHexCode(color); }
        /// <summary>
        /// The only jkq form that exposes the font source and the applyColor flag of the full
        /// string overload.
        /// </summary>
        public static void jkq(Transform tran, string content, Color color, bool applyFont, OnGetFont boldFont, bool applyColor = true) { SetLineTextMeshText(tran, content, color, applyFont, boldFont, applyColor); }
        public static void SetLabel(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void SetLabel(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void SetFontText(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void SetFontText(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void SetText(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void SetText(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void SetTextById(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void SetTextById(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void SetTextProperties(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void SetTextProperties(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        /// <summary>
        /// LoadAssetBundleClone, LoadDialogAssetBundleClone, InstantiatePrefab and the two-argument
        /// jkr all clone without first looking for an existing object;
        /// GeneratePrefabAndSetTagAndSetName is the alias that searches first.
        /// </summary>
        public static GameObject LoadAssetBundleClone(string path, string name) { return CreateNewObject(path, name); }
        /// <summary>
        /// A static alias of ModifyObjectStatus that takes the flag first; it is separate from
        /// GameObject.SetActive.
        /// </summary>
        public static void SetActive(bool status, params GameObject[] objs) { ModifyObjectStatus(status, objs); }
        public static GameObject LoadDialogAssetBundleClone(string path, string name) { return CreateNewObject(path, name); }
        public static void ChangeText(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void ChangeText(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void TextSetting(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void TextSetting(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void ChangeTransformText(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void setTextContent(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void setTextContent(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void SetUILabelContent(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void SetUILabelContent(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static GameObject InstantiatePrefab(string path, string name) { return CreateNewObject(path, name); }
        public static void SetupText(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        /// <summary>
        /// The two-argument string forms, here and in SetupRichText,
        /// HandleNewLineCharFromLocalization, SetLabelText, SetDialogText and others, reach the
        /// overload that leaves the colour untouched.
        /// </summary>
        public static void SetupText(Transform tran, string content) { SetLineTextMeshText(tran, content); }
        public static void SetupText(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void SetupTextWithFormat(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        /// <summary>
        /// Forwards to the two-argument string overload, which does not turn on rich text;
        /// SetPartTextMeshText is the routine that does.
        /// </summary>
        public static void SetupRichText(Transform tran, string content) { SetLineTextMeshText(tran, content); }
        public static void CommonMenuUIDataSetV3(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void CommonMenuUIDataSetV3(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        /// <summary>
        /// Routes to SetPartTextMeshText, not SetLineTextMeshText, so rich text is enabled and
        /// applyFont only chooses where the colour goes.
        /// </summary>
        public static void SetLocalizedUILabel(Transform tran, string content, Color color, bool applyFont = true) { SetPartTextMeshText(tran, content, color, applyFont); }
        public static void SetLabelState(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void CommonTextUGUIAdjust(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void CommonTextUGUIAdjust(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void SetStrokeText(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void SetAutoResizedTextMesh(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void SetAutoResizedTextMesh(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void SetInstanceFontTextByID(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void SetInstanceFontTextByID(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void setText(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        /// <summary>
        /// The string form of setText goes to SetPartTextMeshText, while its ID form above goes to
        /// SetLineTextMeshText.
        /// </summary>
        public static void setText(Transform tran, string content, Color color, bool applyFont = true) { SetPartTextMeshText(tran, content, color, applyFont); }
        public static void SetupTransformText(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void SetupTransformText(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void AddTextMesh(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void AddTextMesh(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        /// <summary>
        /// Only forwards content to the two-argument overload; line breaks are not changed here.
        /// </summary>
        public static void HandleNewLineCharFromLocalization(Transform tran, string content) { SetLineTextMeshText(tran, content); }
        public static void SetLabelText(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void SetLabelText(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void SetLabelText(Transform tran, string content) { SetLineTextMeshText(tran, content); }
        public static void ResetTransformByText(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void LoadTextMesh(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void LoadTextMesh(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void SetupTextInFrame(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        /// <summary>
        /// ColorToHex, GetColorCode, getColorHexByRarity, GetSingleColorString, GetColorString and
        /// jkq(Color) all return GetColorToHexCode's six-digit string, and each takes a Color.
        /// </summary>
        public static string ColorToHex(Color color) { return GetColorToHexCode(color); }
        public static void SetParseRichTextContent(Transform tran, string content) { SetLineTextMeshText(tran, content); }
        public static void UpdateText(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void SetFontString(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void SetFontString(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void ConfigText(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void SetTextWithStyle(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void SetTextWithStyle(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void BindSimpleLabel(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void BindSimpleLabel(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        /// <summary>
        /// The jkr overloads split across three routines: the string forms go to
        /// SetPartTextMeshText, the path forms to CreateNewObject, and the parameterless jkr
        /// further down returns the _60px font.
        /// </summary>
        public static void jkr(Transform tran, string content) { SetPartTextMeshText(tran, content); }
        public static void jkr(Transform tran, string content, Color color, bool applyFont) { SetPartTextMeshText(tran, content, color, applyFont); }
        public static GameObject jkr(string path) { return CreateNewObject(path); }
        public static GameObject jkr(string path, string name) { return CreateNewObject(path, name); }
        public static GameObject GenerateDespictText(string path) { return CreateNewObject(path); }
        public static void SetMultilineText(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        /// <summary>
        /// Returns an existing object with that name or clones one from path through
        /// FindChildByName; no tag is set here.
        /// </summary>
        public static GameObject GeneratePrefabAndSetTagAndSetName(string path, string name) { return FindChildByName(path, name); }
        public static string GetColorCode(Color color) { return GetColorToHexCode(color); }
        public static void setTextWithLocalizationText(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void setTextWithLocalizationText(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static string getColorHexByRarity(Color color) { return GetColorToHexCode(color); }
        public static string GetSingleColorString(Color color) { return GetColorToHexCode(color); }
        public static void SetSimpleTextMesh(Transform tran, string content) { SetLineTextMeshText(tran, content); }
        public static void FormatDialogText(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void FormatDialogText(Transform tran, int localizationID, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, localizationID, color, applyFont, args); }
        public static void SetDialogText(Transform tran, string content) { SetLineTextMeshText(tran, content); }
        public static string GetColorString(Color color) { return GetColorToHexCode(color); }
        public static void SetRichTextLabel(Transform tran, string content) { SetLineTextMeshText(tran, content); }
        /// <summary>
        /// Returns nothing and looks nothing up; it writes content the same way as the
        /// four-argument string form of SetLineTextMeshText.
        /// </summary>
        public static void GetLocalizedMeshText(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static void InitSubTitle(Transform tran, string content, Color color, bool applyFont = true) { SetPartTextMeshText(tran, content, color, applyFont); }
        public static GameObject InstantiateMenuObject(string path) { return CreateNewObject(path); }
        public static void SetupRichTextInFrame(Transform tran, string content, Color color, bool applyFont) { SetLineTextMeshText(tran, content, color, applyFont); }
        public static GameObject InstantiateResourceObject(string path) { return CreateNewObject(path); }
        public static void TextWithColorSetting(Transform tran, string content) { SetLineTextMeshText(tran, content); }
        /// <summary>
        /// Colour aliases return the shared fields above; Color is a struct, so each read is a copy
        /// and changing it leaves the shared value as it was.
        /// </summary>
        public static Color buttonLableColor { get { return TextColorWhite; } }
        public static Color titleLableColor { get { return TextColorWhite; } }
        public static Color FontColorWhite { get { return TextColorWhite; } }
        public static Color FontColorWhiteBold { get { return TextColorWhite; } }
        /// <summary>
        /// Returns TextColorDarkGray; the colour each alias yields comes from its body, not its
        /// name.
        /// </summary>
        public static Color FontColorILDarkYellow { get { return TextColorDarkGray; } }
        public static Color GrayColor { get { return TextColorDarkGray; } }
        public static Color TEXT_COLOR_NORMAL { get { return TextColorWhite; } }
        public static Color DEFAULT_TITLE_COLOR { get { return TextColorWhite; } }
        public static Color DEFAULT_INNERTEXT_COLOR { get { return TextColorWhite; } }
        public static Color DEFAULT_TIME_COLOR { get { return TextColorWhite; } }
        public static Color boldColor { get { return TextColorWhite; } }
        /// <summary>
        /// highlightColor, LightTextBgColor, HIGHLIGHT_COLOR, LIGHT_BODY and the other light
        /// aliases return TextColorLightGray.
        /// </summary>
        public static Color highlightColor { get { return TextColorLightGray; } }
        public static Color TEXT_COLOR_DISABLE { get { return TextColorWhite; } }
        public static Color darkRedColor { get { return PresetColorDarkRed; } }
        public static Color darkWhiteColor { get { return TextColorWhite; } }
        public static Color LightTextBgColor { get { return TextColorLightGray; } }
        public static Color HighLightTextBgColor { get { return TextColorLightGray; } }
        public static Color BrightTextBgColor { get { return TextColorWhite; } }
        public static Color LightTextHighBgColor { get { return TextColorLightGray; } }
        public static Color WHITE_COLOR { get { return TextColorWhite; } }
        /// <summary>
        /// Returns PresetColorQuai, the same colour as GREEN_COLOR_2 and GREEN_COLOR_3.
        /// </summary>
        public static Color GREEN_COLOR { get { return PresetColorQuai; } }
        public static Color GRAY_COLOR { get { return TextColorDarkGray; } }
        public static Color COLOR_WHITE { get { return TextColorWhite; } }
        /// <summary>
        /// redColor, highlightRedColor, RedAttentionTextColor and CONTENT_RED_COLOR return
        /// PresetColorRed, while darkRedColor returns PresetColorDarkRed.
        /// </summary>
        public static Color redColor { get { return PresetColorRed; } }
        public static Color TEXT_COLOR_HINT { get { return TextColorWhite; } }
        public static Color highlightRedColor { get { return PresetColorRed; } }
        public static Color DEFAULT_BUTTON_COLOR { get { return TextColorWhite; } }
        public static Color DEFAULT_RANK_COLOR { get { return TextColorWhite; } }
        public static Color DEFAULT_TEXT_COLOR { get { return TextColorWhite; } }
        /// <summary>
        /// BlueAttentionTextColor, BlueTextColor, jjz and the other blue-named aliases return
        /// PresetColorGrass.
        /// </summary>
        public static Color BlueAttentionTextColor { get { return PresetColorGrass; } }
        public static Color RedAttentionTextColor { get { return PresetColorRed; } }
        public static Color COLOR_TEXT_DARK { get { return TextColorDarkGray; } }
        public static Color FontColorOrange { get { return TextColorOrange; } }
        public static Color TEXT_COLOR { get { return TextColorWhite; } }
        public static Color FontColorPureWhite { get { return TextColorWhite; } }
        public static Color COLOR_TEXT_NORMAL { get { return TextColorWhite; } }
        public static Color LESS_THAN_COLOR { get { return TextColorWhite; } }
        /// <summary>
        /// Returns EnemyTextScaleOrigin, a uniform 1.2 scale, unlike the scale aliases further down
        /// that return Vector3.one.
        /// </summary>
        public static Vector3 Scale { get { return EnemyTextScaleOrigin; } }
        public static Color HIGHLIGHT_COLOR { get { return TextColorLightGray; } }
        public static Color _white { get { return TextColorWhite; } }
        public static Color TITLE_COLOR { get { return TextColorWhite; } }
        public static Color FontColorDarkCyan { get { return TextColorDarkGray; } }
        public static Color SCORE_FONT_COLOR { get { return TextColorWhite; } }
        public static Color TEXT_COLOR_MOUSE_OVER { get { return TextColorWhite; } }
        public static Color TEXT_COLOR_DEFAULT { get { return TextColorWhite; } }
        public static Color TAB_BUTTON_COLOR { get { return TextColorWhite; } }
        public static Color SMALL_ORANGE_FONT_COLOR { get { return TextColorOrange; } }
        public static Color CONTENT_ORANGE_COLOR { get { return TextColorOrange; } }
        public static Color CONTENT_RED_COLOR { get { return PresetColorRed; } }
        public static Color CONTENT_WHITE_COLOR { get { return TextColorWhite; } }
        /// <summary>
        /// Returns the same TextColorOrange as CONTENT_ORANGE_COLOR.
        /// </summary>
        public static Color CONTENT_ORANGE_DISABLE_COLOR { get { return TextColorOrange; } }
        public static Color CONTENT_WARNING_COLOR { get { return TextColorWhite; } }
        public static Color COLOR_BASE { get { return TextColorWhite; } }
        public static Color COLOR_NORMAL { get { return TextColorWhite; } }
        /// <summary>
        /// DarkPinkColor returns TextColorDarkGray and LightGreenColor returns TextColorLightGray.
        /// </summary>
        public static Color DarkPinkColor { get { return TextColorDarkGray; } }
        public static Color LightGreenColor { get { return TextColorLightGray; } }
        public static Color jctContentMainTextStyleWhite { get { return TextColorWhite; } }
        /// <summary>
        /// YELLOW_FONT_COLOR, jkb, _yellow and yellowForward all return PresetColorSunlight.
        /// </summary>
        public static Color YELLOW_FONT_COLOR { get { return PresetColorSunlight; } }
        public static Color TitleText { get { return TextColorWhite; } }
        public static Color contentColor { get { return TextColorWhite; } }
        public static Color WHITE_FONT_COLOR { get { return TextColorWhite; } }
        /// <summary>
        /// BLACK_FONT_COLOR, jke and the other black aliases return PresetColorBlack, which
        /// GetColorToHexCode turns into "000000".
        /// </summary>
        public static Color BLACK_FONT_COLOR { get { return PresetColorBlack; } }
        public static Color GREEN_COLOR_2 { get { return PresetColorQuai; } }
        public static Color GREEN_COLOR_3 { get { return PresetColorQuai; } }
        public static Color CategoryText_CustomColorAlternative_3 { get { return TextColorWhite; } }
        public static Color BlueTextColor { get { return PresetColorGrass; } }
        public static Color numberColor { get { return TextColorWhite; } }
        public static Color grayColor { get { return TextColorDarkGray; } }
        public static Color jjp { get { return TextColorDarkGray; } }
        public static Color jjr { get { return TextColorWhite; } }
        public static Color jjs { get { return TextColorOrange; } }
        /// <summary>
        /// jju is the only alias that yields TimeSliderRedTextColor.
        /// </summary>
        public static Color jju { get { return TimeSliderRedTextColor; } }
        /// <summary>
        /// Returns QuoteColor, which is white with alpha 0.
        /// </summary>
        public static Color jjv { get { return QuoteColor; } }
        public static Color jjz { get { return PresetColorGrass; } }
        public static Color jkb { get { return PresetColorSunlight; } }
        public static Color jke { get { return PresetColorBlack; } }
        public static Vector3 jkp { get { return EnemyTextScaleOrigin; } }
        /// <summary>
        /// Parameterless jkr returns the _60px font, while parameterless jkq above returns the
        /// regular one, and both throw for unhandled languages.
        /// </summary>
        public static Font jkr() { return GetCommonMessageFont60(); }
        public static Color _yellow { get { return PresetColorSunlight; } }
        public static Color ActivityListOrder { get { return TextColorWhite; } }
        public static Color BIG_BROWN_MIDIUM_FONT { get { return TextColorDarkGray; } }
        public static Color BIG_DARK_BROWN_MIDIUM_FONT { get { return TextColorDarkGray; } }
        public static Color BLACK_BIG_FONT_SIZE { get { return PresetColorBlack; } }
        /// <summary>
        /// Several aliases below with size or style names, such as BOX_CONTENT_SIZE or
        /// COMMON_TEXT_MESH_WIDTH, are Colors that return TextColorWhite, not numbers.
        /// </summary>
        public static Color BOX_CONTENT_SIZE { get { return TextColorWhite; } }
        public static Color button { get { return TextColorWhite; } }
        public static Color BUTTON_SIZE { get { return TextColorWhite; } }
        public static Color BUTTON_TEXT_STYLE { get { return TextColorWhite; } }
        public static Color CHINESE_BUTTON_FONT_SIZE_META { get { return TextColorWhite; } }
        public static Color COMMON_TEXT_MESH_HEIGHT { get { return TextColorWhite; } }
        public static Color COMMON_TEXT_MESH_PARAGRAPH_WIDTH { get { return TextColorWhite; } }
        public static Color COMMON_TEXT_MESH_WIDTH { get { return TextColorWhite; } }
        public static Color COMMON_TEXT_MESH_WIDTH_LONG { get { return TextColorWhite; } }
        public static Color COMMON_TEXT_MESH_WIDTH_SHORT { get { return TextColorWhite; } }
        public static Color COMMON_TEXT_MESH_WIDTH_SUPER_SHORT { get { return TextColorWhite; } }
        public static Color DARK_BODY { get { return TextColorDarkGray; } }
        /// <summary>
        /// Scale aliases return Vector3.one, except ZERO_SCALE at the end, which returns
        /// Vector3.zero.
        /// </summary>
        public static Vector3 DEFAULT_FG_SCALE { get { return Vector3.one; } }
        public static Vector3 DEFAULT_LOCAL_SCALE { get { return Vector3.one; } }
        public static Vector3 DEFAULT_SCALE { get { return Vector3.one; } }
        public static Color DONUT_BLACK_FONT_SIZE { get { return PresetColorBlack; } }
        public static Color ENABLE_TEXT_STYLE { get { return TextColorWhite; } }
        public static Color ENHANCED_TEXT_STYLE { get { return TextColorWhite; } }
        public static Color FONT_BIG_3 { get { return TextColorWhite; } }
        public static Color FONT_NORMAL { get { return TextColorWhite; } }
        public static Color FONT_SMALL_1 { get { return TextColorWhite; } }
        public static Color FONT_TAB { get { return TextColorWhite; } }
        public static Color FONT_TITLE { get { return TextColorWhite; } }
        public static Color FontParam_LoginChoose { get { return TextColorWhite; } }
        public static Color FontTextButton { get { return TextColorWhite; } }
        public static Color FontTitle { get { return TextColorWhite; } }
        public static Color FRAME_FONT_CONFIG_1 { get { return TextColorWhite; } }
        public static Color FRAME_FONT_CONFIG_3 { get { return TextColorWhite; } }
        public static Vector3 FULL_SIZE_SCALE { get { return Vector3.one; } }
        public static Vector3 GENERAL_FG_SCALE { get { return Vector3.one; } }
        public static Color GeneralButtonText { get { return TextColorWhite; } }
        public static Vector3 GeneralFGScale { get { return Vector3.one; } }
        public static Color jctBigContentMainTextStyleDarkBlack { get { return PresetColorBlack; } }
        public static Color jctBigContentMainTextStyleDyeingToTheSameWording { get { return TextColorWhite; } }
        public static Color jstBasicContentMainTextStyleAliceBlue { get { return PresetColorGrass; } }
        public static Color kButtonMainTextSettings { get { return TextColorWhite; } }
        public static Vector3 kGeneralFGScale { get { return Vector3.one; } }
        public static Color kTitleTextSettings { get { return TextColorWhite; } }
        public static Color L_POPUP_ITEM { get { return TextColorWhite; } }
        public static Color LabelEventButtonStyle { get { return TextColorWhite; } }
        public static Color LabelMainMenuBlueAlignmentRightStyle { get { return PresetColorGrass; } }
        public static Color LIGHT_BODY { get { return TextColorLightGray; } }
        public static Color LoadPercentStr { get { return TextColorWhite; } }
        public static Color m_BaseInfoColor { get { return TextColorWhite; } }
        public static Color m_ButtonStrongColor { get { return TextColorWhite; } }
        public static Color m_HintInfoColor { get { return TextColorWhite; } }
        public static Color m_ImprovedInfoColor { get { return TextColorWhite; } }
        public static Color m_WarningInfoColor { get { return TextColorWhite; } }
        public static Color MOMYCOLOR_ENDTIMER { get { return TextColorWhite; } }
        public static Color nameV2 { get { return TextColorWhite; } }
        public static Color normal { get { return TextColorWhite; } }
        public static Color NORMAL_TEXT_FONT_SIZE { get { return TextColorWhite; } }
        public static Vector3 One { get { return Vector3.one; } }
        public static Color OrangeDarkerStyle { get { return TextColorOrange; } }
        /// <summary>
        /// PURPLE_1, PURPLE_2 and PURPLE_3 all return PresetColorRose, so they cannot be told apart
        /// by value.
        /// </summary>
        public static Color PURPLE_1 { get { return PresetColorRose; } }
        public static Color PURPLE_2 { get { return PresetColorRose; } }
        public static Color PURPLE_3 { get { return PresetColorRose; } }
        public static Color Rarity_5 { get { return TextColorWhite; } }
        public static Vector3 REGULAR_ITEM_SCALE { get { return Vector3.one; } }
        public static Vector3 scaleV3one { get { return Vector3.one; } }
        public static Color SMALL_BUFF_FONT { get { return TextColorWhite; } }
        public static Color SMALL_BUFF_FONT_COLOR { get { return TextColorWhite; } }
        public static Color smFontSize12GrayBlack { get { return PresetColorBlack; } }
        public static Color smFontSize22RedBlack { get { return PresetColorBlack; } }
        public static Color smFontSize22WhiteBlack { get { return TextColorWhite; } }
        public static Color smFontSize22WhiteRed { get { return TextColorWhite; } }
        public static Color STANDARD_STICKCOLOR { get { return TextColorWhite; } }
        public static Color SUB_SIZE { get { return TextColorWhite; } }
        public static Color TEXT_SIZE_1 { get { return TextColorWhite; } }
        public static Color TEXT_SIZE_5 { get { return TextColorWhite; } }
        public static Color TITLE_SIZE { get { return TextColorWhite; } }
        public static Color TitleFontSize { get { return TextColorWhite; } }
        public static Vector3 UIFrameScale { get { return Vector3.one; } }
        public static Color VIPDetailPageTitle { get { return TextColorWhite; } }
        public static Color WHITE_10_FONT_SIZE { get { return TextColorWhite; } }
        public static Color yellowForward { get { return PresetColorSunlight; } }
        public static Vector3 ZERO_SCALE { get { return Vector3.zero; } }
        /// <summary>
        /// Nested read-only copies of the outer colours, taken when the nested class is
        /// initialized; SMALLER_12 is the only one that is not white.
        /// </summary>
        public static class LabelTypes { public static readonly Color DEFAULT = TextColorWhite; public static readonly Color SMALL_14 = TextColorWhite; public static readonly Color SMALLER_12 = TextColorLightGray; }
        public static class ButtonTextType { public static readonly Color NORMAL = TextColorWhite; public static readonly Color BUTTON = TextColorWhite; }
        /// <summary>
        /// These three-argument ID forms pass applyFont true and an empty args array, so the
        /// looked-up text is written with any markers left in place.
        /// </summary>
        public static void SetText(Transform tran, int localizationID, Color color) { SetLineTextMeshText(tran, localizationID, color, true); }
        public static void SetLabel(Transform tran, int localizationID, Color color) { SetLineTextMeshText(tran, localizationID, color, true); }
        public static void AddTextMesh(Transform tran, int localizationID, Color color) { SetLineTextMeshText(tran, localizationID, color, true); }
        public static void ChangeText(Transform tran, int localizationID, Color color) { SetLineTextMeshText(tran, localizationID, color, true); }
        public static void ChangeTransformText(Transform tran, int localizationID, Color color) { SetLineTextMeshText(tran, localizationID, color, true); }
        public static void SetLabel(Transform tran, string content, Color color) { SetLineTextMeshText(tran, content, color, true); }
        public static void ChangeTransformText(Transform tran, string content, Color color) { SetLineTextMeshText(tran, content, color, true); }
        public static void FormatDialogText(Transform tran, int localizationID, Color color) { SetLineTextMeshText(tran, localizationID, color, true); }
        public static void InitSubTitle(Transform tran, int localizationID, Color color) { SetLineTextMeshText(tran, localizationID, color, true); }
        public static void SetLocalizedUILabel(Transform tran, int localizationID, Color color) { SetLineTextMeshText(tran, localizationID, color, true); }
        public static void UpdateText(Transform tran, int localizationID, Color color) { SetLineTextMeshText(tran, localizationID, color, true); }
        /// <summary>
        /// Unlike the other SetFontText overloads, this one fills content with string.Format before
        /// writing, using {0}-style markers.
        /// </summary>
        public static void SetFontText(Transform tran, string content, Color color, bool applyFont, params object[] args) { SetLineTextMeshText(tran, string.Format(content, args), color, applyFont); }
    }
}
