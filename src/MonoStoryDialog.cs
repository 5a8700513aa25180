/*
 * Plays a story sequence in which each step is either a character figure with a line of text or a
 * full-screen comic page, and a touch advances to the next step. Init stores parallel lists of
 * role ids and text ids, adjusts the surrounding UI for the map (1) or level (2) scenario, and
 * shows step 0. Update counts down a start delay and then fade timers that set material alpha;
 * when a fade-out ends, it calls ShowStep for the next index. A role id of -1 marks a comic step,
 * whose text id names the page. After the last step, Destroy undoes the scenario changes and then
 * the callback runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class MonoStoryDialog : MonoBehaviour
	{
		public const int STORY_IN_MAP = 1;
		public const int STORY_IN_LEVEL = 2;
		private const int FigureWidth = 640;
		private const int FigureHeight = 640;
		private const int ComicWidth = 1024;
		private const int ComicHeight = 576;
		private const float FadeDuration = 0.5f;
		/// <summary>
		/// This tiny duration above zero gives an almost instant transition: the value still takes
		/// one pass through Update's fade code, which sets alpha or moves to the next step.
		/// </summary>
		private const float MinFadeDuration = 1E-05f;
		private const float TouchCooldown = 0.5f;
		private int _scenario;
		private BaseFigure _figure;
		private List<int> _roleIds;
		private List<string> _textIds;
		private int _index;
		private Action _callBack;
		private float _touchCooldown;
		/// <summary>
		/// Seconds to wait before the first fade, by scenario: near zero in the map and one second
		/// in a level. Init throws for any other scenario before this lookup.
		/// </summary>
		private static Dictionary<int, float> StartDelays;
		private float _startDelay;
		private float _fadeInTime;
		private float _fadeOutTime;
		private Vector3 _savedForegroundScale;
		private Transform _textFigureDialog;
		/// <summary>
		/// Scale for comic pages, picked by screen mode through
		/// CommonMenuUIData.GetDataByScreenMode.
		/// </summary>
		private static float ComicScale;
		private Transform _comicDialog;
		static MonoStoryDialog()
		{
			Dictionary<int, float> dictionary = new Dictionary<int, float>();
			dictionary.Add(1, 1E-05f);
			dictionary.Add(2, 1f);
			StartDelays = dictionary;
			ComicScale = CommonMenuUIData.GetDataByScreenMode<float>(0.938f, 1.11f, 1f);
		}

		/// <summary>
		/// Sets up FadeBG with the color-effect shader and alpha 0, so the comic background starts
		/// invisible until a fade-in raises it.
		/// </summary>
		public void Awake()
		{
			_textFigureDialog = base.transform.Find("TextFigureDialog");
			TransformExtension.aopr(_textFigureDialog, -GlobalVars.GetScreenHeight() / 2 + 170);
			TransformExtension.aops(_textFigureDialog, -0.2f);
			_comicDialog = base.transform.Find("ComicDialog");
			_comicDialog.Find("FadeBG").transform.renderer.material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
			_comicDialog.Find("FadeBG").transform.renderer.material.SetColor("_Color", new Color(80f / 255f, 80f / 255f, 80f / 255f, 0f));
		}

		/// <summary>
		/// Both lists are read with the same index, so textIDList needs at least as many entries as
		/// roleIDList. Touches are ignored until 0.5 s of cooldown has run out after the delay and
		/// fades finish.
		/// </summary>
		public void Init(List<int> roleIDList, List<string> textIDList, int scanior, Action callBack)
		{
			_scenario = scanior;
			_roleIds = roleIDList;
			_textIds = textIDList;
			_callBack = callBack;
			_touchCooldown = 0.5f;
			switch (_scenario)
			{
			case 1:
				_savedForegroundScale = GameObject.Find("GeneralFG").transform.localScale;
				GameObject.Find("GeneralFG").transform.localScale = Vector3.zero;
				break;
			case 2:
				MonoBasicLevel.levelManager.ahba();
				MonoBasicLevel.levelManager.arnj().HideChestAlert();
				MonoBasicLevel.levelManager.arnj().HideRaffleAlert();
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			_startDelay = StartDelays[_scenario];
			ShowStep(0);
		}

		public void Update()
		{
			// Nothing runs before Init sets the lists, or while a connection, error or exception
			// dialog is open, so the timers pause as well.
			if (_roleIds == null || _textIds == null || GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null)
			{
				return;
			}
			if (_startDelay > 0f)
			{
				_startDelay -= Time.deltaTime;
				if (_startDelay <= 0f)
				{
					_startDelay = 0f;
				}
			}
			// Fade-in alpha is 1 minus remaining/0.5, so 0.2 s left gives 0.6. Fade-out mirrors
			// it. When the fade-out reaches zero, ShowStep runs first, and this same pass then
			// sets alpha 0 on the new step, ready for its fade-in.
			if (_startDelay == 0f)
			{
				if (_fadeInTime > 0f)
				{
					_fadeInTime -= Time.deltaTime;
					if (_fadeInTime <= 0f)
					{
						_fadeInTime = 0f;
					}
					if (_comicDialog != null)
					{
						_comicDialog.Find("FadeBG").transform.renderer.material.SetColor("_Color", new Color(80f / 255f, 80f / 255f, 80f / 255f, 1f - Mathf.Clamp01(_fadeInTime / 0.5f)));
					}
					if (_figure != null)
					{
						_figure.arvq().renderer.material.SetColor("_Color", new Color(100f / 255f, 100f / 255f, 100f / 255f, 1f - Mathf.Clamp01(_fadeInTime / 0.5f)));
					}
				}
				if (_fadeOutTime > 0f)
				{
					_fadeOutTime -= Time.deltaTime;
					if (_fadeOutTime <= 0f)
					{
						_fadeOutTime = 0f;
						ShowStep(_index + 1);
					}
					if (_comicDialog != null)
					{
						_comicDialog.Find("FadeBG").transform.renderer.material.SetColor("_Color", new Color(80f / 255f, 80f / 255f, 80f / 255f, Mathf.Clamp01(_fadeOutTime / 0.5f)));
					}
					if (_figure != null)
					{
						_figure.arvq().renderer.material.SetColor("_Color", new Color(100f / 255f, 100f / 255f, 100f / 255f, Mathf.Clamp01(_fadeOutTime / 0.5f)));
					}
				}
			}
			// Touch handling waits until the delay and both fades are done.
			if (!(_startDelay == 0f) || !(_fadeInTime == 0f) || !(_fadeOutTime == 0f))
			{
				return;
			}
			if (_touchCooldown > 0f)
			{
				_touchCooldown -= Time.deltaTime;
			}
			bool flag = false;
			// Any touch counts, and each accepted touch resets the cooldown to 0.5 s.
			if (Input.touchCount != 0 && _touchCooldown <= 0f)
			{
				flag = true;
				_touchCooldown = 0.5f;
			}
			if (!flag)
			{
				return;
			}
			TutorialManager.ResumeFullScreenIfStepActive();
			switch (_scenario)
			{
			case 1:
				if ((bool)GameObject.FindWithTag("MainMenuTab"))
				{
					GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().aicb(0);
				}
				break;
			case 2:
				MonoBasicLevel.levelManager.arnv().aicb(0);
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			// The fade-out takes 0.5 s only when leaving a comic step followed by a figure step or
			// by the end; otherwise the near-zero value ends it on the next frame. For roles [-1,
			// -1, 5], index 0 leaves instantly and index 1 fades out over 0.5 s.
			this._fadeOutTime = ((_roleIds[_index] == -1 && (_index + 1 >= _roleIds.Count || _roleIds[_index + 1] != -1)) ? 0.5f : 1E-05f);
		}

		/// <summary>
		/// An index past the last role closes the dialog first and then invokes the callback.
		/// </summary>
		private void ShowStep(int index)
		{
			if (_figure != null)
			{
				_figure.DestroyFigure();
				_figure = null;
			}
			_index = index;
			if (_index >= _roleIds.Count)
			{
				Destroy();
				if (_callBack != null)
				{
					_callBack();
				}
				return;
			}
			if (_index == 0)
			{
				_fadeInTime = ((_roleIds[_index] == -1) ? 0.5f : 1E-05f);
			}
			else
			{
				// The fade-in takes 0.5 s when switching between comic and figure steps in either
				// direction, and is near-instant between two steps of the same kind. Step 0 fades
				// in slowly only if it is a comic.
				this._fadeInTime = ((_roleIds[_index - 1] == -1 && _roleIds[_index] != -1) ? 0.5f : ((_roleIds[_index - 1] != -1 && _roleIds[_index] == -1) ? 0.5f : 1E-05f));
			}
			if (_roleIds[_index] != -1)
			{
				_textFigureDialog.gameObject.SetActive(true);
				_comicDialog.gameObject.SetActive(false);
				ShowFigure();
			}
			else
			{
				_textFigureDialog.gameObject.SetActive(false);
				_comicDialog.gameObject.SetActive(true);
				ShowComic();
			}
		}

		/// <summary>
		/// Loads the figure named by the setting item's Description and places the figure and the
		/// text at start points for the current scene asset index. A missing setting item logs an
		/// error and leaves _figure null and the text unchanged.
		/// </summary>
		private void ShowFigure()
		{
			StoryFigureSettingItem storyFigureSettingItem = StoryGeneralLogic.aajv(_roleIds[_index]);
			if (storyFigureSettingItem == null)
			{
				SuperDebug.LogError(0, string.Format("can't find figure setting item, id is {0}", _roleIds[_index]));
				return;
			}
			int sceneAssetIndex = GlobalVars.aut();
			_figure = new BaseFigure("MenusV2/Map/Figure/" + storyFigureSettingItem.Description, FigureWidth, FigureHeight);
			TransformExtension.aopq(_figure.arvq(), storyFigureSettingItem.getFoucsZoneFigureStartPoint(sceneAssetIndex).x);
			TransformExtension.aopr(_figure.arvq(), storyFigureSettingItem.getFoucsZoneFigureStartPoint(sceneAssetIndex).y);
			TransformExtension.aops(_figure.arvq(), -0.3f);
			CommonMenuUIData.jkq(_textFigureDialog.Find("Text"), LocalizationGeneralLogicData.wve(_textIds[_index]), CommonMenuUIData.jjp, true);
			TransformExtension.aopz(_textFigureDialog.Find("Text"), storyFigureSettingItem.getFoucsZoneTextStartPoint(sceneAssetIndex).x);
			TransformExtension.aoqa(_textFigureDialog.Find("Text"), storyFigureSettingItem.getFoucsZoneTextStartPoint(sceneAssetIndex).y);
		}

		/// <summary>
		/// Unused assets are released, including those of the figure that ShowStep has just
		/// destroyed. Only text ids starting with "PAGE/" load a picture, named by the rest of the
		/// id ("PAGE/ch1" becomes "MenusV2/Map/ComicStory/ch1"). The picture's colour alpha starts
		/// at 0 so that Update's fade-in can reveal it.
		/// </summary>
		private void ShowComic()
		{
			Resources.UnloadUnusedAssets();
			if (_textIds[_index].StartsWith("PAGE/"))
			{
				_figure = new BaseFigure("MenusV2/Map/ComicStory/" + _textIds[_index].Substring(5), ComicWidth, ComicHeight);
				_figure.arvq().renderer.material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
				_figure.arvq().renderer.material.SetColor("_Color", new Color(100f / 255f, 100f / 255f, 100f / 255f, 0f));
				_figure.arvq().renderer.material.SetColor("_Emission", new Color(100f / 255f, 100f / 255f, 100f / 255f, 1f));
				_figure.arvq().parent = base.transform;
				_figure.arvq().localScale = Vector3.one * ComicScale;
				_figure.arvq().localPosition = new Vector3(0f, 0f, -2.15f);
			}
		}

		/// <summary>
		/// Reverses the scenario setup from Init, frees the current figure and removes the dialog
		/// object at once. Any scenario other than 1 or 2 throws before cleanup.
		/// </summary>
		public void Destroy()
		{
			switch (_scenario)
			{
			case 1:
				GameObject.Find("GeneralFG").transform.localScale = _savedForegroundScale;
				break;
			case 2:
				MonoBasicLevel.levelManager.ahbb();
				break;
			default:
				throw new MoleExceptions.InvalidStateException();
			}
			if (_figure != null)
			{
				_figure.DestroyFigure();
				_figure = null;
			}
			_textFigureDialog = null;
			_comicDialog = null;
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
