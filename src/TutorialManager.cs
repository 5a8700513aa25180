/*
 * Runs the numbered main tutorial. It detects when the current step's trigger appears, shows an
 * arrow, guide text and a flashing button highlight, and limits accepted touches to a screen
 * rectangle. UpdateTutorial is the driver, DoTutorial sets a step up and EndTutorial tears it
 * down. All state is static. The touch rectangle is stored as 0–1 screen ratios from the top-left.
 * isShowAllTutorialTouch also serves as the completion signal, because UpdateTutorial advances the
 * step whenever it is true while a step is active.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class TutorialManager
	{
		/// <summary>
		/// Fade-in, hold and fade-out seconds for the button highlight, repeated for up to 9999
		/// loops.
		/// </summary>
		private const float BUTTON_FLASH_FADE_IN_TIME = 0.45f;
		private const float BUTTON_FLASH_STAY_TIME = 0.1f;
		private const float BUTTON_FLASH_FADE_OUT_TIME = 0.45f;
		private const int BUTTON_FLASH_LOOP_TIMES = 9999;
		private const float TEXT_BG_FLASH_FADE_IN_TIME = 0.9f;
		private const float TEXT_BG_FLASH_STAY_TIME = 0.1f;
		private const float TEXT_BG_FLASH_FADE_OUT_TIME = 0.9f;
		private const int TEXT_BG_FLASH_LOOP_TIMES = 9999;

		private static bool doingTutorial = false;
		/// <summary>
		/// Allowed touch rectangle as screen ratios, X from the left and Y from the top; 0 to 1 on
		/// both axes covers the whole screen.
		/// </summary>
		private static float tutorialTouchAvailableXMin = 0f;
		private static float tutorialTouchAvailableXMax = 1f;
		private static float tutorialTouchAvailableYMin = 0f;
		private static float tutorialTouchAvailableYMax = 1f;
		/// <summary>
		/// True means no clip is active; UpdateTutorial also reads true as "the current step is
		/// finished".
		/// </summary>
		private static bool isShowAllTutorialTouch = true;

		public static Vector2 GetValidTouchPosition()
		{
			// Uses the newest touch; with no active touch the index would be -1, so callers need
			// at least one touch.
			Touch touch = Input.GetTouch (Input.touchCount - 1);
			Vector2 ScreenCoordinate = touch.position;
			// Unity touch Y grows upward, so flipping it measures Y from the top like the stored
			// bounds. Example: on a 1000x2000 screen a touch at (250, 1500) becomes (250, 500),
			// giving ratios 0.25 and 0.25.
			ScreenCoordinate = new Vector2 (ScreenCoordinate.x, Screen.height - ScreenCoordinate.y);
			float ScreenXRatio = ScreenCoordinate.x / Screen.width;
			float ScreenYRatio = ScreenCoordinate.y / Screen.height;
			if (ScreenXRatio < tutorialTouchAvailableXMin || 
				ScreenXRatio > tutorialTouchAvailableXMax ||
				ScreenYRatio < tutorialTouchAvailableYMin ||
				ScreenYRatio > tutorialTouchAvailableYMax ||
				GameObject.FindWithTag ("ErrorDialog") ||
				GameObject.FindWithTag ("ConnectionDialog")) {
				// (-1, -1) marks a rejected touch, also used while an ErrorDialog or
				// ConnectionDialog object exists; on success the raw, unflipped position is
				// returned.
				return new Vector2 (-1, -1);
			}
			return Input.GetTouch (Input.touchCount - 1).position;
		}

		// Callers name the valid touch position by these forms.
		public static Vector2 ScreenPointToTouchPoint() { return GetValidTouchPosition(); }
		public static Vector2 GetTutorialTapPosition() { return GetValidTouchPosition(); }

		public static Vector2 GetMousePosition()
		{
			Vector3 MousePos = Input.mousePosition;
			return new Vector2 (MousePos.x, Input.mousePosition.y);
		}

		/// <summary>
		/// Takes a rectangle in design-resolution pixels with a top-left origin and stores it as
		/// ratios; X ratios are then scaled about the centre by GetScalingFactor, Y is not.
		/// Example: ResolutionWidth 640, x 160, width 64, factor 0.8 gives 0.25–0.35, then
		/// 0.3–0.38.
		/// </summary>
		public static void SetClipRegion (Vector2 touchPosition, float width, float height)
		{
			isShowAllTutorialTouch = false;
			tutorialTouchAvailableXMin = touchPosition.x / GlobalVars.ResolutionWidth;
			tutorialTouchAvailableXMax = (touchPosition.x + width) / GlobalVars.ResolutionWidth;
			tutorialTouchAvailableYMin = touchPosition.y / GlobalVars.ResolutionHeight;
			tutorialTouchAvailableYMax = (touchPosition.y + height) / GlobalVars.ResolutionHeight;
			tutorialTouchAvailableXMin = (tutorialTouchAvailableXMin - 0.5f) * GlobalVars.GetScalingFactor() + 0.5f;
			tutorialTouchAvailableXMax = (tutorialTouchAvailableXMax - 0.5f) * GlobalVars.GetScalingFactor() + 0.5f;
		}

		public static void ResetClipRegion ()
		{
			isShowAllTutorialTouch = true;
			tutorialTouchAvailableXMin = 0f;
			tutorialTouchAvailableXMax = 1f;
			tutorialTouchAvailableYMin = 0f;
			tutorialTouchAvailableYMax = 1f;
		}

		/// <summary>
		/// Raises the flag only while a step is active, so the next UpdateTutorial finishes that
		/// step; the bounds stay until EndTutorial resets them.
		/// </summary>
		public static void ResumeFullScreenIfStepActive ()
		{
			if (doingTutorial) {
				isShowAllTutorialTouch = true;
			}
		}

		public static bool IsClipReset ()
		{
			return isShowAllTutorialTouch;
		}

		/// <summary>
		/// position is a world point with its origin at screen centre and Y up, converted to
		/// top-left pixels before the inclusive ratio test. Example: at 640x1136, (0, 0) becomes
		/// (320, 568), giving ratios 0.5 and 0.5.
		/// </summary>
		private static bool IsInTutorialTouchArea (Vector3 position, float XMin, float XMax, float YMin, float YMax)
		{
			position.x += GlobalVars.ResolutionWidth / 2;
			position.y = GlobalVars.ResolutionHeight - (position.y + GlobalVars.ResolutionHeight / 2);
			if (position.x / GlobalVars.ResolutionWidth < XMin ||
				position.x / GlobalVars.ResolutionWidth > XMax ||
				position.y / GlobalVars.ResolutionHeight < YMin ||
				position.y / GlobalVars.ResolutionHeight > YMax) {
				SuperDebug.Log (SuperDebug.Module.Tutorial, position + "");
				return false;
			}
			return true;
		}

		private static Transform tutorialButtonTf;
		private static List<Component> meshRenderers = new List<Component> ();
		private static List<Shader> meshShaders = new List<Shader> ();
		private static List<Flasher> meshFlashers = new List<Flasher> ();

		private static readonly Color TUTORIAL_BUTTON_COLOR = new Color (1f, 0.941f, 0.427f, 1f);

		public static void HighlightTargetRenderers (Transform buttonTf)
		{
			RestoreHighlightRenderers ();
			tutorialButtonTf = buttonTf;
			meshRenderers.AddRange (tutorialButtonTf.GetComponentsInChildren (typeof(MeshRenderer)));
			int i = 0;
			while (i < meshRenderers.Count) {
				if (((MeshRenderer)meshRenderers [i]).material.shader.name == "GUI/Text Shader") {
					//Skip text in shiny
					meshRenderers.RemoveAt (i);
					// RemoveAt shifts the next renderer into slot i, so stepping back cancels the
					// i++ below and that renderer is still checked, keeping the three lists
					// aligned by index.
					i--;
				} else {
					meshShaders.Add (((MeshRenderer)meshRenderers [i]).material.shader);
					((MeshRenderer)meshRenderers [i]).material.shader = Shader.Find ("lanraRa/Both Side Vertex Lit UI With Color Effect");
					Flasher temp = new Flasher (meshRenderers [i] as MeshRenderer, TUTORIAL_BUTTON_COLOR, BUTTON_FLASH_FADE_IN_TIME, BUTTON_FLASH_STAY_TIME, BUTTON_FLASH_FADE_OUT_TIME, 1);
					temp.SetLoopTimes (BUTTON_FLASH_LOOP_TIMES);
					meshFlashers.Add (temp);
				}
				i++;
			}
		}

		/// <summary>
		/// Restores the saved shaders and finishes the flashers of renderers that still exist;
		/// destroyed ones compare equal to null under Unity's overload and are skipped. Clearing
		/// all three lists together keeps them aligned for the next highlight.
		/// </summary>
		public static void RestoreHighlightRenderers ()
		{
			for (int i = 0; i < meshRenderers.Count; i++) {
				if (meshRenderers [i] != null) {
					meshFlashers [i].Finish ();
					((MeshRenderer)meshRenderers [i]).material.shader = meshShaders [i];
				}
			}
			meshRenderers.Clear ();
			meshFlashers.Clear ();
			meshShaders.Clear ();
		}

		private static GameObject arrowObL;

		public static void ShowArrow (float angleInDegree, Vector3 position, float scale)
		{
			DestroyArrow ();
			arrowObL = Object.Instantiate (AssetBundleManager.Instance.LoadAsset ("InLevelUI_V3/TutorialArrow"))as GameObject;
			arrowObL.transform.position = position;
			arrowObL.transform.TranslateByLocalZ (-0.5f);
			arrowObL.transform.localScale = Vector3.one * scale;
			arrowObL.transform.aoqt (angleInDegree);
		}

		public static void DestroyArrow ()
		{
			// Unity's bool conversion skips both never-created and already-destroyed arrows; the
			// field itself is not cleared.
			if (arrowObL) {
				Object.Destroy (arrowObL);
			}
		}

		private static readonly Color TUTORIAL_BG_COLOR = new Color (0.45f, 0.45f, 0.39f, 1f);
		private static GameObject textContentGo;
		private static Flasher textBgFlasher;

		/// <summary>
		/// Keeps one guide text at a time; localizationText is a key looked up through
		/// LocalizationGeneralLogicData and written into the prefab's child named Text, and the
		/// given Z is replaced by -0.4.
		/// </summary>
		public static void ShowGuideText (string localizationText, Vector3 position, float scale)
		{
			DestroyGuideText ();
			textContentGo = Object.Instantiate (AssetBundleManager.Instance.LoadAsset ("InLevelUI_V3/GuideBG"))as GameObject;
			textContentGo.transform.position = new Vector3 (position.x, position.y, -0.4f);
			textContentGo.transform.localScale = Vector3.one * scale;
			textBgFlasher = new Flasher (textContentGo.GetComponent<MeshRenderer> (), TUTORIAL_BG_COLOR, TEXT_BG_FLASH_FADE_IN_TIME, TEXT_BG_FLASH_STAY_TIME, TEXT_BG_FLASH_FADE_OUT_TIME, 1);
			textBgFlasher.SetLoopTimes (TEXT_BG_FLASH_LOOP_TIMES);

			CommonMenuUIData.GetLocalizedMeshText (textContentGo.transform.Find ("Text"),
				LocalizationGeneralLogicData.GetText (localizationText),
				CommonMenuUIData.NORMAL_TEXT_FONT_SIZE, true);
		}

		public static void DestroyGuideText ()
		{
			if (textBgFlasher != null) {
				textBgFlasher.Finish ();
				textBgFlasher = null;
			}
			if (textContentGo) {
				Object.Destroy (textContentGo); 
			}
		}

		public static void UpdateTutorial ()
		{
			// Outside IS_TUTORIAL_DEBUG the whole tutorial, flashing included, is skipped.
			if (!GlobalVars.IS_TUTORIAL_DEBUG) {
				return;
			}
			if (!tutorialButtonTf) {
				RestoreHighlightRenderers ();
			}
			int step = TutorialGeneralLogic.GetTutorialStep ();
			// A step starts when the manual flag is set or an object carries that step's trigger
			// tag. The manual flag is cleared even when DoTutorial finds no target, and then only
			// the tag check retries on later calls.
			if (step <= TutorialGeneralLogicData.TUTORIAL_END && !doingTutorial) {
				if (TutorialGeneralLogic.isManuallyShowTutorial || GameObject.FindWithTag (TutorialGeneralLogicData.TUTORIAL_SHOWN_TAG [step])) {
					TutorialGeneralLogic.isManuallyShowTutorial = false;
					DoTutorial (step);
				}
			}
			// A step without a touch limit calls ResetClipRegion inside DoTutorial, so it
			// completes in the same call that starts it.
			if (doingTutorial) {
				if (isShowAllTutorialTouch) {
					SuperDebug.Log (SuperDebug.Module.Tutorial, "Done Tutorial " + step);
					// Example: finishing step 3 with tutorialCleanupStep[3] == 0 unlocks nothing,
					// saves step 4 and tears down the step's visuals.
					if (step <= TutorialGeneralLogicData.TUTORIAL_END && TutorialGeneralLogicData.tutorialCleanupStep [step] != 0) {
						TutorialGeneralLogic.UnlockAchievement (TutorialGeneralLogicData.tutorialCleanupStep [step]);
					}
					doingTutorial = false;
					step += 1;
					TutorialGeneralLogic.SetTutorialStep (step);
					EndTutorial ();
				}
			}
			foreach (Flasher flasher in meshFlashers) {
				flasher.Flash ();
			}
			if (textBgFlasher != null) {
				textBgFlasher.Flash ();
			}
		}

		/// <summary>
		/// Draws the touch rectangle in world space by inverting SetClipRegion: X undoes the
		/// scaling about the centre and Y turns the top-down ratio into Y-up. Example: XMin 0.3,
		/// width 640, factor 0.8 gives (0.3 - 0.5) * 640 / 0.8 = -160.
		/// </summary>
		public static void DrawClipGizmos ()
		{
			if (GlobalVars.IS_SHOW_TUTORIAL_GIZMOS) {
				float left = (tutorialTouchAvailableXMin - 0.5f) * GlobalVars.ResolutionWidth / GlobalVars.GetScalingFactor ();
				float right = (tutorialTouchAvailableXMax - 0.5f) * GlobalVars.ResolutionWidth / GlobalVars.GetScalingFactor ();
				float top = (0.5f - tutorialTouchAvailableYMin) * GlobalVars.ResolutionHeight;
				float bottom = (0.5f - tutorialTouchAvailableYMax) * GlobalVars.ResolutionHeight;

				Gizmos.color = Color.red;
				Gizmos.DrawLine (new Vector3 (left, top, 0f), new Vector3 (right, top, 0f));
				Gizmos.color = Color.blue;
				Gizmos.DrawLine (new Vector3 (left, bottom, 0f), new Vector3 (right, bottom, 0f));
				Gizmos.color = Color.green;
				Gizmos.DrawLine (new Vector3 (left, bottom, 0f), new Vector3 (left, top, 0f));
				Gizmos.color = Color.yellow;
				Gizmos.DrawLine (new Vector3 (right, bottom, 0f), new Vector3 (right, top, 0f));
			}
		}

		/// <summary>
		/// For steps that need a world map move, takes the first object with the step's button tag
		/// whose position lies in the step's pixel rectangle, and leaves doingTutorial false if
		/// none does. Unlike in SetClipRegion, this rectangle is not scaled. Arrow, text, highlight
		/// and clip are set only once doingTutorial is true.
		/// </summary>
		private static void DoTutorial (int index)
		{
			SuperDebug.Log (SuperDebug.Module.Tutorial, "Doing Tutorial " + index);

			GameObject go = null;
			//需要移动地图 检查是否能得到button位置
			if (TutorialGeneralLogicData.tutorialNeedWorldMapMove [index]) {
				GameObject[] gos = GameObject.FindGameObjectsWithTag (TutorialGeneralLogicData.tutorialShownButtonTags [index]);
				float XMin = TutorialGeneralLogicData.XTutorialShownButtonPositionInPixel [index] / GlobalVars.ResolutionWidth;
				float XMax = (TutorialGeneralLogicData.XTutorialShownButtonPositionInPixel [index] + TutorialGeneralLogicData.ucTutorialShownButtonWidthInPixel [index]) / GlobalVars.ResolutionWidth;
				float YMin = TutorialGeneralLogicData.YTutorialShownButtonPositionInPixel [index] / GlobalVars.ResolutionHeight;
				float YMax = (TutorialGeneralLogicData.YTutorialShownButtonPositionInPixel [index] + TutorialGeneralLogicData.ucTutorialShownButtonHeightInPixel [index]) / GlobalVars.ResolutionHeight;

				for (int j = 0; j < gos.Length; j++) {
					if (IsInTutorialTouchArea (gos [j].transform.position, XMin, XMax, YMin, YMax)) {
						doingTutorial = true;
						go = gos [j];
						break;
					}
				}
			} else {
				doingTutorial = true;
			}
			//确实做引导
			if (doingTutorial) {
				//引导箭头
				if (TutorialGeneralLogicData.SHOW_TUTORIAL_ARROW [index]) {
					ShowArrow (TutorialGeneralLogicData.TUTORIAL_ARROW_ANGLE [index],
						TutorialGeneralLogicData.TUTORIAL_ARROW_POSITION [index],
						1f);
				}

				//文字
				if (TutorialGeneralLogicData.SHOW_TUTORIAL_TEXT [index]) {
					ShowGuideText (TutorialGeneralLogicData.TUTORIAL_TEXT [index],
						TutorialGeneralLogicData.TUTORIAL_TEXT_POSITION [index],
						TutorialGeneralLogicData.TUTORIAL_TEXT_SCALE [index]);
				}

				//引导shine
				if (TutorialGeneralLogicData.tutorialNeedWorldMapMove [index]) {
					if (go != null) {
						HighlightTargetRenderers (go.transform);
					}
				}

				//限制引导区域
				if (TutorialGeneralLogicData.HAVE_TUTORIAL_TOUCH_AREA_LIMIT [index]) {
					SetClipRegion (new Vector2 (TutorialGeneralLogicData.XTutorialShownButtonPositionInPixel [index],
						TutorialGeneralLogicData.YTutorialShownButtonPositionInPixel [index]),
						TutorialGeneralLogicData.ucTutorialShownButtonWidthInPixel [index],
						TutorialGeneralLogicData.ucTutorialShownButtonHeightInPixel [index]);
				} else {
					ResetClipRegion ();
				}
			}
		}


		public static void EndTutorial ()
		{
			doingTutorial = false;
			DestroyGuideText ();
			ResetClipRegion ();
			DestroyArrow ();
			RestoreHighlightRenderers ();
		}
	}
}
