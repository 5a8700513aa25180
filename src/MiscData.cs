/*
 * Loads a JSON table of miscellaneous game settings from an asset bundle into static fields, and
 * defines plain data rows for pet chips, pets, pet evolution, pet levels and pet food.
 * MiscData.Load parses the asset once, falls back to built-in defaults for many absent keys,
 * checks date windows against the local clock at load time and writes a few values into other
 * classes. Its static getters only read what Load stored, so callers need Load to have run first.
 * The row classes take every value in their constructor, keep it in SafeInt or SafeFloat fields
 * and unwrap it in getters, while PetDataItem also looks up evolution rows and pet skill data
 * through the shared logic classes to derive chains and skill values.
 */
namespace QuavaVan
{
  using System;
  using System.Collections.Generic;
  using SimpleJSON;
  using UnityEngine;

  /// <summary>
  /// Every setting is a static field, so one copy serves every caller; the collection getters
  /// return the stored list, set or array itself rather than a copy.
  /// </summary>
  public class MiscData
  {
    public const int AvatarCV_1 = 0;
    public const int AvatarCV_2 = 1;
    public const string AssetPath = "Data/MiscData";
    private static HashSet<int> unrevealedEquipIDSet;
    /// <summary>
    /// Parallel lists filled from the LevelFailHint arrays: entry i of each describes one hint row
    /// (text id, inclusive account level range, level type with 0 meaning any).
    /// GetRandomLevelFailHintID indexes MaxExpLevel and LevelType by MinExpLevel's positions, so
    /// those two arrays must be at least as long as MinExpLevel.
    /// </summary>
    private static List<int> levelFailHintIDTable;
    private static List<int> minExpLevelTable;
    private static List<int> maxExpLevelTable;
    private static List<int> hintForLevelType;
    private static int unrevealedNormalStageNum;
    private static int menuBGM;
    private static int inviteLevelActivation;
    private static float starRatio;
    private static float skillRatio;
    private static bool enableCVChoice;
    private static int[] cv1Set;
    private static int[] cv2Set;
    private static int[] cv3Set;
    private static string[] cv1Path;
    private static string[] cv2Path;
    private static string[] cv3Path;
    private static int avatarDefaultCV1Index;
    private static int avatarDefaultCV2Index;
    private static int avatarDefaultCV3Index;
    private static int cvCareerLv;
    private static SafeList<int> cvCareerFactor1;
    private static SafeList<int> cvCareerFactor2;
    private static SafeList<int> cvCareerWinFactor1;
    private static SafeList<int> cvStrengthFactor1;
    private static SafeList<int> cvStrengthFactor2;
    private static SafeList<int> cvStrengthWinFactor1;
    private static string communityLevelMapViewPath;
    private static SafeList<int> communityLevelHardText;
    /// <summary>
    /// Filled from CostumeServerPvP's DailyChance while its time window is open, and returned by
    /// GetRadialBlurFactor.
    /// </summary>
    private static int trick_k_a;
    private static bool inLevelPurchaseEnable;
    private static bool radialBlurIsOn;
    private static bool cleanCacheIsOn = true;
    private static bool webMangaEnable;
    private static string webMangaUrl;
    private static int webMangaOpenTool;
    private static bool gachaGuaranteeIsOn;
    private static bool antiInvalidCCEnable;

    /// <summary>
    /// Every BGMList entry in file order, songs or not; it is created only when a Load finds the
    /// BGMList key, so GetBGMPath needs such a Load first.
    /// </summary>
    public static List<FileMeta> BGMList { get; private set; }

    /// <summary>
    /// One entry per voice option, all cv1 entries first, then cv2, then cv3; built only while CV
    /// choice is on.
    /// </summary>
    public static List<FileMeta> CVList { get; private set; }

    /// <summary>
    /// Ids of the BGMList entries flagged IsSong, in file order; GetExistentBgmList filters this
    /// list.
    /// </summary>
    private static List<int> bgmList;

