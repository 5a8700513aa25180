/*
 * Runs the title screen as a sequence of steps. Awake picks the logo, background art and positions
 * for the device type. Then each Update, unless a listed dialog, window, server box or pending
 * request is present, advances the fade flashers and button states and calls the current entry of
 * mEnterMainMenuActions. A step hands over only by calling DoNextFunction, which bumps
 * mEnterMainMenuActionIndex. The steps run in this order: fade, user terms, touch prompt and
 * buttons, server box, forced login, then waiting for a touch to connect. SetNextScene must be
 * called before Awake.
 */
using System.Collections;
using System.Collections.Generic;
using QuavaVan;
using QuavaVan.Config;
using SimpleJSON;
using UnityEngine;

namespace QuavaVan
{
	public class MonoTheIndex : MonoBehaviour
	{
		protected Flasher _logoFadeFlasher;

		protected Flasher _indexFadeFlasher;

		protected Flasher _indexLogoFadeFlasher;

		protected float _enterTime;

		private GeneralLongFunctionButton m_LoginButton;

		private GeneralLongFunctionButton m_ServerButton;

		private static readonly Color LOGO_START;

		private static readonly Color INDEX_LOGO_END;

		private Vector3 m_LoginBtnLocalPos;

		private Vector3 m_iPadScale;

		private Vector3 m_iPadLogoLocalPos;

		private System.Action[] mEnterMainMenuActions;

		private int mEnterMainMenuActionIndex;

		private const float INDEX_LOGOFADE_DURATION = 0.5f;

		private const float INDEX_LOGOFADE_DELAY = 1000000000f;

		private const float INDEX_LOGOFADE_BEGIN = 0f;

		private const int INDEX_LOGO_FADE_ITERATION_COUNT = 1;

		private const float INDEX_FADE_DURATION = 0.5f;

		private const float INDEX_FADE_DELAY = 1000000000f;

		private const float INDEX_FADE_BEGIN = 0.5f;

		private const int INDEX_FADE_ITERATION_COUNT = 1;

		private const float INDEX_CGFADE_DURATION = 0.5f;

		private const float INDEX_CGFADE_DELAY = 1000000000f;

		private static readonly Color INDEX_END;

		private const float INDEX_CGFADE_BEGIN = 0.5f;

		private const int INDEX_CGFADE_ITERATION_COUNT = 1;

		private const float LOGO_FADE_START_TIME = 1f;

		private const float INDEX_FADE_START_TIME = 1.5f;

		private const float NEXT_STEP_TIME = 2f;

		public const int ANTI_CHEAT_TITLE_TEXT_ID = 10454;

		public const int ANTI_CHEAT_DESP_TEXT_ID = 10455;

		/// <summary>
		/// Set through SetNextScene; Awake throws while it is still null or empty.
		/// </summary>
		private static string mNextScene;

		/// <summary>
		/// Text id for the login label when no account is filled in. It is fixed once in the static
		/// constructor from the language type, so a later language change does not update it.
		/// </summary>
		private static readonly int NAME_ID;

		/// <summary>
		/// Static, so the account system check in UpdateForceLogin runs once per process, not once
		/// per visit to this scene.
		/// </summary>
		public static bool NEVER_LOGIN;

		/// <summary>
		/// The sequence waits at UpdateForceLogin until this is true; that method sets it true
		/// itself only when login is disabled.
		/// </summary>
		public static bool LOGIN_FINISHED;

		/// <summary>
		/// Awake uses these vectors in mixed roles: the *_POS values with x near 1 set the IndexCG
		/// scale, the *_SCALE values set the Logo local position, and the LOGO_IPAD_* values set
		/// the login and server button positions.
		/// </summary>
		private static readonly Vector3 LOGO_IPAD_POS;

		private static readonly Vector3 LOGO_IPAD_LARGE_POS;

		private static readonly Vector3 LOGO_IPAD_SMALL_POS;

		private static readonly Vector3 LOGO_IPHONE_7_POS;

		private static readonly Vector3 LOGO_IPHONE_5_POS;

		private static readonly Vector3 LOGO_IPHONE_4_POS;

		private static readonly Vector3 LOGO_IPHONE_5_SCALE;

		private static readonly Vector3 LOGO_IPAD_SCALE;

		private static readonly Vector3 LOGO_IPHONE_7_SCALE;

