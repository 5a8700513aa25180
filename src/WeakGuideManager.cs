/*
 * Runs weak guides, which are short hints numbered from 1 and shown one at a time with an arrow,
 * button highlight and text. UpdateWeakGuide is the driver. With no guide active (index 0), it
 * scans guides in order and starts the first that passes the data-table checks and
 * IsCompleteWeakGuide, through DoWeakGuide. With one active, it ends it after five seconds of
 * summed frame time, when its target tag disappears, or when IsForceToNotCompleteWeakGuide fires,
 * then marks it visited. The highlight, arrow and text helpers mirror TutorialManager's but keep
 * separate static state.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class WeakGuideManager
	{
        private const float WEAK_GUIDE_FORCE_FINISH_TIME = 5f; //5秒后会强制退出，避免策划配置错误后，导致整个系统崩溃
		private const float BUTTON_FLASH_FADE_IN_TIME = 0.45f;
		private const float BUTTON_FLASH_STAY_TIME = 0.1f;
		private const float BUTTON_FLASH_FADE_OUT_TIME = 0.45f;
		private const int BUTTON_FLASH_LOOP_TIMES = 9999;
		private const float TEXT_BG_FLASH_FADE_IN_TIME = 0.9f;
		private const float TEXT_BG_FLASH_STAY_TIME = 0.1f;
		private const float TEXT_BG_FLASH_FADE_OUT_TIME = 0.9f;
		private const int TEXT_BG_FLASH_LOOP_TIMES = 9999;
		
		/// <summary>
		/// Seconds of Time.deltaTime summed over UpdateWeakGuide calls since the current guide
		/// started.
		/// </summary>
		private static float lastTimeOfDoingWeakGuide = 0f;
		/// <summary>
		/// Index of the active guide; 0 means none, which is why guide indices start at 1.
		/// </summary>
		private static int indexOfCurrentWeakGuide = 0;

		private static Transform weakGuideButtonTf;
		private static List<Component> meshRenderers = new List<Component> ();
		private static List<Shader> meshShaders = new List<Shader> ();
		private static List<Flasher> meshFlashers = new List<Flasher> ();

		private static readonly Color WEAK_GUIDE_BUTTON_COLOR = new Color (1f, 0.941f, 0.427f, 1f);

		/// <summary>
		/// Replaces any earlier highlight. For each non-text MeshRenderer under buttonTf, it saves
		/// the shader at the matching index, swaps in the colour-effect shader and starts a looping
		/// Flasher.
		/// </summary>
		public static void HighlightWeakTargetRenderers (Transform buttonTf)
		{
			RestoreWeakHighlightRenderers ();
			weakGuideButtonTf = buttonTf;
			meshRenderers.AddRange (weakGuideButtonTf.GetComponentsInChildren (typeof(MeshRenderer)));
			int i = 0;
			while (i < meshRenderers.Count) {
				if (((MeshRenderer)meshRenderers [i]).material.shader.name == "GUI/Text Shader") {
					//Skip text in shiny
					meshRenderers.RemoveAt (i);
					// Undoes the i++ below so that the renderer RemoveAt shifted into slot i is
					// still checked.
					i--;
				} else {
					meshShaders.Add (((MeshRenderer)meshRenderers [i]).material.shader);
					((MeshRenderer)meshRenderers [i]).material.shader = Shader.Find ("lanraRa/Both Side Vertex Lit UI With Color Effect");
					Flasher temp = new Flasher (meshRenderers [i] as MeshRenderer, WEAK_GUIDE_BUTTON_COLOR, BUTTON_FLASH_FADE_IN_TIME, BUTTON_FLASH_STAY_TIME, BUTTON_FLASH_FADE_OUT_TIME, 1);
					temp.SetLoopTimes (BUTTON_FLASH_LOOP_TIMES);
					meshFlashers.Add (temp);
				}
				i++;
			}
		}

		/// <summary>
		/// Renderers destroyed in the meantime test false and are skipped; clearing all three lists
		/// together keeps them index-aligned.
		/// </summary>
		public static void RestoreWeakHighlightRenderers ()
		{
			for (int i = 0; i < meshRenderers.Count; i++) {
				if (meshRenderers [i]) {
					meshFlashers [i].Finish ();
					((MeshRenderer)meshRenderers [i]).material.shader = meshShaders [i];
				}
			}
			meshRenderers.Clear ();
			meshFlashers.Clear ();
			meshShaders.Clear ();
		}

		private static GameObject arrowObW;

		/// <summary>
		/// Picks a side from targetOriginalRotation in 90-degree steps and places the arrow 40
		/// units that way from targetObject, shifted 0.5 toward negative Z. The cast truncates
		/// toward zero, so 135 gives 1 (left) and -45 gives 0 (above). Values of 360 and up, or -90
		/// and below, match no case and leave the arrow where it was instantiated.
		/// </summary>
		public static void ShowDirectionArrow (Transform targetObject, float targetOriginalRotation)
		{
			DestroyWeakArrow ();
			arrowObW = Object.Instantiate (AssetBundleManager.Instance.LoadAsset ("InLevelUI_V3/TutorialArrow"))as GameObject;

			//计算箭头应该在的位置
			int angleInWeakGuideArrowtorTutorial = (int)(targetOriginalRotation / 90d);
			switch (angleInWeakGuideArrowtorTutorial) {
			case 0:
				arrowObW.transform.position = targetObject.position + new Vector3 (0, 40, -0.5f);
				break;
			case 1:
				arrowObW.transform.position = targetObject.position + new Vector3 (-40, 0, -0.5f);
				break;
			case 2:
				arrowObW.transform.position = targetObject.position + new Vector3 (0, -40, -0.5f);
				break;
			case 3:
				arrowObW.transform.position = targetObject.position + new Vector3 (40, 0, -0.5f);
				break;
			}
			// Uses a fixed 0.7 scale, whereas TutorialManager.ShowArrow takes the scale as an
			// argument.
			arrowObW.transform.localScale = Vector3.one * 0.7f;
			arrowObW.transform.aoqt (targetOriginalRotation);
		}

		public static void DestroyWeakArrow ()
		{
			if (arrowObW) {
				Object.Destroy (arrowObW);
			}
		}

		private static readonly Color WEAK_GUIDE_BG_COLOR = new Color (0.45f, 0.45f, 0.39f, 1f);
		private static GameObject textContentGoW;
		private static Flasher textBgFlasherW;

		/// <summary>
		/// X and Y become the world position directly, with Z fixed at -0.4; localizationText is a
		/// lookup key for the child named Text.
		/// </summary>
		public static void ShowWeakGuideText (string localizationText, float X, float Y)
		{
			DestroyWeakGuideText ();
			textContentGoW = Object.Instantiate (AssetBundleManager.Instance.LoadAsset ("InLevelUI_V3/GuideBG"))as GameObject;
			textContentGoW.transform.position = new Vector3 (X, Y, -0.4f);
			textContentGoW.transform.localScale = Vector3.one;
			textBgFlasherW = new Flasher (textContentGoW.GetComponent<MeshRenderer> (), WEAK_GUIDE_BG_COLOR, TEXT_BG_FLASH_FADE_IN_TIME, TEXT_BG_FLASH_STAY_TIME, TEXT_BG_FLASH_FADE_OUT_TIME, 1);
			textBgFlasherW.SetLoopTimes (TEXT_BG_FLASH_LOOP_TIMES);

			CommonMenuUIData.GetLocalizedMeshText (textContentGoW.transform.Find ("Text"),
				LocalizationGeneralLogicData.GetText (localizationText),
				CommonMenuUIData.NORMAL_TEXT_FONT_SIZE, true);
		}

		public static void DestroyWeakGuideText ()
		{
			if (textBgFlasherW != null) {
				textBgFlasherW.Finish ();
				textBgFlasherW = null;
			}
			if (textContentGoW) {
				Object.Destroy (textContentGoW); 
			}
		}

		public static void UpdateWeakGuide ()
		{
			//没有按钮，清理后面可能存在的shine
			if (!weakGuideButtonTf) {
				RestoreWeakHighlightRenderers ();
			}
			if (indexOfCurrentWeakGuide == 0) {
				// Guides are checked in ascending order and only the first that passes every check
				// starts, so lower indices take priority.
				for (int i = 1; i <= WeakGuideGeneralLogicData.TOTAL_NUM; i++) {
					bool isWeakGuideNotComplete = ! WeakGuideGeneralLogic.GetIsComplete (i);
					bool isChainTaskComplete = WeakGuideGeneralLogic.GetIsComplete (WeakGuideGeneralLogicData.WEAK_GUIDE_CHAIN_TASK_INDEX [i]);
					// The level range is inclusive at both ends: with min 5 and max 10, levels 5
					// and 10 qualify but 11 does not.
					bool isInLevelRange = (PlayerGeneralLogicV2.GetCurrentPlayerLevel () >= WeakGuideGeneralLogicData.WEAK_GUIDE_PLAYER_MIN_LEVEL [i]) && (! (PlayerGeneralLogicV2.GetCurrentPlayerLevel () > WeakGuideGeneralLogicData.WEAK_GUIDE_PLAYER_MAX_LEVEL [i]));
					if (isWeakGuideNotComplete) {
						if (isChainTaskComplete) {
							if (isInLevelRange) {
								if (GameObject.FindWithTag (WeakGuideGeneralLogicData.WEAK_GUIDE_TARGET_OBJECT_TAG [i])) {
									// Condition codes come from WEAK_GUIDE_COMPLETE_CONDITION
									// rather than from the guide index, so several guides may
									// share one code.
									if (IsCompleteWeakGuide (WeakGuideGeneralLogicData.WEAK_GUIDE_COMPLETE_CONDITION [i])) {
										//check index of weakGuideRequirement
										if (!WeakGuideGeneralLogic.GetIsComplete (WeakGuideGeneralLogicData.WEAK_GUIDE_REQUIREMENT [i])) {
											// When its requirement is incomplete, the guide is
											// marked visited instead of shown, and the scan moves
											// on to the next index.
											WeakGuideGeneralLogic.SetWeakGuideFlagVisited (i);
										} else {
											DoWeakGuide (i);
											// The log reads the condition through
											// indexOfCurrentWeakGuide, which DoWeakGuide has just
											// set to i.
											SuperDebug.Log (SuperDebug.Module.Tutorial, "Doing Guide " + WeakGuideGeneralLogicData.WEAK_GUIDE_COMPLETE_CONDITION [indexOfCurrentWeakGuide]);
											break;
										}
									}
								}
							}
						}
					}
				}
			} else {
				// The timer grows only while UpdateWeakGuide runs, so the five-second limit counts
				// summed frame time, not wall-clock time.
				lastTimeOfDoingWeakGuide += Time.deltaTime;
				bool forceQuit = lastTimeOfDoingWeakGuide > WEAK_GUIDE_FORCE_FINISH_TIME;
				bool isQuit = forceQuit ||
					(!GameObject.FindWithTag (WeakGuideGeneralLogicData.WEAK_GUIDE_TARGET_OBJECT_TAG [indexOfCurrentWeakGuide]) ||
					IsForceToNotCompleteWeakGuide (WeakGuideGeneralLogicData.WEAK_GUIDE_COMPLETE_CONDITION [indexOfCurrentWeakGuide]));
				if (isQuit) {
					SuperDebug.Log (SuperDebug.Module.Tutorial, "Done Guide " + WeakGuideGeneralLogicData.WEAK_GUIDE_COMPLETE_CONDITION [indexOfCurrentWeakGuide]);
					// The guide is marked visited however it ends, timeout included.
					WeakGuideGeneralLogic.SetWeakGuideFlagVisited (indexOfCurrentWeakGuide);
					EndWeakGuide ();
				}
			}
			// Flashers advance only here, so highlights animate only while UpdateWeakGuide keeps
			// being called.
			foreach (Flasher flasher in meshFlashers) {
				flasher.Flash ();
			}
			if (textBgFlasherW != null) {
				textBgFlasherW.Flash ();
			}
		}

		/// <summary>
		/// Resets the timer and records index before building visuals. UpdateWeakGuide therefore
		/// treats the guide as active even if none of its arrow, shine or text objects are found.
		/// </summary>
		private static void DoWeakGuide (int index)
		{
			lastTimeOfDoingWeakGuide = 0f;
			indexOfCurrentWeakGuide = index;

			if (WeakGuideGeneralLogicData.weakGuideNeedArrow [indexOfCurrentWeakGuide]) {
                // Arrow and shine targets are looked up by object name with GameObject.Find, and
                // that part is skipped when the name is not found.
                GameObject objectArrow = GameObject.Find (WeakGuideGeneralLogicData.weakGuideShownArrowExtraInfo[indexOfCurrentWeakGuide]);
				if (objectArrow != null) {
					ShowDirectionArrow (objectArrow.transform,
					WeakGuideGeneralLogicData.weakGuideArrowExtraInfo[indexOfCurrentWeakGuide]);
				}
			}

			if (WeakGuideGeneralLogicData.weakGuideNeedShine [indexOfCurrentWeakGuide]) {
                GameObject objectShine = GameObject.Find(WeakGuideGeneralLogicData.weakGuideShownShineExtraInfo[indexOfCurrentWeakGuide]);
				if (objectShine != null) {
					HighlightWeakTargetRenderers (objectShine.transform);
				}
			}

			if (WeakGuideGeneralLogicData.weakGuideNeedText [indexOfCurrentWeakGuide]) {
				ShowWeakGuideText (WeakGuideGeneralLogicData.weakGuideShownTextExtraInfo [indexOfCurrentWeakGuide],
					WeakGuideGeneralLogicData.weakGuideTextPositionXInPixel[indexOfCurrentWeakGuide],
					WeakGuideGeneralLogicData.weakGuideTextPositionYInPixel[indexOfCurrentWeakGuide]);
			}
		}

		/// <summary>
		/// Setting the index back to 0 lets the next UpdateWeakGuide call resume scanning.
		/// </summary>
		public static void EndWeakGuide ()
		{
			lastTimeOfDoingWeakGuide = 0f;
			indexOfCurrentWeakGuide = 0;
			
			DestroyWeakGuideText ();
			DestroyWeakArrow ();
			RestoreWeakHighlightRenderers ();
		}

		/// <summary>
		/// Returns whether a guide's start condition holds, by condition code. Codes 1–2 need the
		/// max difficulty below EASY, codes 3–6 need it to equal one tier, and several codes check
		/// a page found by tag and its GetScanior value. Unlisted codes, 25 included, keep the
		/// default true.
		/// </summary>
		private static bool IsCompleteWeakGuide (int forceCompleteIndex)
		{
            bool isForceComplete = true;
            int weakGuideIndex = forceCompleteIndex;
            switch (weakGuideIndex)
            {
                case 1:
                case 2:
                    isForceComplete = MapGeneralLogicV2.GetLevelMaxDifficulty() < BattleEnum.LevelDifficulty.EASY;
                    break;
                case 3:
                    isForceComplete = (MapGeneralLogicV2.GetLevelMaxDifficulty() == BattleEnum.LevelDifficulty.MEDIUM);
                    break;
                case 4:
                    isForceComplete = (MapGeneralLogicV2.GetLevelMaxDifficulty() == BattleEnum.LevelDifficulty.HARD);
                    break;
                case 5:
                    isForceComplete = (MapGeneralLogicV2.GetLevelMaxDifficulty() == BattleEnum.LevelDifficulty.VERY_HARD);
                    break;
                case 6:
                    isForceComplete = (MapGeneralLogicV2.GetLevelMaxDifficulty() == BattleEnum.LevelDifficulty.ABYSS);
                    break;
                case 7:
                    // The && short-circuit reaches GetComponent only when an object with the tag
                    // exists.
                    isForceComplete = GameObject.FindWithTag ("EquipmentBoxPageManager") != null && GameObject.FindWithTag ("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager> ().GetScanior () == 2;
                    break;
                case 8:
                    isForceComplete = EquipmentGeneralLogic.CanGetPackageNumber();
                    break;
                case 9:
                    // Code 9 needs both GetScanior == 4 on the equipment box page and
                    // CanGetPackageNumber.
                    isForceComplete = GameObject.FindWithTag ("EquipmentBoxPageManager") != null && GameObject.FindWithTag ("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager> ().GetScanior () == 4 && EquipmentGeneralLogic.CanGetPackageNumber ();
                    break;
                case 10:
                    isForceComplete = EquipmentGeneralLogic.CanGetPackageNumber ();
                    break;
                case 11:
                    isForceComplete = true;
                    break;
                case 12:
                    isForceComplete = GameObject.FindWithTag ("EquipmentBoxPageManager") != null && GameObject.FindWithTag ("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager> ().GetScanior () == 3;
                    break;
                case 13:
                    isForceComplete = GameObject.FindWithTag ("EquipmentBoxPageManager") != null && GameObject.FindWithTag ("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager> ().GetScanior () == 6;
                    break;
                case 14:
                	isForceComplete = GameObject.FindWithTag("FriendTopButtonManager") == null;
                    break;
                case 15:
                case 16:
                case 17:
                case 18:
                    isForceComplete = true;
                    break;
                case 19:
                    isForceComplete = (GameObject.FindWithTag ("LevelEndPageManager") != null && GameObject.FindWithTag("LevelEndPageManager").GetComponent<MonoLevelEndPageManager>().HasStarEquipment());
                    break;
                case 20:
                    isForceComplete = GameObject.FindWithTag ("EquipmentPowerUpPageManager") != null && GameObject.FindWithTag ("EquipmentPowerUpPageManager").GetComponent<MonoEquipmentPowerUpPageManager> ().HasUsableStarMaterialInPack ();
                    break;
                case 21:
                    isForceComplete = GameObject.FindWithTag ("EquipmentPowerUpResultPageManager") != null && GameObject.FindWithTag ("EquipmentPowerUpResultPageManager").GetComponent<MonoEquipmentPowerUpResultPageManager> ().HasStarPowerUp();
                    break;
                case 22:
                    isForceComplete = GameObject.FindWithTag ("EquipmentPowerUpResultPageManager") != null && GameObject.FindWithTag ("EquipmentPowerUpResultPageManager").GetComponent<MonoEquipmentPowerUpResultPageManager> ().HasStarPowerUp ();
                    break;
                case 23:
                    isForceComplete = GameObject.FindWithTag ("LevelDetailPageManager") != null && GameObject.FindWithTag ("LevelDetailPageManager").GetComponent<MonoLevelDetailPageManager> ().IsSurviveModeAvailable ();
                    break;
                case 24:
                    isForceComplete = GameObject.FindWithTag ("EmblemBoxPageManager") != null && GameObject.FindWithTag ("EmblemBoxPageManager").GetComponent<MonoEmblemBoxPageManager> ().HasUsableEmblem ();
                    break;
                case 25:
                    break;
                case 26:
                	isForceComplete = MapGeneralLogicV2.aqln() && !InsideWorldGeneralLogic.HaveStart();
                    break;
                case 27:
                    // The guide starts when HasTaskToComplete returns a non-empty list for the
                    // given task ID.
                    isForceComplete = TaskGeneralLogic.HasTaskToComplete (1026).Count != 0;
                    break;
                case 28:
                    isForceComplete = PetExplorerGeneralLogic.GetPOPCount() > 0;
                    break;
                case 29:
                    isForceComplete = TaskGeneralLogic.HasTaskToComplete (46).Count != 0;
                    break;
                case 30:
                    isForceComplete = GameObject.FindWithTag ("EquipmentDetailPageManager") != null && GameObject.FindWithTag ("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().IsPetCharacterShow();
                    break;
                case 31:
                case 32:
                    // The story clause reduces to "story 650 is not needed, or its story has
                    // played". Example: needed but not played gives false.
                    isForceComplete = GameObject.FindWithTag ("MapPageManager") != null && MapGeneralLogicV2.aqlp () && (! StoryGeneralLogic.GetIsNeedShow (650) || (StoryGeneralLogic.GetIsNeedShow (650) && StoryGeneralLogic.HasStoryPlayed (StoryGeneralLogic.GetStoryID (650))));
                    break;
            }
            return isForceComplete;
        }

		/// <summary>
		/// Returns whether the active guide should end early, by the same condition codes. Codes
		/// 1–6, 8, 10 and 14 are the exact negation of their start condition. Code 9 checks only
		/// CanGetPackageNumber, not the page state. All other codes, unlisted ones included, return
		/// false and rely on the timeout or the tag check.
		/// </summary>
		private static bool IsForceToNotCompleteWeakGuide(int forceUnCompleteIndex) {
            bool isForceComplete = false;
            int week2GuideIndex = forceUnCompleteIndex;
			switch (week2GuideIndex) {
				case 1:
				case 2:
					// Example: once the max difficulty reaches EASY, a guide with code 1 or 2 ends
					// and its start condition can no longer pass.
					isForceComplete = MapGeneralLogicV2.GetLevelMaxDifficulty () >= BattleEnum.LevelDifficulty.EASY;
					break;
				case 3:
					isForceComplete = MapGeneralLogicV2.GetLevelMaxDifficulty () != BattleEnum.LevelDifficulty.MEDIUM;
					break;
				case 4:
					isForceComplete = MapGeneralLogicV2.GetLevelMaxDifficulty () != BattleEnum.LevelDifficulty.HARD;
					break;
				case 5:
					isForceComplete = MapGeneralLogicV2.GetLevelMaxDifficulty () != BattleEnum.LevelDifficulty.VERY_HARD;
					break;
				case 6:
					isForceComplete = MapGeneralLogicV2.GetLevelMaxDifficulty () != BattleEnum.LevelDifficulty.ABYSS;
					break;
				case 7:
					isForceComplete = false;
					break;
				case 8:
					isForceComplete = ! EquipmentGeneralLogic.CanGetPackageNumber();
					break;
				case 9:
					isForceComplete = ! EquipmentGeneralLogic.CanGetPackageNumber();
					break;
				case 10:
					isForceComplete = ! EquipmentGeneralLogic.CanGetPackageNumber();
					break;
				case 11:
				case 12:
				case 13:
					isForceComplete = false;
					break;
				case 14:
					isForceComplete = GameObject.FindWithTag("FriendTopButtonManager") != null;
					break;
				case 15:
				case 16:
				case 17:
				case 18:
				case 19:
				case 20:
				case 21:
				case 22:
				case 23:
				case 24:
				case 25:
				case 26:
				case 27:
				case 28:
				case 29:
				case 30:
				case 31:
				case 32:
					isForceComplete = false;
					break;
			}
			return isForceComplete;
		}
	}
}