    /// <summary>
    /// Sections are read one after another into their fields. A missing CV array while choice is on
    /// throws InvalidStateException, and a malformed date or non-numeric BGM id throws from
    /// DateTime.Parse or Int32.Parse; fields handled before the throw keep their new values and
    /// those after it keep their old ones.
    /// </summary>
    public static void Load()
    {
      TextAsset asset = AssetBundleData.Load(AssetPath) as TextAsset;   
      JSONNode root = JSON.Parse(asset.text);
      // Recreated on every Load, so a reload without an Equipment section leaves an empty set
      // instead of the earlier ids.
      MiscData.unrevealedEquipIDSet = new HashSet<int>();
      JSONNode node = root["Equipment"];
      if (node != null)
      {
        JSONNode node2 = node["Unrevealed"];
        for (int i = 0; i < node2.Count; i++)
        {
          MiscData.unrevealedEquipIDSet.Add(node2[i].AsInt);
        }
      }
      JSONNode node3 = root["Stage"];
      MiscData.unrevealedNormalStageNum = (node3 != null) ? node3["UnrevealedNormalStageNum"].AsInt : 0;
      // The four lists are recreated before the section check, so without LevelFailHint they stay
      // empty and GetRandomLevelFailHintID uses its fallback.
      MiscData.levelFailHintIDTable = new List<int>();
      MiscData.minExpLevelTable = new List<int>();
      MiscData.maxExpLevelTable = new List<int>();
      MiscData.hintForLevelType = new List<int>();
      JSONNode node5 = root["LevelFailHint"];
      if (node5 != null)
      {
        JSONNode node6 = node5["HintTextID"];
        for (int j = 0; j < node6.Count; j++)
        {
          MiscData.levelFailHintIDTable.Add(node6[j].AsInt);
        }
        JSONNode node7 = node5["MinExpLevel"];
        for (int k = 0; k < node7.Count; k++)
        {
          MiscData.minExpLevelTable.Add(node7[k].AsInt);
        }
        JSONNode node8 = node5["MaxExpLevel"];
        for (int m = 0; m < node8.Count; m++)
        {
          MiscData.maxExpLevelTable.Add(node8[m].AsInt);
        }
        JSONNode node9 = node5["LevelType"];
        for (int n = 0; n < node9.Count; n++)
        {
          MiscData.hintForLevelType.Add(node9[n].AsInt);
        }
      }
      // The window is tested once, against local time, with strict bounds: a Load exactly at
      // StartTime or EndTime keeps the default id 1, and a window that opens later only takes
      // effect at the next Load.
      MiscData.menuBGM = 1;
      JSONNode node10 = root["MenuBGM"];
      if (node10 != null)
      {
        DateTime min = DateTime.Parse(node10["StartTime"]);
        DateTime maxposition = DateTime.Parse(node10["EndTime"]);
        int num6 = node10["BGMID"].AsInt;
        DateTime now = DateTime.Now;
        if (min < now && now < maxposition)
        {
          MiscData.menuBGM = num6;
        }
      }
      MiscData.inviteLevelActivation = 1;
      JSONNode node11 = root["EnableInviteLevel"];
      if (node11 != null)
      {
        MiscData.inviteLevelActivation = node11.AsInt;
      }
      // Defaults apply per key, so a section holding only StarRatio still keeps the 0.015 skill
      // ratio.
      MiscData.starRatio = 0.002f;
      MiscData.skillRatio = 0.015f;
      JSONNode node12 = root["EquipmentScoreRatio"];
      if (node12 != null)
      {
        JSONNode node13 = node12["StarRatio"];
        if (node13 != null)
        {
          MiscData.starRatio = node13.AsFloat;
        }
        JSONNode node14 = node12["SkillRatio"];
        if (node14 != null)
        {
          MiscData.skillRatio = node14.AsFloat;
        }
      }
      JSONNode node15 = root["CVSetting"];
      if (node15 != null)
      {
        // Load does not reset enableCVChoice, so without CVSetting or EnableChoice it keeps the
        // value from an earlier Load, false on the first.
        JSONNode node16 = node15["EnableChoice"];
        if (node16 != null)
        {
          MiscData.enableCVChoice = node16.AsBool;
        }
        if (MiscData.enableCVChoice)
        {
          // While choice is on, all three CV arrays are required. Each entry gives a display name
          // id, a folder under Audio/Sound, and a Name2 id used as the entry's name key; its clip
          // path is that folder plus the file 004, so Path "Voice1" gives
          // "Audio/Sound/Voice1/004".
          MiscData.CVList = new List<FileMeta>();
          JSONNode node17 = node15["CV_KIANA"];
          if (node17 != null)
          {
            MiscData.cv1Set = new int[node17.Count];
            MiscData.cv1Path = new string[node17.Count];
            for (int num9 = 0; num9 < MiscData.cv1Set.Length; num9++)
            {
              MiscData.cv1Set[num9] = LocalizationGeneralLogicData.GetID(node17[num9]["Name"]);
              MiscData.cv1Path[num9] = node17[num9]["Path"];
              int key = LocalizationGeneralLogicData.GetID(node17[num9]["Name2"]);
              FileMeta item = new FileMeta(
                  0,
                  key,
                  String.Format("Audio/Sound/{0}/004", MiscData.cv1Path[num9]),
                  0,
                  0,
                  String.Empty,
                  false);
              MiscData.CVList.Add(item);
            }
          }
          else
          {
            throw new MoleExceptions.InvalidStateException(": missing cv1 settings;");
          }
          JSONNode node18 = node15["CV_MEI"];
          if (node18 != null)
          {
            MiscData.cv2Set = new int[node18.Count];
            MiscData.cv2Path = new string[node18.Count];
            for (int num10 = 0; num10 < MiscData.cv2Set.Length; num10++)
            {
              MiscData.cv2Set[num10] = LocalizationGeneralLogicData.GetID(node18[num10]["Name"]);
              MiscData.cv2Path[num10] = node18[num10]["Path"];
              int key = LocalizationGeneralLogicData.GetID(node18[num10]["Name2"]);
              FileMeta item = new FileMeta(
                  0,
                  key,
                  String.Format("Audio/Sound/{0}/004", MiscData.cv2Path[num10]),
                  0,
                  0,
                  String.Empty,
                  false);
              MiscData.CVList.Add(item);
            }
          }
          else
          {
            throw new MoleExceptions.InvalidStateException(": missing cv2 settings;");
          }
          JSONNode node19 = node15["CV_BRONYA"];
          if (node19 != null)
          {
            MiscData.cv3Set = new int[node19.Count];
            MiscData.cv3Path = new string[node19.Count];
            for (int num11 = 0; num11 < MiscData.cv3Set.Length; num11++)
            {
              MiscData.cv3Set[num11] = LocalizationGeneralLogicData.GetID(node19[num11]["Name"]);
              MiscData.cv3Path[num11] = node19[num11]["Path"];
              int key = LocalizationGeneralLogicData.GetID(node19[num11]["Name2"]);
              FileMeta item = new FileMeta(
                  0,
                  key,
                  String.Format("Audio/Sound/{0}/004", MiscData.cv3Path[num11]),
                  0,
                  0,
                  String.Empty,
                  false);
              MiscData.CVList.Add(item);
            }
          }
          else
          {
            throw new MoleExceptions.InvalidStateException(": missing cv3 settings;");
          }
        }
        // The default indices are read whenever CVSetting exists, even with choice off, though
        // GetAvatarDefaultCV only returns them while choice is on.
        MiscData.avatarDefaultCV1Index = node15["Default_CV_1"].AsInt;
        MiscData.avatarDefaultCV2Index = node15["Default_CV_2"].AsInt;
        MiscData.avatarDefaultCV3Index = node15["Default_CV_3"].AsInt;
      }
      JSONNode node20 = root["BGMList"];
      if (node20 != null)
      {
        // Both lists are created only here, so without the BGMList key they keep their earlier
        // contents or stay null.
        MiscData.BGMList = new List<FileMeta>();
        MiscData.bgmList = new List<int>();
        for (int num12 = 0; num12 < node20.Count; num12++)
        {
          // Int32.Parse reads the id from its string value, so a non-numeric id throws and ends
          // the rest of Load; the same id is also passed as FileMeta's fourth argument.
          int num13 = Int32.Parse(node20[num12]["Id"]);

          int num14 = num13;

          int nameKey = LocalizationGeneralLogicData.GetID(node20[num12]["Name"]);

          bool isSong = node20[num12]["IsSong"].AsBool;

          string str4 = node20[num12]["File"];

          // File "Title" becomes "Audio/Music/Title", which GetBGMPath returns and GetBGMFileName
          // cuts back to "Title".
          FileMeta item = new FileMeta(
              num13,
              nameKey,
              String.Format("Audio/Music/{0}", str4),
              num14,
              0,
              String.Empty,
              isSong);
          BGMList.Add(item);

          if (isSong)
          {
            MiscData.bgmList.Add(num13);
          }
        }
      }

      {
        // The community settings are reset before the section is read: career level 1 and empty
        // lists, so an absent array leaves its getter with nothing to index.
        MiscData.cvCareerLv = 1;
        MiscData.cvStrengthFactor1 = new SafeList<int>();
        MiscData.cvStrengthFactor2 = new SafeList<int>();
        MiscData.cvStrengthWinFactor1 = new SafeList<int>();
        MiscData.cvCareerFactor1 = new SafeList<int>();
        MiscData.cvCareerFactor2 = new SafeList<int>();
        MiscData.cvCareerWinFactor1 = new SafeList<int>();
        MiscData.communityLevelHardText = new SafeList<int>();
        JSONNode node23 = root["CommunityLevel"];
        if (node23 != null)
        {
          // The names of the community level's difficulties (0 low, 1 mid, 2 high), as text ids.
          if (node23["levelHardText"] != null)
          {
            for (int i = 0; i < node23["levelHardText"].Count; i++)
            {
              MiscData.communityLevelHardText.Add(node23["levelHardText"][i].AsInt);
            }
          }
          if (node23["enableLv"] != null)
          {
            MiscData.cvCareerLv = node23["enableLv"].AsInt;
          }
          // The ka, kb and win arrays of progressFormula fill the career factor lists, and those
          // of playerExpFormula the strength lists, each element at its array index.
          if (node23["progressFormula"] != null)
          {
            if (node23["progressFormula"]["ka"] != null)
            {
              for (int num18 = 0; num18 < node23["progressFormula"]["ka"].Count; num18++)
              {
                MiscData.cvCareerFactor1.Add(node23["progressFormula"]["ka"][num18].AsInt);
              }
            }
            if (node23["progressFormula"]["kb"] != null)
            {
              for (int num19 = 0; num19 < node23["progressFormula"]["kb"].Count; num19++)
              {
                MiscData.cvCareerFactor2.Add(node23["progressFormula"]["kb"][num19].AsInt);
              }
            }
            if (node23["progressFormula"]["win"] != null)
            {
              for (int num20 = 0; num20 < node23["progressFormula"]["win"].Count; num20++)
              {
                MiscData.cvCareerWinFactor1.Add(node23["progressFormula"]["win"][num20].AsInt);
              }
            }
          }
          if (node23["playerExpFormula"] != null)
          {
            if (node23["playerExpFormula"]["ka"] != null)
            {
              for (int num21 = 0; num21 < node23["playerExpFormula"]["ka"].Count; num21++)
              {
                MiscData.cvStrengthFactor1.Add(node23["playerExpFormula"]["ka"][num21].AsInt);
              }
            }
            if (node23["playerExpFormula"]["kb"] != null)
            {
              for (int num22 = 0; num22 < node23["playerExpFormula"]["kb"].Count; num22++)
              {
                MiscData.cvStrengthFactor2.Add(node23["playerExpFormula"]["kb"][num22].AsInt);
              }
            }
            if (node23["playerExpFormula"]["win"] != null)
            {
              for (int num23 = 0; num23 < node23["playerExpFormula"]["win"].Count; num23++)
              {
                MiscData.cvStrengthWinFactor1.Add(node23["playerExpFormula"]["win"][num23].AsInt);
              }
            }
          }
          // The path starts as a fixed entry of MapGeneralLogicDataV2.MapViewPathts and is
          // replaced by StageMap's MapViewPath only while local time lies strictly inside its
          // window; without a CommunityLevel section it keeps its earlier value.
          MiscData.communityLevelMapViewPath = MapGeneralLogicDataV2.MapViewPathts[107];
          JSONNode node24 = node23["StageMap"];
          if (node24 != null)
          {
            DateTime dateTime = DateTime.Parse(node24["StartTime"]);
            DateTime dateTime2 = DateTime.Parse(node24["EndTime"]);
            DateTime now2 = DateTime.Now;
            if (dateTime < now2 && now2 < dateTime2)
            {
              MiscData.communityLevelMapViewPath = node24["MapViewPath"];
            }
          }
        }
      }
      // Read by GetInLevelPurchaseEnable and by its alias IsBuyHardCoinEnabled; true unless the
      // key is present.
      MiscData.inLevelPurchaseEnable = true;
      JSONNode node25 = root["InLevelPurchaseForRevive"];
      if (node25 != null)
      {
        MiscData.inLevelPurchaseEnable = node25.AsBool;
      }
      // Without the section, or outside its window, the value is 0.
      MiscData.trick_k_a = 0;
      JSONNode node26 = root["CostumeServerPvP"];
      if (node26 != null)
      {
        DateTime dateTime3 = DateTime.Parse(node26["StartTime"]);
        DateTime dateTime4 = DateTime.Parse(node26["EndTime"]);
        DateTime now3 = DateTime.Now;
        if (dateTime3 < now3 && now3 < dateTime4)
        {
          MiscData.trick_k_a = node26["DailyChance"].AsInt;
        }
      }
      MiscData.radialBlurIsOn = true;
      JSONNode node27 = root["IsRadialBlurOn"];
      if (node27 != null)
      {
        MiscData.radialBlurIsOn = node27.AsBool;
      }
      MiscData.cleanCacheIsOn = true;
      JSONNode node28 = root["IsCleanCacheOn"];
      if (node28 != null)
      {
        MiscData.cleanCacheIsOn = node28.AsBool;
      }
      // Unlike its neighbours this key has no presence check, and its value is written straight
      // into PlayerGeneralLogicDataV2.
      PlayerGeneralLogicDataV2.staminaRecoveryTime = root["StaminaChargeTime"].AsInt;
      // Url and OpenTool are read only when Enable is true; webMangaOpenTool is not reset here, so
      // it keeps any earlier value when the section or Enable is missing.
      MiscData.webMangaEnable = false;
      MiscData.webMangaUrl = string.Empty;
      JSONNode node29 = root["WebMangaSetting"];
      if (node29 != null)
      {
        if (node29["Enable"] != null)
        {
          MiscData.webMangaEnable = node29["Enable"].AsBool;
        }
        if (MiscData.webMangaEnable && node29["Url"] != null)
        {
          MiscData.webMangaUrl = node29["Url"];
        }
        if (MiscData.webMangaEnable && (node29["OpenTool"] != null))
        {
          MiscData.webMangaOpenTool = node29["OpenTool"].AsInt;
        }
      }
      MiscData.gachaGuaranteeIsOn = true;
      JSONNode node30 = root["IsGachaGuaranteeOn"];
      if (node30 != null)
      {
        MiscData.gachaGuaranteeIsOn = node30.AsBool;
      }
      MiscData.antiInvalidCCEnable = true;
      // The key must match this spelling exactly, hyphen included, for the flag to be read from
      // the file.
      JSONNode node31 = root["Anti-InvalideCurrencyCode"];
      if (node31 != null)
      {
        MiscData.antiInvalidCCEnable = node31.AsBool;
      }
      // These two keys write into other classes only when present, so those classes keep their own
      // values otherwise.
      JSONNode node32 = root["ChatLevelRequired"];
      if (node32 != null)
      {
        ChatGeneralLogic.chatLevelRequired = node32.AsInt;
      }
      JSONNode node33 = root["MaxPackBaseSize"];
      if (node33 != null)
      {
        PlayerGeneralLogicDataV2.maxPackBaseSize = node33.AsInt;
      }
    }