		/// <summary>
		/// Static cache filled once from the IndexCGData JSON; mIpadCGIpadX holds the matching x
		/// position for each path in the same order, and only entry 0 is read here.
		/// </summary>
		private static List<string> mIpadCGPath;

		private static List<int> mIpadCGIpadX;

		/// <summary>
		/// Static, so the server box is opened at most once per process, on the first pass through
		/// UpdateServerBox.
		/// </summary>
		private static bool ONLY_AFTER_SPLASH;

		/// <summary>
		/// Language type 2 picks its own text id; every other value gets the default one.
		/// </summary>
		private static int GetNameTextId()
		{
			if (GlobalVars.LANGUAGE_TYPE == 2)
			{
				return 10352;
			}
			return 10226;
		}

		public MonoTheIndex()
		{
		}

		static MonoTheIndex()
		{
			LOGO_START = new Color(1f, 1f, 1f, 0f);
			INDEX_END = new Color(1f, 1f, 1f, 1f);
			INDEX_LOGO_END = new Color(1f, 1f, 1f, 1f);
			NAME_ID = GetNameTextId();
			LOGO_IPAD_POS = new Vector3(330f, 285f, -1.5f);
			LOGO_IPAD_LARGE_POS = new Vector3(364f, 349f, -1.5f);
			LOGO_IPAD_SMALL_POS = new Vector3(420f, 285f, -1.5f);
			LOGO_IPHONE_7_POS = new Vector3(1.11f, 0.834f, 1f);
			LOGO_IPHONE_5_POS = new Vector3(1.33f, 1f, 1f);
			LOGO_IPHONE_4_POS = new Vector3(1.11f, 0.834f, 1f);
			// The three _SCALE vectors are equal, as are the iPhone 7 and 4 positions, so the
			// device branches in Awake differ only in the other values.
			LOGO_IPHONE_5_SCALE = new Vector3(-250f, -150f, -0.001f);
			LOGO_IPAD_SCALE = new Vector3(-250f, -150f, -0.001f);
			LOGO_IPHONE_7_SCALE = new Vector3(-250f, -150f, -0.001f);
			mIpadCGPath = new List<string>();
			mIpadCGIpadX = new List<int>();
            NEVER_LOGIN = true;
            ONLY_AFTER_SPLASH = true;
		}

		public static string GetNextScene()
		{
			return mNextScene;
		}

		public static void SetNextScene(string nextScene)
		{
			mNextScene = nextScene;
		}

