/*
 * Builds and animates the vertical tower map for the infinite stage around the current level,
 * which is read from GetWinCount(0). UpdateInfo moves the inherited mapObj_ to the current slot,
 * rebuilds a window of neighbouring level buttons in levels_, and stacks one to three tower pieces
 * in lastButtonNextInfiniteLevelButtons_. GetLevelLocalPosition and GetNextLevelLocalPosition
 * supply all of these coordinates. When the metadata flags ask for it, UpdateInfo hands the
 * objects to porter_ for a slide-in or a slide-out. Update waits until porter_.arvx() returns
 * false, then shows the failed dialog armed by the slide-out, or runs the one-time rank refresh
 * and reward check.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace QuavaVan {
	public class InfiniteLevelButton : LevelButtonV2 {
		/// <summary>
		/// Height of one tower piece; extra pieces are stacked 608 above or below the first one.
		/// </summary>
		private const int INFINITE_LEVEL_BUTTON_HEIGHT = 608;
		/// <summary>
		/// Despite the name, this is the vertical distance between consecutive levels: level
		/// positions step by 152 in y, and the slide-in shifts every object by the same 152.
		/// </summary>
		private const int INFINITE_LEVEL_BUTTON_WIDTH = 152;
		private const int INFINITE_LEVEL_START_X = 225;
		private const int INFINITE_LEVEL_START_Y_BASE = 137;
		private const int INFINITE_LEVEL_START_Y_BASE_V2 = 72;
		private const int INFINITE_LEVEL_PER_LINE_V1 = 4;
		private const int INFINITE_LEVEL_LINE_DISTANCE_V1 = 32;
		private const int INFINITE_LEVEL_LINE_DISTANCE_V2 = -32;
		/// <summary>
		/// Durations handed to porter_: 1 for the slide-in and 0.5 for the slide-out.
		/// </summary>
		private const float INFINITE_LEVEL_TIME = 1f;
		private const float INFINITE_LEVEL_RESET_TIME = 0.5f;
		private const int INFINITE_GET_RANK_AWRAD_TIPS_TITLE = 10734;
		private const int INFINITE_GET_RANK_AWARD_TIPS_DESP = 10730;
		/// <summary>
		/// Indexed by level % 4 to give a zig-zag of 377, 226, 70, 226; for example, level 6 uses
		/// index 2, so x = 70.
		/// </summary>
		private static readonly int[] INFINITE_LEVEL_BUTTON_X = {
			377,
			377 - 151,
			70,
			377 - 151
		};
		/// <summary>
		/// These are static, so each constructor call overwrites the layout values for every
		/// instance.
		/// </summary>
		private static int INFINITE_LEVEL_START_Y;
		private static int INFINITE_LEVEL_LINE_DISTANCE;
		/// <summary>
		/// Set to GetStars(0) - 3; with GetStars(0) = 20 this is 17, which decides the TowerTop
		/// pieces and the special position of level 19.
		/// </summary>
		private static int INFINITE_LEVEL_LAST_NORMAL_LEVEL;
		/// <summary>
		/// Holds buttons for the visible levels other than the current one, keyed by level number;
		/// mapObj_ draws the current level.
		/// </summary>
		private Dictionary<int, GameObject> levels_;
		private int firstLevel_;
		private int lastLevel_;
		/// <summary>
		/// Index 0 always sits at GetNextLevelLocalPosition; any further pieces sit one height
		/// above or below it.
		/// </summary>
		private List<GameObject> lastButtonNextInfiniteLevelButtons_;
		private Porter porter_;
		/// <summary>
		/// Set by doOutMoveAnimation; Update consumes it once porter_.arvx() is false and opens the
		/// failed dialog.
		/// </summary>
		private bool isFailPlay_ = false;
		/// <summary>
		/// Only the constructor sets this to true, so the rank refresh and reward check in Update
		/// run at most once per instance.
		/// </summary>
		private bool isNeedRefresh_ = true;
		public InfiniteLevelButton (LevelButtonV2.OnLevel onLevel, LevelMetaDataV2 levelMetaData, Transform parent) {
			levels_ = new Dictionary<int, GameObject> ();
			firstLevel_ = 0;
			lastLevel_ = 0;
			lastButtonNextInfiniteLevelButtons_ = new List<GameObject> ();
			porter_ = new Porter ();
			INFINITE_LEVEL_LAST_NORMAL_LEVEL = levelMetaData.GetStars (0) - 3;
			// The CN region uses a lower start y (72) and a negative line distance, so the current
			// level's button sits at y = -32 rather than 32.
			if (GlobalVars.aut () == GlobalVars.Region.CN) {
				INFINITE_LEVEL_START_Y = INFINITE_LEVEL_START_Y_BASE_V2;
				INFINITE_LEVEL_LINE_DISTANCE = INFINITE_LEVEL_LINE_DISTANCE_V2;
			} else {
				INFINITE_LEVEL_START_Y = INFINITE_LEVEL_START_Y_BASE;
				INFINITE_LEVEL_LINE_DISTANCE = INFINITE_LEVEL_LINE_DISTANCE_V1;
			}
			// The layout statics must be assigned before UpdateInfo runs, because it reads them
			// through the position helpers.
			Init (onLevel, levelMetaData, parent);
			isNeedRefresh_ = true;
		}

		/// <summary>
		/// Rebuilds the map for the current level on every call: the old window buttons and tower
		/// pieces are destroyed and recreated, so no position carries over between calls.
		/// </summary>
		public override void UpdateInfo () {
			int _level = levelMetaData_.GetWinCount (0);
			if (levelMetaData_.aqhg (0)) { // current
				MapGeneralLogicV2.zqn (get_LevelType (_level), mapObj_.transform.Find ("MapIcons"), true);
				UpButtonDisableImageEffect ();
			} else { // not unlock
				MapGeneralLogicV2.zqn (get_LevelType (_level), mapObj_.transform.Find ("MapIcons"), false);
				UpButtonEnableImageEffect ();
			}
			// Because level equals currentLevel, the offset term is zero, and mapObj_ lands at x =
			// INFINITE_LEVEL_BUTTON_X[_level % 4], y = INFINITE_LEVEL_LINE_DISTANCE.
			Vector2 levelPosition = GetLevelLocalPosition (_level, _level);
			mapObj_.transform.setX (levelPosition.x);
			mapObj_.transform.setY (levelPosition.y);
			mapObj_.transform.setZ (-1.5f);

			// Shows only the first frame and hides the other five by scaling them to zero;
			// get_LevelInfoGameObject does the same for each window button.
			mapObj_.transform.Find ("MapFrameworks").localScale = Vector3.one;
			mapObj_.transform.Find ("MapFrameworks1").localScale = Vector3.zero;
			mapObj_.transform.Find ("MapFrameworks2").localScale = Vector3.zero;
			mapObj_.transform.Find ("MapFrameworks3").localScale = Vector3.zero;
			mapObj_.transform.Find ("MapFrameworks4").localScale = Vector3.zero;
			mapObj_.transform.Find ("MapFrameworks5").localScale = Vector3.zero;

			// Uses the previous bounds to destroy the previous window, before firstLevel_ and
			// lastLevel_ are overwritten below.
			for (int i = firstLevel_; i <= lastLevel_; ++i) {
				if (levels_ != null && levels_.ContainsKey (i)) {
					UnityEngine.Object.Destroy (levels_ [i]);
				}
			}
			levels_ = new Dictionary<int, GameObject> ();
			// The window is clamped at both ends. With GetStars(0) = 20: level 0 gives 0..3, level
			// 1 gives 0..4, level 10 gives 8..12, level 18 gives 16..19 and level 19 gives 17..19.
			if (_level == 0) {
				firstLevel_ = _level;
				lastLevel_ = _level + 3;
			} else if (_level == 1) {
				firstLevel_ = _level - 1;
				lastLevel_ = _level + 3;
			} else if (_level < levelMetaData_.GetStars (0) - 2) {
				firstLevel_ = _level - 2;
				lastLevel_ = _level + 2;
			} else if (_level == levelMetaData_.GetStars (0) - 2) {
				firstLevel_ = _level - 2;
				lastLevel_ = _level + 1;
			} else {
				firstLevel_ = _level - 2;
				lastLevel_ = _level;
			}
			for (int i = firstLevel_; i <= lastLevel_; ++i) {
				// Skips the current level, because mapObj_ already stands for it.
				if (i != _level) {
					levels_.Add (i, get_LevelInfoGameObject (i, _level));
				}
			}

			if (lastButtonNextInfiniteLevelButtons_ != null) {
				for (int i = 0; i < lastButtonNextInfiniteLevelButtons_.Count; ++i) {
					UnityEngine.Object.Destroy (lastButtonNextInfiniteLevelButtons_ [i]);
				}
			}
			lastButtonNextInfiniteLevelButtons_ = new List<GameObject> ();
			// The first tower piece is TowerTop once firstLevel_ reaches
			// INFINITE_LEVEL_LAST_NORMAL_LEVEL - 1, and TowerMain before that. With that value at
			// 17, level 18 (firstLevel_ 16) gets TowerTop and level 17 (firstLevel_ 15) gets
			// TowerMain.
			lastButtonNextInfiniteLevelButtons_.Add (UnityEngine.Object.Instantiate (
				AssetBundleManager.abl ().apbh ("MenusV2/Map/InfiniteStage/" +
				(firstLevel_ >= INFINITE_LEVEL_LAST_NORMAL_LEVEL - 1 ? "TowerTop" : "TowerMain"))
				as GameObject) as GameObject);
			Vector2 nextLevelButtonPositon = GetNextLevelLocalPosition (_level);
			lastButtonNextInfiniteLevelButtons_ [0].transform.parent = mapObj_.transform.parent;
			lastButtonNextInfiniteLevelButtons_ [0].transform.setPositionX (nextLevelButtonPositon.x);
			lastButtonNextInfiniteLevelButtons_ [0].transform.setPositionY (nextLevelButtonPositon.y);
			// A second piece one height above is added only up to the last normal level. It
			// becomes TowerTop once lastLevel_ reaches that level; for example, level 15 with
			// value 17 gives lastLevel_ 17 and a TowerTop.
			if (_level <= INFINITE_LEVEL_LAST_NORMAL_LEVEL) {
				// next level button after next level button
				lastButtonNextInfiniteLevelButtons_.Add (UnityEngine.Object.Instantiate (
					AssetBundleManager.abl ().apbh ("MenusV2/Map/InfiniteStage/" +
					(lastLevel_ < INFINITE_LEVEL_LAST_NORMAL_LEVEL ? "TowerMain" : "TowerTop"))
					as GameObject) as GameObject);
				lastButtonNextInfiniteLevelButtons_ [1].transform.parent = mapObj_.transform.parent;
				lastButtonNextInfiniteLevelButtons_ [1].transform.setPositionX (nextLevelButtonPositon.x);
				lastButtonNextInfiniteLevelButtons_ [1].transform.setPositionY (nextLevelButtonPositon.y + INFINITE_LEVEL_BUTTON_HEIGHT);
			
				// add one next level: lastLevel_ + 1
				if (_level == 0) {
					lastButtonNextInfiniteLevelButtons_.Add (UnityEngine.Object.Instantiate (
						AssetBundleManager.abl ().apbh ("MenusV2/Map/InfiniteStage/TowerMain")
						as GameObject) as GameObject);
					lastButtonNextInfiniteLevelButtons_ [2].transform.parent = mapObj_.transform.parent;
					lastButtonNextInfiniteLevelButtons_ [2].transform.setPositionX (nextLevelButtonPositon.x);
					lastButtonNextInfiniteLevelButtons_ [2].transform.setPositionY (nextLevelButtonPositon.y - INFINITE_LEVEL_BUTTON_HEIGHT);
				}
			}

			// doAnimation in
			if (levelMetaData_.aqgo ()) { // in
				// Each flag is cleared before its animation starts, so the next UpdateInfo call
				// does not replay it.
				levelMetaData_.zhh (false);
				DoInMoveAnimation ();
			}
			// doAnimation out
			if (levelMetaData_.aqgq ()) { // out
				levelMetaData_.zhi (false);
				doOutMoveAnimation ();
			}
		}
		/// <summary>
		/// Raises every object by 152, one level step, and registers it with porter_ together with
		/// its position before the raise and a duration of INFINITE_LEVEL_TIME.
		/// </summary>
		public override void DoInMoveAnimation () {
			Vector3 originalPosition;
			int _level = levelMetaData_.GetWinCount (0);
			// current
			originalPosition = mapObj_.transform.position;
			mapObj_.transform.addY (152f);
			porter_.AddPort (mapObj_, INFINITE_LEVEL_TIME, originalPosition, 0);
			// next level aboveground
			for (int i = firstLevel_; i <= lastLevel_; ++i) {
				if (levels_.ContainsKey (i)) {
					originalPosition = levels_ [i].transform.position;
					levels_ [i].transform.addY (152f);
					porter_.AddPort (levels_ [i], INFINITE_LEVEL_TIME, originalPosition, 0);
				}
			}
			// first level underground
			if (_level >= 3) {
				GameObject tmpLevelObj = get_LevelInfoGameObject (_level - 3, _level);
				originalPosition = tmpLevelObj.transform.position;
				tmpLevelObj.transform.addY (152f);
				porter_.AddPort (tmpLevelObj, INFINITE_LEVEL_TIME, originalPosition, 1);
			}
			// last next level button aboveground
			for (int i = 0; i < lastButtonNextInfiniteLevelButtons_.Count; ++i) {
				originalPosition = lastButtonNextInfiniteLevelButtons_ [i].transform.position;
				lastButtonNextInfiniteLevelButtons_ [i].transform.addY (152f);
				porter_.AddPort (lastButtonNextInfiniteLevelButtons_ [i], INFINITE_LEVEL_TIME, originalPosition, 0);
			}
			// first last next level button underground
			GameObject firstLastLevelObj = UnityEngine.Object.Instantiate (
				AssetBundleManager.abl ().apbh ("MenusV2/Map/InfiniteStage/TowerMain")) as GameObject;
			Vector2 lastLevelPosition = GetNextLevelLocalPosition (_level);
			firstLastLevelObj.transform.setPositionX (lastLevelPosition.x);
			firstLastLevelObj.transform.setPositionY (lastLevelPosition.y - INFINITE_LEVEL_BUTTON_HEIGHT);
			originalPosition = firstLastLevelObj.transform.position;
			firstLastLevelObj.transform.addY (152f);
			porter_.AddPort (firstLastLevelObj, INFINITE_LEVEL_TIME, originalPosition, 1);
		}
		/// <summary>
		/// Pushes mapObj_, the window buttons and the tower pieces down by 76 * 16 = 1216, which is
		/// two tower heights, and registers them at their prior positions with
		/// INFINITE_LEVEL_RESET_TIME.
		/// </summary>
		public void doOutMoveAnimation () {
			Vector3 originalPosition;
			int _level = levelMetaData_.GetWinCount (0);
			// current
			originalPosition = mapObj_.transform.position;
			mapObj_.transform.subY (76f * 16);
			porter_.AddPort (mapObj_, INFINITE_LEVEL_RESET_TIME, originalPosition, 0);
			// next level aboveground
			for (int i = firstLevel_; i <= lastLevel_; ++i) {
				if (levels_.ContainsKey (i)) {
					originalPosition = levels_ [i].transform.position;
					levels_ [i].transform.subY (76f * 16);
					porter_.AddPort (levels_ [i], INFINITE_LEVEL_RESET_TIME, originalPosition, 0);
				}
			}
			// last next level button aboveground
			for (int i = 0; i < lastButtonNextInfiniteLevelButtons_.Count; ++i) {
				originalPosition = lastButtonNextInfiniteLevelButtons_ [i].transform.position;
				lastButtonNextInfiniteLevelButtons_ [i].transform.subY (76f * 16);
				porter_.AddPort (lastButtonNextInfiniteLevelButtons_ [i], INFINITE_LEVEL_RESET_TIME, originalPosition, 0);
			}
			// first last next level button underground
			GameObject firstLastLevelObj = UnityEngine.Object.Instantiate (
				AssetBundleManager.abl ().apbh ("MenusV2/Map/InfiniteStage/TowerMain")) as GameObject;
			Vector2 lastLevelPosition = GetNextLevelLocalPosition (_level);
			firstLastLevelObj.transform.setPositionX (lastLevelPosition.x);
			firstLastLevelObj.transform.setPositionY (lastLevelPosition.y + 608 * 2);
			originalPosition = firstLastLevelObj.transform.position;
			firstLastLevelObj.transform.subY (0f);
			porter_.AddPort (firstLastLevelObj, INFINITE_LEVEL_RESET_TIME, originalPosition, 1);
			// first first last next level button underground
			GameObject firstFirstLastLevelObj = UnityEngine.Object.Instantiate (
				AssetBundleManager.abl ().apbh ("MenusV2/Map/InfiniteStage/TowerMain")) as GameObject;
			Vector2 firstLastLevelPosition = GetNextLevelLocalPosition (_level);
			firstFirstLastLevelObj.transform.setPositionX (firstLastLevelPosition.x);
			firstFirstLastLevelObj.transform.setPositionY (firstLastLevelPosition.y + 608);
			originalPosition = firstFirstLastLevelObj.transform.position;
			firstFirstLastLevelObj.transform.subY (608f);
			porter_.AddPort (firstFirstLastLevelObj, INFINITE_LEVEL_RESET_TIME, originalPosition, 1);
			isFailPlay_ = true;
		}
		/// <summary>
		/// Calls __HandleAllPortEntitys on porter_ after the base stop; the null guard is needed
		/// because Destroy sets porter_ to null.
		/// </summary>
		public override void Stop () {
			base.Stop ();
			if (porter_ != null) {
				porter_.__HandleAllPortEntitys ();
			}
		}
		/// <summary>
		/// A gesture counts only while porter_ is null or porter_.arvx() returns false, and only if
		/// the base class also allows it.
		/// </summary>
		protected override bool getIsFunctionalGesture () {
			bool isMove = (porter_ == null || !porter_.arvx ());
			return isMove && base.getIsFunctionalGesture ();
		}
		/// <summary>
		/// Nothing runs, base Update included, while an object tagged GeneralDoubleButtonDialog
		/// exists.
		/// </summary>
		public override void Update () {
			if (GameObject.FindWithTag ("GeneralDoubleButtonDialog") != null) {
				return;
			}
			if (porter_ != null && !porter_.arvx ()) { // no animation
				// The failed dialog takes priority; the rank refresh waits for a later frame in
				// which isFailPlay_ is false.
				if (isFailPlay_) {
					isFailPlay_ = false;
					// show failed dialog
					if (GameObject.Find ("InfiniteLevelFailedDialog") == null) {
						// The dialog is created and named, then found again by that name to call
						// Init; the name check above keeps it to one instance.
						UnityEngine.Object.Instantiate (
							AssetBundleManager.abl ().apbh ("MenusV2/Map/InfiniteStage/InfiniteLevelFailedDialog"))
							.name = "InfiniteLevelFailedDialog";
						GameObject.Find ("InfiniteLevelFailedDialog")
							.GetComponent<MonoInfiniteLevelFailedDialog> ().Init (
								LevelGeneralLogicV2.zod(), null);
					}
					// save infinite info
					PlayerGeneralLogicV2.aqqr();
				} else if (isNeedRefresh_) {
					isNeedRefresh_ = false;
					if (GameObject.FindWithTag ("MapPageManager")) {
						GameObject.FindWithTag ("MapPageManager").GetComponent<MonoMapPageManager> ().RefreshInfiniteRankInfo ();
					}
					if (checkIfGetInfiniteLevelRewardTips ()) { // rewards
						showRankRewardDialog ();
					}
				}
			}
			// Skips the base Update while the dialog exists. This check matches by tag, whereas
			// the creation check above matches by name.
			if (GameObject.FindWithTag ("InfiniteLevelFailedDialog") != null) {
				return; // has dialog
			}
			base.Update ();
		}
		private void showRankRewardDialog () {
			// Shows at most one dialog; its button callback sends the rank award request through
			// showFriendRankDialogCallBack.
			if (GameObject.FindWithTag ("GeneralSingleButtonDialog") == null) {
				UnityEngine.Object.Instantiate (
					AssetBundleManager.abl ().apbh ("MenusV2/General/GeneralSingleButtonDialog"))
					.name = "GeneralSingleButtonDialog";
				GameObject.FindWithTag ("GeneralSingleButtonDialog")
					.GetComponent<MonoGeneralSingleButtonDialog> ().Init (
						INFINITE_GET_RANK_AWRAD_TIPS_TITLE, INFINITE_GET_RANK_AWARD_TIPS_DESP,
						() => { showFriendRankDialogCallBack(); });
			}
		}
		private void showFriendRankDialogCallBack () {
			GetInfiniteLevelRankAwardWritePacket packet = new GetInfiniteLevelRankAwardWritePacket ();
			MonoNetworkManagerV2.GetInstance().SendPack(packet);
		}
		/// <summary>
		/// Returns true only when aqpk() is false, the friend list has at least 10 entries and the
		/// own rank is 3 or better. For example, 12 friends at rank 2 gives true, and 9 friends at
		/// rank 1 gives false.
		/// </summary>
		private bool checkIfGetInfiniteLevelRewardTips () {
			if (PlayerGeneralLogicV2.aqpk())
				return false;
			List<RankItem> rankItems = FriendRankDataLogic.GetFriendRankList ();
			if (rankItems.Count < 10) // not 10 friends
				return false;
			if (FriendRankDataLogic.GetSelfRank () <= 3) // in rank range
				return true; 
			return false;
		}
		/// <summary>
		/// Instantiates a level button under mapObj_'s parent and shows only its first frame. It
		/// sets the icon with third argument true, sets the name, and positions the button relative
		/// to currentLevel.
		/// </summary>
		private GameObject get_LevelInfoGameObject (int level, int currentLevel) {
			GameObject levelObj = (UnityEngine.Object.Instantiate (
				AssetBundleManager.abl ().apbh ("MenusV2/Map/MapLevelButton") as GameObject)) as GameObject;
			levelObj.transform.parent = mapObj_.transform.parent;
			levelObj.transform.Find ("MapFrameworks").localScale = Vector3.one;
			levelObj.transform.Find ("MapFrameworks1").localScale = Vector3.zero;
			levelObj.transform.Find ("MapFrameworks2").localScale = Vector3.zero;
			levelObj.transform.Find ("MapFrameworks3").localScale = Vector3.zero;
			levelObj.transform.Find ("MapFrameworks4").localScale = Vector3.zero;
			levelObj.transform.Find ("MapFrameworks5").localScale = Vector3.zero;
			MapGeneralLogicV2.zqn (get_LevelType (level), levelObj.transform.Find ("MapIcons"), true);
			get_LevelName (level, levelObj.transform);
			Vector2 levelPosition = GetLevelLocalPosition (level, currentLevel);
			levelObj.transform.setX (levelPosition.x);
			levelObj.transform.setY (levelPosition.y);
			levelObj.transform.setZ (-1.5f);
			return levelObj;
		}
		public void get_LevelName (int level, Transform levelObject) {
			// Splits the localized text from aqgk() on spaces and keeps only its last word, or the
			// whole text if it has no spaces. Any '#1' in that word becomes the 1-based level, so
			// level 4 shows 5.
			string[] tmpLevelNameSplitArray = LocalizationGeneralLogicData.wvb (LocalizationGeneralLogicData.wve (levelMetaData_.aqgk ()))
				.Split (new char[]{ ' ' });
			string tmpName = tmpLevelNameSplitArray [tmpLevelNameSplitArray.Length - 1];
			Regex tmpRegex = new Regex ("#1");
			if (tmpRegex.IsMatch (tmpName)) {
				tmpName = tmpRegex.Replace (tmpName, string.Empty + (level + 1));
			}
			CommonMenuUIData.setTextWithLocalizationText (levelObject.Find ("TitleText"), tmpName,
				CommonMenuUIData.jctBigContentMainTextStyleDyeingToTheSameWording, true);
			CommonMenuUIData.setTextWithLocalizationText (levelObject.Find ("TitleTextBk"), tmpName,
				CommonMenuUIData.jctBigContentMainTextStyleDarkBlack, true);
		}
		/// <summary>
		/// Returns wzh[i] for the first threshold wzi[i] that is above level. For example, with wzi
		/// = {10, 20}, level 9 gives wzh[0] and level 15 gives wzh[1]; levels past every threshold
		/// fall back to wzh's last entry.
		/// </summary>
		private int get_LevelType (int level) {
			for (int i = 0; i < MapGeneralLogicDataV2.wzi.Length; ++i) {
				if (level < MapGeneralLogicDataV2.wzi [i]) {
					return MapGeneralLogicDataV2.wzh [i];
				}
			}
			return MapGeneralLogicDataV2.wzh [MapGeneralLogicDataV2.wzh.Length - 1];
		}
		/// <summary>
		/// y is INFINITE_LEVEL_LINE_DISTANCE plus 152 for each level above currentLevel; with line
		/// distance 32, level 12 seen from level 10 is at (377, 336). Level
		/// INFINITE_LEVEL_LAST_NORMAL_LEVEL + 2 is fixed to x = 226 and raised by 30.
		/// </summary>
		private Vector2 GetLevelLocalPosition (int level, int currentLevel) {
			Vector2 levelPosition;
			if (level == INFINITE_LEVEL_LAST_NORMAL_LEVEL + 2) {
				levelPosition.x = INFINITE_LEVEL_BUTTON_X [1];
				levelPosition.y = INFINITE_LEVEL_LINE_DISTANCE + (level - currentLevel)
				* INFINITE_LEVEL_BUTTON_WIDTH + 30;
			} else {
				levelPosition.x = INFINITE_LEVEL_BUTTON_X [level % 4];
				levelPosition.y = INFINITE_LEVEL_LINE_DISTANCE + (level - currentLevel)
				* INFINITE_LEVEL_BUTTON_WIDTH;
			}

			return levelPosition;
		}
		/// <summary>
		/// x is fixed at 225, and y drops 152 per level in a cycle of four: levels 1..4 get offsets
		/// -152..-608, level 5 starts again at -152, and level 0 has no offset. With start y 137,
		/// level 4 sits at 137 - 608 = -471.
		/// </summary>
		private Vector2 GetNextLevelLocalPosition (int level) {
			Vector2 levelPosition;
			levelPosition.x = INFINITE_LEVEL_START_X;
			if (level == 0) {
				levelPosition.y = INFINITE_LEVEL_START_Y;
			} else {
				levelPosition.y = INFINITE_LEVEL_START_Y
				+ ((level - 1) % 4 + 1) * -INFINITE_LEVEL_BUTTON_WIDTH;
			}
			return levelPosition;
		}
		/// <summary>
		/// Destroys mapObj_, the window buttons and the tower pieces, then flushes porter_ and
		/// clears it; after that, Update and getIsFunctionalGesture treat the button as idle.
		/// </summary>
		public override void Destroy () {
			if (mapObj_ != null) {
				UnityEngine.Object.Destroy (mapObj_);
			}
			for (int i = firstLevel_; i <= lastLevel_; ++i) {
				if (levels_ != null && levels_.ContainsKey (i)) {
					UnityEngine.Object.Destroy (levels_ [i]);
				}
			}
			if (lastButtonNextInfiniteLevelButtons_ != null) {
				for (int i = 0; i < lastButtonNextInfiniteLevelButtons_.Count; ++i) {
					UnityEngine.Object.Destroy (lastButtonNextInfiniteLevelButtons_ [i]);
				}
			}
			if (porter_ != null) {
				porter_.__HandleAllPortEntitys ();
				porter_ = null;
			}
		}
	}
}