    /// <summary>
    /// Linear search by id where the first match wins if ids repeat; an unknown id gives the fixed
    /// BGM_NOT_EXIST path rather than null, so callers always get a string.
    /// </summary>
    public static string GetBGMPath(int bgmIID)
    {
      foreach (FileMeta current in MiscData.BGMList)
      {
        if (current.Id == bgmIID)
        {
          return current.LocalFilePath;
        }
      }
      return "Audio/Music/BGM_NOT_EXIST";
    }

    /// <summary>
    /// Keeps the text after the last '/': "Audio/Music/Title" gives "Title", and an unknown id
    /// gives "BGM_NOT_EXIST".
    /// </summary>
    public static string GetBGMFileName(int bgmIID)
    {
      string bGMPath = MiscData.GetBGMPath(bgmIID);
      return bGMPath.Substring(bGMPath.LastIndexOf('/') + 1);
    }

    /// <summary>
    /// Builds a new list on each call holding the song ids, in file order, whose path
    /// AssetBundleManager reports as present, so songs absent from the bundles are left out.
    /// </summary>
    public static List<int> GetExistentBgmList()
    {
      List<int> list = new List<int>();
      foreach (int current in MiscData.bgmList)
      {
        if (AssetBundleManager.GetInstance().IsFileExisted(MiscData.GetBGMPath(current)))
        {
          list.Add(current);
        }
      }
      return list;
    }