		/// <summary>
		/// Builds the step table first, then rejects a missing next scene, then configures the art
		/// per device. Device type 2 uses the iPad logo, and type 3 or any other value uses the
		/// iPhone5 logo. Each branch hides the other logo by setting its scale to zero.
		/// </summary>
		public void Awake()
		{
			mEnterMainMenuActions = new System.Action[6]
			{
				UpdateFadeEffect,
				UpdateUserTerms,
				ShowHideUI,
				UpdateServerBox,
				UpdateForceLogin,
				UpdateEnterGame
			};
			if (string.IsNullOrEmpty(mNextScene))
			{
				throw new MoleExceptions.InvalidStateException("_nextScene is " + (mNextScene == null ? "Null" : "Empty"));
			}
			if (GlobalVars.GetDeviceType() == 2)
			{
				GameObject.Find("IndexLogoIPhone5").transform.localScale = Vector3.zero;
				GameObject.Find("IndexLogoIPad").transform.renderer.material.mainTexture = AssetBundleManager.GetInstance().LoadAsset("Splash/Logo_IPad") as Texture2D;
				_logoFadeFlasher = new Flasher(GameObject.Find("IndexLogoIPad").GetComponentInChildren<Renderer>(), LOGO_START, 0.5f, 1E+09f, 0f, 2, null, 0f, true);
				m_iPadScale = LOGO_IPHONE_5_POS;
				m_iPadLogoLocalPos = LOGO_IPAD_SCALE;
				m_LoginBtnLocalPos = LOGO_IPAD_LARGE_POS;
			}
			else if (GlobalVars.GetDeviceType() == 3)
			{
				GameObject.Find("IndexLogoIPad").transform.localScale = Vector3.zero;
				GameObject.Find("IndexLogoIPhone5").transform.renderer.material.mainTexture = AssetBundleManager.GetInstance().LoadAsset("Splash/Logo_IPhone5") as Texture2D;
				_logoFadeFlasher = new Flasher(GameObject.Find("IndexLogoIPhone5").GetComponentInChildren<Renderer>(), LOGO_START, 0.5f, 1E+09f, 0f, 2, null, 0f, true);
				m_iPadScale = LOGO_IPHONE_4_POS;
				m_iPadLogoLocalPos = LOGO_IPHONE_7_SCALE;
				m_LoginBtnLocalPos = LOGO_IPAD_SMALL_POS;
			}
			else
			{
				GameObject.Find("IndexLogoIPad").transform.localScale = Vector3.zero;
				GameObject.Find("IndexLogoIPhone5").transform.renderer.material.mainTexture = AssetBundleManager.GetInstance().LoadAsset("Splash/Logo_IPhone5") as Texture2D;
				_logoFadeFlasher = new Flasher(GameObject.Find("IndexLogoIPhone5").GetComponentInChildren<Renderer>(), LOGO_START, 0.5f, 1E+09f, 0f, 2, null, 0f, true);
				m_iPadScale = LOGO_IPHONE_7_POS;
				m_iPadLogoLocalPos = LOGO_IPHONE_5_SCALE;
				m_LoginBtnLocalPos = LOGO_IPAD_POS;
			}
			// Only the first Awake in the process parses the JSON. The x column is picked for the
			// device type at that time.
			if (mIpadCGPath.Count == 0)
			{
				string path = "Data/LoadingIndex";
				TextAsset textAsset = AssetBundleData.aaj(path) as TextAsset;
				JSONNode jSONNode = JSON.Parse(textAsset.text)["IndexCGData"];
				for (int i = 0; i < jSONNode.Count; i++)
				{
					mIpadCGPath.Add(jSONNode[i]["Path"]);
					if (GlobalVars.GetDeviceType() == 2)
					{
						mIpadCGIpadX.Add(jSONNode[i]["ipadx"].AsInt);
					}
					else if (GlobalVars.GetDeviceType() == 3)
					{
						mIpadCGIpadX.Add(jSONNode[i]["iphone5x"].AsInt);
					}
					else
					{
						mIpadCGIpadX.Add(jSONNode[i]["iphonex"].AsInt);
					}
				}
			}
			GameObject.Find("IndexCG").transform.localScale = m_iPadScale;
			// Needs at least one IndexCGData entry, since index 0 is read from both lists.
			GameObject.Find("IndexCG").transform.SetPositionX(mIpadCGIpadX[0]);
			GameObject.Find("IndexCG").transform.renderer.material.mainTexture = AssetBundleManager.GetInstance().LoadAsset(mIpadCGPath[0]) as Texture2D;
			_indexFadeFlasher = new Flasher(GameObject.Find("IndexCG").GetComponentInChildren<Renderer>(), INDEX_END, 0.5f, 1E+09f, 0.5f, 2, GameObject.Find("IndexCG").GetComponentInChildren<Renderer>().material.GetColor("_Color"), 0f, true);
			GameObject.Find("Logo").transform.localPosition = m_iPadLogoLocalPos;
			// The logo starts fully transparent, and the flasher built next reads this colour as
			// its start value, so this line must come before it.
			GameObject.Find("Logo").GetComponentInChildren<Renderer>().material.SetColor("_Color", new Color(1f, 1f, 1f, 0f));

			_indexLogoFadeFlasher = new Flasher(GameObject.Find("Logo").GetComponentInChildren<Renderer>(), INDEX_LOGO_END, 0.5f, 1E+09f, 0.5f, 2, GameObject.Find("Logo").GetComponentInChildren<Renderer>().material.GetColor("_Color"), 0f, true);
			GameObject.Find("LoginButton").transform.localScale = Vector3.zero;
			GameObject.Find("LoginButton").transform.localPosition = m_LoginBtnLocalPos;
			GameObject.Find("ServerButton").transform.localScale = Vector3.zero;
			GameObject.Find("ServerButton").transform.localPosition = m_LoginBtnLocalPos;
			// Mirrors the server button across x = 0: for example, a login position x of 364 puts
			// the server button at x = -364.
			Vector3 localPosition = GameObject.Find("ServerButton").transform.localPosition;
			localPosition.x *= -1f;
			GameObject.Find("ServerButton").transform.localPosition = localPosition;
            mEnterMainMenuActionIndex = 0;
            _enterTime = 0f;
            // Start later overwrites this text with the combined server and client version info,
            // but only in TW builds.
            if (GlobalVars.IS_TW_BUILD)
            {
                ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Menus/Loading/VersionText"))).guiText.text = GlobalVars.GetVersionServerTest();
            }
            else
            {
                ((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("Menus/Loading/VersionText"))).guiText.text = GlobalVars.GetVersion();
            }
		}