    // The handbook characters whose award the player has received; the box shows them as received.
    private static HashSet<int> receiveHandbookAwardIDs = new HashSet<int>();

    /// <summary>
    /// Returns the shared set itself, so ids a caller adds are seen by every other caller.
    /// </summary>
    public static HashSet<int> GetReceiveHandbookAwardIDs()
    {
      return receiveHandbookAwardIDs;
    }

    public static HashSet<int> GetUnrevealedEquipIDSet()
    {
      return MiscData.unrevealedEquipIDSet;
    }

    public static int GetUnrevealedNormalStageNum()
    {
      return MiscData.unrevealedNormalStageNum;
    }

    /// <summary>
    /// Collects the hint ids of every row whose inclusive level range holds the account level and
    /// whose level type is 0 or the current one, then picks one at random. Example: level 20, min
    /// [1, 10, 30], max [15, 40, 60], types [0, 2, 0] and current type 2 leave only row 1, so its
    /// hint id is returned. Rows at or past the end of the hint id list are skipped.
    /// </summary>
    public static int GetRandomLevelFailHintID()
    {
      int lv = PlayerGeneralLogicV2.GetAccountLevel();
      int levelType = LevelGeneralLogicV2.GetLevelTypeByInstanceID();
      List<int> list = new List<int>();
      for (int i = 0; i < MiscData.minExpLevelTable.Count; i++)
      {
        if (lv >= MiscData.minExpLevelTable[i] && lv <= MiscData.maxExpLevelTable[i] &&
            i < MiscData.levelFailHintIDTable.Count)
        {
          if (MiscData.hintForLevelType[i] == 0 || MiscData.hintForLevelType[i] == levelType)
          {
            list.Add(MiscData.levelFailHintIDTable[i]);
          }
        }
      }
      // With no matching row the first hint id is used, or the fixed 15001 when the list is empty,
      // so a value is always returned.
      if (list.Count == 0)
      {
        list.Add(MiscData.levelFailHintIDTable.Count <= 0 ? 15001 : MiscData.levelFailHintIDTable[0]);
      }
      // Random.Range with int bounds excludes the upper bound, so each candidate row is equally
      // likely; an id on several matching rows is picked more often.
      return list[UnityEngine.Random.Range(0, list.Count)];
    }

    public static int GetMenuBGM()
    {
      return MiscData.menuBGM;
    }

    // The names UIAudioManager uses: a menu's music is a BGM entry, its pool object named after
    // the file, and the global pool is the list of songs present in the bundles.
    public static string GetUIMusicPoolPath(int bgmIID) { return GetBGMPath(bgmIID); }
    public static string GetUIMusicPoolName(int bgmIID) { return GetBGMFileName(bgmIID); }
    public static List<int> GetGlobalUIMusic() { return GetExistentBgmList(); }
    // An equipment's score grows with its stars and its best skill by these ratios.
    public static float apsn() { return GetStarRatio(); }
    public static float apss() { return GetSkillRatio(); }
    /// <summary>
    /// xcd returns the EnableInviteLevel value, 1 when that key is absent; IsBuyHardCoinEnabled
    /// returns the InLevelPurchaseForRevive flag.
    /// </summary>
    public static int xcd() { return GetInviteLevelActivation(); }
    public static bool IsBuyHardCoinEnabled() { return GetInLevelPurchaseEnable(); }

    public static int GetInviteLevelActivation()
    {
      return MiscData.inviteLevelActivation;
    }

    public static float GetStarRatio()
    {
      return MiscData.starRatio;
    }

    public static float GetSkillRatio()
    {
      return MiscData.skillRatio;
    }

    public static bool IsAvatarCVChoiceOn()
    {
      return MiscData.enableCVChoice;
    }

    /// <summary>
    /// Null while choice is off, so callers check IsAvatarCVChoiceOn or use GetAvatarCVNumber
    /// first. Roles 1 to 3 get their own name id array; any other role gets role 1's array and,
    /// when a GameObject named ExceptionCatcher is in the scene, an invalid-role log is sent
    /// through it.
    /// </summary>
    public static int[] GetAvatarCV(int roleIID)
    {
      if (!MiscData.IsAvatarCVChoiceOn())
      {
        return null;
      }
      int[] result;
      switch (roleIID)
      {
        case 1:
          result = MiscData.cv1Set;
          break;
        case 2:
          result = MiscData.cv2Set;
          break;
        case 3:
          result = MiscData.cv3Set;
          break;
        default:
          result = MiscData.cv1Set;
          
          if (GameObject.Find("ExceptionCatcher"))
          {
              GameObject.Find("ExceptionCatcher").GetComponent<MonoExceptionCatcher>().
                  SendExceptionLog("Invalid RoleIID " + roleIID + ".", null, null);
          }
          
          break;
      }
      return result;
    }

    /// <summary>
    /// 1 while choice is off, so callers see a single option; otherwise the length of the role's
    /// array, role 1's for unknown roles.
    /// </summary>
    public static int GetAvatarCVNumber(int roleIID)
    {
      if (!MiscData.IsAvatarCVChoiceOn())
      {
        return 1;
      }
      return MiscData.GetAvatarCV(roleIID).Length;
    }

    /// <summary>
    /// 0 while choice is off; an unknown role gets role 1's default index and is reported as in
    /// GetAvatarCV.
    /// </summary>
    public static int GetAvatarDefaultCV(int roleIID)
    {
      if (!MiscData.IsAvatarCVChoiceOn())
      {
        return 0;
      }
      int result;
      switch (roleIID)
      {
        case 1:
          result = MiscData.avatarDefaultCV1Index;
          break;
        case 2:
          result = MiscData.avatarDefaultCV2Index;
          break;
        case 3:
          result = MiscData.avatarDefaultCV3Index;
          break;
        default:
          result = MiscData.avatarDefaultCV1Index;
          
          if (GameObject.Find("ExceptionCatcher"))
          {
              GameObject.Find("ExceptionCatcher").GetComponent<MonoExceptionCatcher>().
                  SendExceptionLog("Invalid RoleIID " + roleIID + ".", null, null);
          }
          
          break;
      }
      return result;
    }

    /// <summary>
    /// With choice off the folder is built from the role capped at 3: role 2 gives "CV_2", role 7
    /// gives "CV_3". With choice on, cvIndex must lie within the role's path array, whose length
    /// GetAvatarCVNumber returns.
    /// </summary>
    public static string GetAvatarCVPath(int roleIID, int cvIndex)
    {
      if (!MiscData.IsAvatarCVChoiceOn())
      {
        return "CV_" + Mathf.Min(roleIID, 3);
      }
      string result;
      switch (roleIID)
      {
        case 1:
          result = MiscData.cv1Path[cvIndex];
          break;
        case 2:
          result = MiscData.cv2Path[cvIndex];
          break;
        case 3:
          result = MiscData.cv3Path[cvIndex];
          break;
        default:
          result = MiscData.cv1Path[cvIndex];
          
          if (GameObject.Find("ExceptionCatcher"))
          {
              GameObject.Find("ExceptionCatcher").GetComponent<MonoExceptionCatcher>().
                  SendExceptionLog("Invalid RoleIID " + roleIID + ".", null, null);
          }
          
          break;
      }
      return result;
    }

    /// <summary>
    /// levelHard indexes the levelHardText array from CommunityLevel; the list is empty when that
    /// array was absent.
    /// </summary>
    public static int GetCommunityLevelHardText(int levelHard)
    {
      return MiscData.communityLevelHardText[levelHard];
    }

    public static int GetCvCareerLv()
    {
      return MiscData.cvCareerLv;
    }

    /// <summary>
    /// Each factor getter indexes the list filled from its ka, kb or win array; those lists are
    /// empty when their arrays are absent.
    /// </summary>
    public static int GetCvCareerFactor1(int index)
    {
      return MiscData.cvCareerFactor1[index];
    }

    public static int GetCvCareerFactor2(int index)
    {
      return MiscData.cvCareerFactor2[index];
    }

    public static int GetCvCareerWinFactor1(int index)
    {
      return MiscData.cvCareerWinFactor1[index];
    }

    public static int GetCvStrengthFactor1(int index)
    {
      return MiscData.cvStrengthFactor1[index];
    }

    public static int GetCvStrengthFactor2(int index)
    {
      return MiscData.cvStrengthFactor2[index];
    }

    public static int GetCvStrengthWinFactor1(int index)
    {
      return MiscData.cvStrengthWinFactor1[index];
    }

    public static string GetCommunityLevelMapViewPath()
    {
      return MiscData.communityLevelMapViewPath;
    }

    public static bool GetInLevelPurchaseEnable()
    {
      return MiscData.inLevelPurchaseEnable;
    }

    /// <summary>
    /// Returns the CostumeServerPvP DailyChance captured by Load, 0 outside its window; the radial
    /// blur switch itself is read by IsRadialBlurOn.
    /// </summary>
    public static int GetRadialBlurFactor()
    {
      return MiscData.trick_k_a;
    }

    public static bool IsRadialBlurOn()
    {
      return MiscData.radialBlurIsOn;
    }

    public static bool IsCleanCacheOn()
    {
      return MiscData.cleanCacheIsOn;
    }

    public static bool IsWebMangaEnable()
    {
      return MiscData.webMangaEnable;
    }

    /// <summary>
    /// Empty unless Enable was true and Url present at the last Load.
    /// </summary>
    public static string WebMangaUrl()
    {
      return MiscData.webMangaUrl;
    }

    public static int OpenWebMangaTool()
    {
      return MiscData.webMangaOpenTool;
    }

    public static bool GetGachaGuaranteeFlag()
    {
      return MiscData.gachaGuaranteeIsOn;
    }

    public static bool GetAntiInvalidCurrencyCodeFlag()
    {
      return MiscData.antiInvalidCCEnable;
    }

        // The names callers use for the members above.
    public static string getCutsceneAudioPath(int roleIID, int cvIndex) { return GetAvatarCVPath(roleIID, cvIndex); }
  }

  /// <summary>
  /// One chip row fixed at construction: each value sits in a SafeInt, is unwrapped by its getter,
  /// and nothing in the class changes it afterwards.
  /// </summary>
  public class PetChipDataItem
  {
    /// <summary>The item's meta id, which is its table id.</summary>
    public int MetaId { get { return this.GetIID(); } }

    public PetChipDataItem(int IID, int nameTextKey, int descTextKey, int quality, int suitID, int spriteID, int lockedSpriteID, int addrMin, int addrMax)
    {
      this._IID = new SafeInt(IID);
      this._nameTextKey = new SafeInt(nameTextKey);
      this._descNameTextKey = new SafeInt(descTextKey);
      this._quality = new SafeInt(quality);
      this._suitID = new SafeInt(suitID);
      this._spriteID = new SafeInt(spriteID);
      this._lockedSpriteID = new SafeInt(lockedSpriteID);
      this._addrMin = new SafeInt(addrMin);
      this._addrMax = new SafeInt(addrMax);
    }

    public int GetIID()
    {
      return this._IID.value;
    }

    public int GetNameTextKey()
    {
      return this._nameTextKey.value;
    }

    public int GetDescTextKey()
    {
      return this._descNameTextKey.value;
    }

    public int GetQuality()
    {
      return this._quality.value;
    }

    public int GetSuitID()
    {
      return this._suitID.value;
    }

    public int GetSpriteID()
    {
      return this._spriteID.value;
    }

    public int GetLockedSpriteID()
    {
      return this._lockedSpriteID.value;
    }

    public int GetAddrMin()
    {
      return this._addrMin.value;
    }

    public int GetAddrMax()
    {
      return this._addrMax.value;
    }

    private SafeInt _IID;

    private SafeInt _nameTextKey;

    private SafeInt _descNameTextKey;

    private SafeInt _quality;

    private SafeInt _suitID;

    private SafeInt _spriteID;

    private SafeInt _lockedSpriteID;

    private SafeInt _addrMin;

    private SafeInt _addrMax;
  }

  /// <summary>
  /// One pet row fixed at construction, plus derived lookups: evolution rows come from
  /// PetEvolveGeneralLogicData and skill data from PetSkillGeneralLogicData, found by an id chosen
  /// per skill type.
  /// </summary>
  public class PetDataItem
  {
    /// <summary>The item's meta id, which is its table id.</summary>
    public int MetaID { get { return this.GetIID(); } }
    // Under the names EquipmentMetaBase reads: rarity, name and description text keys, the pet it
    // evolves into (0 when none), figure (avatar sprite), level cap, exp curve, shown rarity and
    // skill.
    public int xel() { PetEvolveDataItem next = this.GetNextEvolvePetByItemID(); return (next == null) ? 0 : next.GetEvolvedPetIID(); }
    /// <summary>
    /// The cast truncates the float level cap toward zero, so 80.9 gives 80.
    /// </summary>
    public int xeo() { return (int) this.GetMaxLevel(); }