		/// <summary>
		/// Fetches the remote and then the offline version config, waiting for each in turn, before
		/// building the version string from both.
		/// </summary>
		public IEnumerator Start()
		{
			WWW www = new WWW(GlobalVars.GetRemoteVersionConfigURL());
			yield return www;
			WWW www2 = new WWW(GlobalVars.GetOfflineVersionConfigURL());
			yield return www2;
			string text = string.Empty + GlobalVars.GetServerAndClientVersionInfo(www, www2);
			if (GlobalVars.IS_TW_BUILD)
			{
				GameObject.Find("VersionText(Clone)").guiText.text = text;
			}
            // The intro sound plays unless Amplitude was both created and had its destroy called.
            if (!AudioGeneralLogicV2.WasAmplitudeCreated() || !AudioGeneralLogicV2.WasAmplitudeDestroyCalled())
            {
                GameObject.Find("LOGO_INTRO").GetComponent<AudioSource>().Play();
            }
			// Waits until unused assets are unloaded, then forces a garbage collection.
			yield return Resources.UnloadUnusedAssets();
			System.GC.Collect();
			yield break;
		}

		public void Update()
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				GeneralLogicManagerV2.StartReturnBtnFunction();
			}
			// While any of these exist, everything below freezes: flashers, buttons and steps do
			// not advance, and the fade timer in UpdateFadeEffect stops accumulating.
			if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null || GameObject.FindWithTag("GeneralSingleButtonDialog") != null || GameObject.FindWithTag("GeneralDoubleButtonDialog") != null || GameObject.FindWithTag("GeneralDoubleButtonDialog2") != null || GameObject.FindWithTag("BindAccountDialog") || GameObject.FindWithTag("2144BindAccountDialog") || GameObject.FindWithTag("ServerBoxPageManager") || GameObject.FindWithTag("UserTermsWindow") || RequestStatusManager.IsAnyRequestNotDone())
			{
				return;
			}
			_logoFadeFlasher.Update();
			_indexFadeFlasher.Update();
			_indexLogoFadeFlasher.Update();
			if (m_LoginButton != null)
			{
				m_LoginButton.UpdateState();
			}
			if (m_ServerButton != null)
			{
				m_ServerButton.UpdateState();
			}
			// Past the last step nothing runs here. UpdateEnterGame never calls DoNextFunction, so
			// it is called again on every unblocked frame.
			if (mEnterMainMenuActionIndex < mEnterMainMenuActions.Length)
			{
				mEnterMainMenuActions[mEnterMainMenuActionIndex]();
			}
		}

		/// <summary>
		/// Times the intro. At 1 s the logo flasher starts; at 1.5 s the background and title logo
		/// flashers start together; from 2 s the step ends once SPGeneralLogic.SPIsEnded returns
		/// true. The IsEnabled checks keep each flasher from being re-enabled every frame.
		/// </summary>
		public void UpdateFadeEffect()
		{
			_enterTime += Time.deltaTime;
			if (_enterTime >= 1f && !_logoFadeFlasher.IsEnabled())
			{
				_logoFadeFlasher.Enable(1);
			}
			if (_enterTime >= 1.5f && !_indexFadeFlasher.IsEnabled() && !_indexLogoFadeFlasher.IsEnabled())
			{
				_indexFadeFlasher.Enable(1);
				_indexLogoFadeFlasher.Enable(1);
			}
			if (_enterTime >= 2f)
			{
				if (SPGeneralLogic.SPIsEnded())
				{
					DoNextFunction();
				}
			}
		}

		/// <summary>
		/// If aqqj returns false and the language type is not 12, it opens the terms window once
		/// and then waits. DoNextFunction is passed as the window's callback, so this step advances
		/// only when the window calls it. Otherwise the step passes straight through.
		/// </summary>
		public void UpdateUserTerms()
		{

			if (!PlayerGeneralLogicV2.aqqj() && GlobalVars.LANGUAGE_TYPE != 12)
			{
                if (GameObject.FindWithTag("UserTermsWindow") == null)
				{
					((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/UserTermsWindow"))).name = "UserTermsWindow";
					GameObject.FindWithTag("UserTermsWindow").GetComponent<MonoUserTermsWindow>().Init(0, DoNextFunction);
				}
				return;
			}
			DoNextFunction();
		}

		/// <summary>
		/// Creates the touch prompt if it is absent. It shows the login button when the account
		/// system is supported, and the server button only while the server list is not loaded. It
		/// then advances in the same frame.
		/// </summary>
		public void ShowHideUI()
		{
			if (GameObject.FindWithTag("TouchToContinue") == null)
			{
				((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/TouchToContinue"))).name = "TouchToContinue";
			}
			if (m_LoginButton == null && TheBaseAccountManager.GetInstance().IsSupportAccountSys())
			{
				ShowLoginButton();
			}
			if (m_ServerButton == null && !ServerGeneralLogic.ServerListLoaded())
			{
				ShowServerButton();
			}
            
			DoNextFunction();
		}

		public void UpdateServerBox()
		{
			// Because Update returns early while the box exists, this step resumes only after the
			// box is gone.
			if (ONLY_AFTER_SPLASH)
			{
				ONLY_AFTER_SPLASH = false;
				if (!ServerGeneralLogic.ServerListLoaded() && GameObject.FindWithTag("ServerBoxPageManager") == null)
				{
					((GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Index/ServerBoxPageManager"))).name = "ServerBoxPageManager";
					GameObject.FindWithTag("ServerBoxPageManager").GetComponent<MonoServerBoxPageManager>().Init();
				}
			}
			// With no box opened, this runs in the same frame as the check above.
			if (GameObject.FindWithTag("ServerBoxPageManager") == null)
			{
				// The server is chosen: the game's tables load (after the box, which opens only while the server list is not loaded).
				StartCoroutine(AssetBundleData.aaj(GlobalVars.aud));
				// On a first start the login button waits for the server list that the box loads.
				if (m_LoginButton == null && TheBaseAccountManager.GetInstance().IsSupportAccountSys())
				{
					ShowLoginButton();
				}
				DoNextFunction();
			}
		}

		/// <summary>
		/// On the first call in the process, this checks the account system. If login is enabled,
		/// it clears LOGIN_FINISHED and waits for it to become true. Later visits skip the check
		/// and use the flag's current value.
		/// </summary>
		public void UpdateForceLogin()
		{
			if (NEVER_LOGIN)
			{
				NEVER_LOGIN = false;
				TheBaseAccountManager.GetInstance().CheckAccountSystemStatus();
				if (TheBaseAccountManager.GetInstance().IsLoginEnable())
				{
					LOGIN_FINISHED = false;
				}
				else
				{
					LOGIN_FINISHED = true;
				}
			}
			if (LOGIN_FINISHED)
			{
				DoNextFunction();
			}
		}

		/// <summary>
		/// Waits while the loading wheel shows; after that, any touch tries to enter the game.
		/// </summary>
		public void UpdateEnterGame()
		{
			if (LoadingWheel.IsShowing("LoadingWheel"))
			{
				return;
			}
			if (Input.touchCount != 0)
			{
				EnterGame();
			}
		}

		public void DoNextFunction()
		{
			mEnterMainMenuActionIndex++;
		}

		/// <summary>
		/// A touch over the login or server button is left to that button. Otherwise a cheat check
		/// opens one shutdown dialog, guarded by tag so repeated touches do not stack dialogs. A
		/// passing check sets auto login, connects and removes the touch prompt.
		/// </summary>
		private void EnterGame()
		{
			if (m_LoginButton != null && m_LoginButton.IsMouseOnButton() || m_ServerButton != null && m_ServerButton.IsMouseOnButton())
			{
				return;
			}
			if (MonoAntiCheatManager.IsCheating())
			{
				if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
				{
					GameObject gameObject = Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
					gameObject.GetComponent<MonoGeneralSingleButtonDialog>().Init(10454, 10455, MonoAntiCheatManager.ShutDownTheGame);
					gameObject.name = "AntiCheatDialog";
					gameObject.transform.SetPositionZ(-2f);
				}
			}
			else
			{
				MonoNetworkManagerV2.GetInstance().SetAutoLoginFlag(true);
				MonoNetworkManagerV2.GetInstance().Connect();
				if (GameObject.FindWithTag("TouchToContinue") != null)
				{
					GameObject.FindWithTag("TouchToContinue").GetComponent<MonoTouchToContinue>().Destroy();
				}
			}
		}

		/// <summary>
		/// Reveals the button that Awake zeroed in scale. Names longer than 7 characters are cut: a
		/// 10-character name shows its first 7 followed by "...".
		/// </summary>
		private void ShowServerButton()
		{
			Transform transform = GameObject.Find("ServerButton").transform;
			transform.localScale = Vector3.one;
			string text = ServerGeneralLogic.GetCurrentServerName();
			if (text.Length > 7)
			{
				text = text.Substring(0, 7) + "...";
			}
			m_ServerButton = new GeneralLongFunctionButton(transform, ServerCallBack);
			CommonMenuUIData.ConfigText(transform.Find("ButtonText"), text, CommonMenuUIData.FontParam_LoginChoose, true);
		}

		/// <summary>
		/// Guarded by the object name, so repeated taps open one dialog. The dialog gets
		/// StartReturnBtnFunction, the same handler that Escape triggers in Update.
		/// </summary>
		public void ServerCallBack()
		{
			if (GameObject.Find("ChangeServerDialog") == null)
			{
				GameObject gameObject = Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/GeneralDoubleButtonDialog")) as GameObject;
				gameObject.GetComponent<MonoGeneralDoubleButtonDialog>().Init(LocalizationGeneralLogicData.GetText(10370), LocalizationGeneralLogicData.GetText(10371), ServerGeneralLogic.GetCurrentServerName(), LocalizationGeneralLogicData.GetText(10372), LocalizationGeneralLogicData.GetText(10373), LocalizationGeneralLogicData.GetText(10040), GeneralLogicManagerV2.StartReturnBtnFunction);
				gameObject.name = "ChangeServerDialog";
				gameObject.transform.SetPositionZ(-2f);
			}
		}

		/// <summary>
		/// Reapplies the cut server and account labels to both buttons without creating new button
		/// wrappers; both objects must exist in the scene.
		/// </summary>
		public void RefreshButton()
		{
			Transform transform = GameObject.Find("ServerButton").transform;
			string text = ServerGeneralLogic.GetCurrentServerName();
			if (text.Length > 7)
			{
				text = text.Substring(0, 7) + "...";
			}
			CommonMenuUIData.ConfigText(transform.Find("ButtonText"), text, CommonMenuUIData.FontParam_LoginChoose, true);
			Transform transform2 = GameObject.Find("LoginButton").transform;
			string text2;
			if (AccountGeneralLogic.IsAllFilled())
			{
				text2 = AccountGeneralLogic.GetCurrentAccountName();
				if (text2.Length > 7)
				{
					text2 = text2.Substring(0, 7) + "...";
				}
			}
			else
			{
				text2 = LocalizationGeneralLogicData.GetText(NAME_ID);
			}
			CommonMenuUIData.ConfigText(transform2.Find("ButtonText"), text2, CommonMenuUIData.FontParam_LoginChoose, true);
		}

		/// <summary>
		/// Shows the current account name when all account fields are filled, else the NAME_ID
		/// text, with the same 7-character cut as the server label.
		/// </summary>
		public void ShowLoginButton()
		{
			Transform transform = GameObject.Find("LoginButton").transform;
			transform.localScale = Vector3.one;
			string text;
			if (AccountGeneralLogic.IsAllFilled())
			{
				text = AccountGeneralLogic.GetCurrentAccountName();
				if (text.Length > 7)
				{
					text = text.Substring(0, 7) + "...";
				}
			}
			else
			{
				text = LocalizationGeneralLogicData.GetText(NAME_ID);
			}
			m_LoginButton = new GeneralLongFunctionButton(transform, LoginCallBack);
			CommonMenuUIData.ConfigText(transform.Find("ButtonText"), text, CommonMenuUIData.FontParam_LoginChoose, true);
		}

		public void LoginCallBack()
		{
			TheBaseAccountManager.GetInstance().AccountSysReLogin();
		}

		public void OnDestroy()
		{
		}
	}
}