    public PetDataItem(
        int IID,
        int previewFront,
        int previewBack,
        int uiSpriteID,
        int animIndex,
        int petDescriptionTextKey,
        int petQualityTextKey,
        int petClassTextKey,
        int dataType,
        int quality,
        int maxAttackSkillLevel,
        int maxPassiveSkillLevel,
        int maxUltraSkillLevel,
        int maxStar,
        float maxLevel,
        int levelUpExp,
        float expIncreaseComcoeff,
        float expIncreaseRecoeff,
        int maxEvolveLevel,
        int initialActiveSkillID,
        int initialPassiveSkillID,
        int chipSuitID,
        int nameTextKey,
        int maxBStarSkillLevel,
        int maxCStarSkillLevel,
        int maxXStarSkillLevel,
        int maxNormalSkillLevel,
        int[] unlockedBStarSkillIDs,
        int shieldIID)
    {
      this._IID = new SafeInt(IID);
      this._previewFront = new SafeInt(previewFront);
      this._previewBack = new SafeInt(previewBack);
      this._uiSpriteID = new SafeInt(uiSpriteID);
      // animIndex is stored as the avatar sprite id that GetAvatarSpriteID returns.
      this._avatarSpriteID = new SafeInt(animIndex);
      this._descTextKey = new SafeInt(petDescriptionTextKey);
      this._qualityTextKey = new SafeInt(petQualityTextKey);
      this._classTextKey = new SafeInt(petClassTextKey);
      this._type = new SafeInt(dataType);
      this._quality = new SafeInt(quality);
      this._maxAttackSkillLevel = new SafeInt(maxAttackSkillLevel);
      this._maxPassiveSkillLevel = new SafeInt(maxPassiveSkillLevel);
      this._maxUltraSkillLevel = new SafeInt(maxUltraSkillLevel);
      this._maxStar = new SafeInt(maxStar);
      this._maxLevel = new SafeFloat(maxLevel);
      this._lvUpExp = new SafeInt(levelUpExp);
      this._expIncreaseComcoeff = new SafeFloat(expIncreaseComcoeff);
      this._expIncreaseRecoeff = new SafeFloat(expIncreaseRecoeff);
      this._evolveMaxLevel = new SafeInt(maxEvolveLevel);
      this._initialActiveSkillID = new SafeInt(initialActiveSkillID);
      this._initialPassiveSkillID = new SafeInt(initialPassiveSkillID);
      this._chipSuitID = new SafeInt(chipSuitID);
      this._nameTextKey = new SafeInt(nameTextKey);
      this._maxBStarSkillLevel = new SafeInt(maxBStarSkillLevel);
      this._maxCStarSkillLevel = new SafeInt(maxCStarSkillLevel);
      this._maxXStarSkillLevel = new SafeInt(maxXStarSkillLevel);
      this._maxNormalSkillLevel = new SafeInt(maxNormalSkillLevel);
      // Copied element by element, so later changes to the caller's array do not reach the item;
      // the array needs at least one element, because index 0 is read next.
      this._unlockedBStarSkillIDs = new SafeInt[unlockedBStarSkillIDs.Length];
      for (int i = 0; i < unlockedBStarSkillIDs.Length; i++)
      {
        this._unlockedBStarSkillIDs[i] = new SafeInt(unlockedBStarSkillIDs[i]);
      }
      // A first id of 0 empties the whole list: {0, 5} becomes empty, while {3, 0} is kept as
      // given.
      if (this._unlockedBStarSkillIDs[0].value == 0)
      {
        this._unlockedBStarSkillIDs = new SafeInt[0];
      }
      this._shieldIID = new SafeInt(shieldIID);
    }

    public int GetIID()
    {
      return this._IID.value;
    }

    public int GetPreviewFront()
    {
      return this._previewFront.value;
    }

    public int GetPreviewBack()
    {
      return this._previewBack.value;
    }

    public int GetUISpriteID()
    {
      return this._uiSpriteID.value;
    }

    public int GetAvatarSpriteID()
    {
      return this._avatarSpriteID.value;
    }

    public int GetDescTextKey()
    {
      return this._descTextKey.value;
    }

    public int GetQualityTextKey()
    {
      return this._qualityTextKey.value;
    }

    public int GetClassTextKey()
    {
      return this._classTextKey.value;
    }

    public int GetType()
    {
      return this._type.value;
    }

    public int GetQuality()
    {
      return this._quality.value;
    }

    public int GetMaxAttackSkillLevel()
    {
      return this._maxAttackSkillLevel.value;
    }

    public int GetMaxPassiveSkillLevel()
    {
      return this._maxPassiveSkillLevel.value;
    }

    public int GetMaxUltraSkillLevel()
    {
      return this._maxUltraSkillLevel.value;
    }

    public int GetMaxStar()
    {
      return this._maxStar.value;
    }

    public float GetMaxLevel()
    {
      return this._maxLevel.value;
    }

    public int GetLvUpExp()
    {
      return this._lvUpExp.value;
    }

    public float GetExpIncreaseComcoeff()
    {
      return this._expIncreaseComcoeff.value;
    }

    public int GetEvolveMaxLevel()
    {
      return this._evolveMaxLevel.value;
    }

    public int GetInitActiveSkillIID()
    {
      return this._initialActiveSkillID.value;
    }

    public int GetInitPassiveSkillIID()
    {
      return this._initialPassiveSkillID.value;
    }

    public int GetChipSuitID()
    {
      return this._chipSuitID.value;
    }

    public int GetMaxBStarSkillLevel()
    {
      return this._maxBStarSkillLevel.value;
    }

    public int GetMaxCStarSkillLevel()
    {
      return this._maxCStarSkillLevel.value;
    }

    public int GetMaxXStarSkillLevel()
    {
      return this._maxXStarSkillLevel.value;
    }

    public int GetMaxNormalSkillLevel()
    {
      return this._maxNormalSkillLevel.value;
    }

    public int GetNameTextKey()
    {
      return this._nameTextKey.value;
    }

    /// <summary>
    /// Returns a new array on each call, so callers may change it without affecting the item.
    /// </summary>
    public int[] GetUnlockedBStarSkillIIDs()
    {
      int[] array = new int[this._unlockedBStarSkillIDs.Length];
      for (int i = 0; i < array.Length; i++)
      {
        array[i] = this._unlockedBStarSkillIDs[i].value;
      }
      return array;
    }

    /// <summary>
    /// Scans the evolve rows in order, skipping null ones, and returns the first whose from-pet id
    /// equals this pet's id; null when none matches.
    /// </summary>
    public PetEvolveDataItem GetNextEvolvePetByItemID()
    {
      SafeList<PetEvolveDataItem> allPetEvolveData = PetEvolveGeneralLogicData.GetAllPetEvolveData();
      for (int i = 0; i < allPetEvolveData.Count; i++)
      {
        PetEvolveDataItem petEvolveDataItem = allPetEvolveData[i];
        if (petEvolveDataItem != null)
        {
          if (petEvolveDataItem.GetCurrentPetIID() == this._IID.value)
          {
            return petEvolveDataItem;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Matches on each row's sub item id, not its from-pet id, and returns the first match or null.
    /// </summary>
    public PetEvolveDataItem GetPrevEvolvePetByItemID()
    {
      SafeList<PetEvolveDataItem> allPetEvolveData = PetEvolveGeneralLogicData.GetAllPetEvolveData();
      for (int i = 0; i < allPetEvolveData.Count; i++)
      {
        PetEvolveDataItem petEvolveDataItem = allPetEvolveData[i];
        if (petEvolveDataItem != null)
        {
          if (petEvolveDataItem.GetSubItemID() == this._IID.value)
          {
            return petEvolveDataItem;
          }
        }
      }
      return null;
    }

    public int GetSkillIID(int skillType)
    {
      if (skillType == 0)
      {
        return this.GetChipSuitID();
      }
      if (skillType == 1)
      {
        return this.GetMaxCStarSkillLevel();
      }
      if (skillType == 2)
      {
        return this.GetMaxNormalSkillLevel();
      }
      if (skillType == 3)
      {
        return this.GetChipSuitID();
      }
      if (skillType == 4)
      {
        return this.GetInitActiveSkillIID();
      }
      throw new MoleExceptions.InvalidStateException();
    }

    /// <summary>
    /// Maps skill types 0 to 4 to one of the pet's values; GetPetSkillData looks up skill data by
    /// this id, and any other type throws InvalidStateException, so every skill getter below throws
    /// for it as well.
    /// </summary>
    public int GetSkillGeneratorID(int skillType)
    {
      if (skillType == 0)
      {
        return this.GetNameTextKey();
      }
      if (skillType == 1)
      {
        return this.GetMaxBStarSkillLevel();
      }
      if (skillType == 2)
      {
        return this.GetMaxXStarSkillLevel();
      }
      if (skillType == 3)
      {
        return this.GetInitPassiveSkillIID();
      }
      if (skillType == 4)
      {
        return this.GetEvolveMaxLevel();
      }
      throw new MoleExceptions.InvalidStateException();
    }

    /// <summary>
    /// Throws instead of returning null when the lookup finds nothing, so the skill getters never
    /// work on a null item.
    /// </summary>
    protected PetSkillDataItem GetPetSkillData(int skillType)
    {
      int skillIDByType = this.GetSkillGeneratorID(skillType);
      PetSkillDataItem petSkillDataItem = PetSkillGeneralLogicData.GetPetSkillGeneratorData(skillIDByType);
      if (petSkillDataItem == null)
      {
        throw new MoleExceptions.InvalidStateException("not that kind of pet");
      }
      return petSkillDataItem;
    }

    public int GetSkillDamageType(int skillType)
    {
      PetSkillDataItem petSkillData = this.GetPetSkillData(skillType);
      return petSkillData.GetDamageType();
    }

    public int GetSkillColorType(int skillType)
    {
      PetSkillDataItem petSkillData = this.GetPetSkillData(skillType);
      return petSkillData.GetColorType();
    }

    /// <summary>
    /// The skill level's base plus one step for each mastery level above 1: base 10, step 2 and
    /// mastery 3 give 10 + 2 × 2 = 14, while mastery 1 gives the base alone.
    /// </summary>
    public float GetSkillValue1(int skillType, int skillLevel, int masteryLevel)
    {
      PetSkillDataItem petSkillData = this.GetPetSkillData(skillType);
      return petSkillData.GetPara1Base(skillLevel) + (float)(masteryLevel - 1) * petSkillData.GetPara1Inc(skillLevel);
    }

    public float GetSkillValue2(int skillType, int skillLevel)
    {
      PetSkillDataItem petSkillData = this.GetPetSkillData(skillType);
      return petSkillData.GetPara2Base(skillLevel);
    }

    /// <summary>
    /// Adds star times the second base to GetSkillValue1: with GetSkillValue1 at 14, a second base
    /// of 1.5 and 2 stars, the result is 14 + 3 = 17.
    /// </summary>
    public float GetSkillValue2(int skillType, int skillLevel, int masteryLevel, int star)
    {
      PetSkillDataItem petSkillData = this.GetPetSkillData(skillType);
      return this.GetSkillValue1(skillType, skillLevel, masteryLevel) +
             (float)star * petSkillData.GetPara2Base(skillLevel);
    }

    /// <summary>
    /// Level 1 gives the third base and each further level adds the third step: base 5, step 0.5
    /// and level 4 give 6.5; the overload below adds star times the star step on top.
    /// </summary>
    public float GetSkillValue3(int skillType, int skillLevel)
    {
      PetSkillDataItem petSkillData = this.GetPetSkillData(skillType);
      return petSkillData.GetPara3Base() + (float)(skillLevel - 1) * petSkillData.GetPara3Inc();
    }

    public float GetSkillValue3(int skillType, int skillLevel, int star)
    {
      PetSkillDataItem petSkillData = this.GetPetSkillData(skillType);
      return this.GetSkillValue3(skillType, skillLevel) + (float)star * petSkillData.GetPara3StarInc();
    }

    public int GetSkillTargetType(int skillType)
    {
      PetSkillDataItem petSkillData = this.GetPetSkillData(skillType);
      return petSkillData.GetTargetType();
    }

    public int GetSkillPara(int skillType, int index)
    {
      PetSkillDataItem petSkillData = this.GetPetSkillData(skillType);
      return petSkillData.GetPara(index);
    }

    /// <summary>
    /// Walks back along the evolution chain: each step looks up the current pet's previous row and
    /// moves to that row's from-pet, until a pet has none, then returns that pet's preview front
    /// value. Example: if pet 300's previous row names 200 and pet 200 has none, pet 200's
    /// GetPreviewFront is returned. Every pet on the chain must be found by
    /// PetGeneralLogic.GetPetDataByID.
    /// </summary>
    public int GetBaseBasePetIID()
    {
      int num = this.GetIID();
      PetEvolveDataItem petEvolveDataItem = null;
      do
      {
        petEvolveDataItem = PetGeneralLogic.GetPetDataByID(num).GetPrevEvolvePetByItemID();
        if (petEvolveDataItem != null)
        {
          num = petEvolveDataItem.GetCurrentPetIID();
        }
      } while (petEvolveDataItem != null);
      return PetGeneralLogic.GetPetDataByID(num).GetPreviewFront();
    }

    /// <summary>
    /// Linear in level from the level-up exp and the common coefficient, truncated toward zero: 100
    /// and 2.4 at level 3 give 100 + 2 × 2.4 = 104.8, returned as 104.
    /// </summary>
    public int GetBasicMHP(int level)
    {
      return (int)((float)this._lvUpExp.value + (float)(level - 1) * this._expIncreaseComcoeff.value);
    }

    public float GetBasicMaxBStar(int level)
    {
      return this._expIncreaseRecoeff.value;
    }

    public float GetBasicMaxXStar(int level)
    {
      return this._maxLevel.value;
    }

    public int GetBasicAtk(int level)
    {
      return this._uiSpriteID.value + level * this._descTextKey.value;
    }

    public string GetSkillAssetBundleName(int skillType)
    {
      PetSkillDataItem petSkillData = this.GetPetSkillData(skillType);
      return petSkillData.GetSkillAssetBundleName();
    }

    public int GetShieldIID()
    {
      return this._shieldIID.value;
    }

    // Under the names the pet and explorer pages use: the pet's traits (indices into the explorer
    // trait table), the level of a normal skill slot (the table holds one for every slot), its
    // batteries (the table has no battery column, so none) and the equipment its frame shows (its
    // shield).
    public int[] GetAttackType() { return PetExplorerGeneralLogicData.GetPetCharacters(this.GetIID()); }
    public int[] MonsterTypes { get { return this.GetAttackType(); } }
    public int GetNormalSkillLevel(int index) { return this.GetMaxNormalSkillLevel(); }
    public int GetBatteryNum() { return 0; }
    public int GetWeapon() { return this.GetShieldIID(); }

    private SafeInt _IID;

    private SafeInt _previewFront;

    private SafeInt _previewBack;

    private SafeInt _uiSpriteID;

    private SafeInt _avatarSpriteID;

    private SafeInt _descTextKey;

    private SafeInt _qualityTextKey;

    private SafeInt _classTextKey;

    private SafeInt _type;

    private SafeInt _quality;

    private SafeInt _maxAttackSkillLevel;

    private SafeInt _maxPassiveSkillLevel;

    private SafeInt _maxUltraSkillLevel;

    private SafeInt _maxStar;

    private SafeFloat _maxLevel;

    private SafeInt _lvUpExp;

    private SafeFloat _expIncreaseComcoeff;

    private SafeFloat _expIncreaseRecoeff;

    private SafeInt _evolveMaxLevel;

    private SafeInt _initialActiveSkillID;

    private SafeInt _initialPassiveSkillID;

    private SafeInt _chipSuitID;

    private SafeInt _maxBStarSkillLevel;

    private SafeInt _maxCStarSkillLevel;

    private SafeInt _maxXStarSkillLevel;

    private SafeInt _maxNormalSkillLevel;

    private SafeInt _nameTextKey;

    private SafeInt[] _unlockedBStarSkillIDs;

    private SafeInt _shieldIID;
  }

  public class PetEvolveDataItem
  {
    /// <summary>
    /// fromPetId is what GetCurrentPetIID returns and what GetNextEvolvePetByItemID matches, while
    /// subItemID is what GetPrevEvolvePetByItemID matches.
    /// </summary>
    public PetEvolveDataItem(int IID, int subItemID, int fromPetId, int resultPetId, int condID)
    {
      this._IID = new SafeInt(IID);
      this._subItemID = new SafeInt(subItemID);
      this._fromPetIID = new SafeInt(fromPetId);
      this._resultPetIID = new SafeInt(resultPetId);
      this._condID = new SafeInt(condID);
    }

    public int GetIID()
    {
      return this._IID.value;
    }

    public int GetSubItemID()
    {
      return this._subItemID.value;
    }

    public int GetCurrentPetIID()
    {
      return this._fromPetIID.value;
    }

    public int GetEvolvedPetIID()
    {
      return this._resultPetIID.value;
    }

    public int GetCondID()
    {
      return this._condID.value;
    }

    private SafeInt _IID;

    private SafeInt _subItemID;

    private SafeInt _fromPetIID;

    private SafeInt _resultPetIID;

    private SafeInt _condID;
  }

  /// <summary>
  /// One level row fixed at construction, each value kept in a SafeInt and unwrapped by its getter.
  /// </summary>
  public class PetExpDataItem
  {
    // The level row's ten columns after its id, in order, as the exp curves 1 to 10 that
    // EquipmentMetaBase reads.
    public PetExpDataItem(
        int IID,
        int lv,
        int totalExp,
        int expPre,
        int masterLv,
        int adv2Exp,
        int adv1Exp,
        int normalExp,
        int cLv,
        int cExp,
        int cBonus)
    {
      this._IID = new SafeInt(IID);
      this._lv = new SafeInt(lv);
      this._totalExp = new SafeInt(totalExp);
      this._expPre = new SafeInt(expPre);
      this._masterLv = new SafeInt(masterLv);
      this._adv2Exp = new SafeInt(adv2Exp);
      this._adv1Exp = new SafeInt(adv1Exp);
      this._normalExp = new SafeInt(normalExp);
      this._cLv = new SafeInt(cLv);
      this._cExp = new SafeInt(cExp);
      this._cBonus = new SafeInt(cBonus);
    }

    public int GetIID()
    {
      return this._IID.value;
    }

    public int GetLv()
    {
      return this._lv.value;
    }

    public int GetTotalExp()
    {
      return this._totalExp.value;
    }

    public int GetExpPre()
    {
      return this._expPre.value;
    }

    public int GetMasterLv()
    {
      return this._masterLv.value;
    }

    public int GetAdv2Exp()
    {
      return this._adv2Exp.value;
    }

    public int GetAdv1Exp()
    {
      return this._adv1Exp.value;
    }

    public int GetNormalExp()
    {
      return this._normalExp.value;
    }

    public int GetCLevel()
    {
      return this._cLv.value;
    }

    public int GetCExp()
    {
      return this._cExp.value;
    }

    public int GetCBonus()
    {
      return this._cBonus.value;
    }

    private SafeInt _IID;

    private SafeInt _lv;

    private SafeInt _totalExp;

    private SafeInt _expPre;

    private SafeInt _masterLv;

    private SafeInt _adv2Exp;

    private SafeInt _adv1Exp;

    private SafeInt _normalExp;

    private SafeInt _cLv;

    private SafeInt _cExp;

    private SafeInt _cBonus;
  }

  /// <summary>
  /// One food row fixed at construction, each value kept in a SafeInt and unwrapped by its getter.
  /// </summary>
  public class PetFeedDataItem
  {
    public PetFeedDataItem(
        int IID,
        int subItemID,
        int nameTextKey,
        int descTextKey,
        int quality,
        int addrMin,
        int addrMax,
        int expValue,
        int evolveMaterial,
        int goldCost)
    {
      this._IID = new SafeInt(IID);
      this._subItemID = new SafeInt(subItemID);
      this._nameTextKey = new SafeInt(nameTextKey);
      this._descTextKey = new SafeInt(descTextKey);
      this._quality = new SafeInt(quality);
      this._addrMin = new SafeInt(addrMin);
      this._addrMax = new SafeInt(addrMax);
      this._expValue = new SafeInt(expValue);
      this._evolveMaterial = new SafeInt(evolveMaterial);
      this._goldCost = new SafeInt(goldCost);
    }

    public int GetIID()
    {
      return this._IID.value;
    }

    public int GetSubItemID()
    {
      return this._subItemID.value;
    }

    public int GetNameTextKey()
    {
      return this._nameTextKey.value;
    }

    public int GetDescTextKey()
    {
      return this._descTextKey.value;
    }

    public int GetQuality()
    {
      return this._quality.value;
    }

    public int GetAddrMin()
    {
      return this._addrMin.value;
    }

    public int GetAddrMax()
    {
      return this._addrMax.value;
    }

    public int GetExpValue()
    {
      return this._expValue.value;
    }

    public int GetEvolveMaterial()
    {
      return this._evolveMaterial.value;
    }

    /// <summary>
    /// GetCost returns the gold cost given to the constructor, the same value as GetGoldCost.
    /// </summary>
    public int GetCost() { return this.GetGoldCost(); }
    // A food feeds one of the pet's four stats, by its food type in the order the power-up page
    // sums them (0 attack, as the pet's favourite food 0, then defend, brave, magic): its exp
    // counts toward that stat and none of the others.
    public int GetAttack() { return this.GetSubItemID() == 0 ? this.GetExpValue() : 0; }
    public int GetDefend() { return this.GetSubItemID() == 1 ? this.GetExpValue() : 0; }
    public int GetBrave() { return this.GetSubItemID() == 2 ? this.GetExpValue() : 0; }
    public int GetMagic() { return this.GetSubItemID() == 3 ? this.GetExpValue() : 0; }

    public int GetGoldCost()
    {
      return this._goldCost.value;
    }

    private SafeInt _IID;

    private SafeInt _subItemID;

    private SafeInt _nameTextKey;

    private SafeInt _descTextKey;

    private SafeInt _quality;

    private SafeInt _addrMin;

    private SafeInt _addrMax;

    private SafeInt _expValue;

    private SafeInt _evolveMaterial;

    private SafeInt _goldCost;
  }
}
