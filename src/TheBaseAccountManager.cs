/*
 * Provides a process-wide account manager whose concrete class is picked from
 * GlobalVars.SELECT_BB_LEVEL on first use and kept in a static field. Each GetInstance call also
 * makes sure a callback handler object exists in the scene and hands it the manager, so callbacks
 * addressed to that object by name reach the manager's overrides. Most virtual methods throw
 * AbstractFunctionException until a subclass overrides them; a few have working defaults, and
 * several act only when the subclass's delegate is of one particular type.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
	public class TheBaseAccountManager
	{
		/// <summary>
		/// Filled in by subclass constructors; the type checks on it further down decide which
		/// optional features act.
		/// </summary>
		protected TheBaseAccountDelegate _theAccountDelegate;

		/// <summary>
		/// Subclasses fill these after login; the token and sign are what _SetStatusLoginSuccess
		/// and _CallBackAfterLogin report.
		/// </summary>
		protected string currentUID = string.Empty;

		protected string currentToken = string.Empty;

		protected string currentSign = string.Empty;

		protected string currentEmail = string.Empty;

		protected string currentPassword = string.Empty;

		private static TheBaseAccountManager theAccountManager;

		public static TheBaseAccountManager GetInstance()
		{
			if (TheBaseAccountManager.theAccountManager == null)
			{
				// A level without a case throws and leaves the field null, so every later call
				// throws again; levels 0 and 25 share one class with different regions, and levels
				// 21 to 23 share one class differing only in the string passed.
				switch (GlobalVars.SELECT_BB_LEVEL)
				{
				case 0:
					TheBaseAccountManager.theAccountManager = new TheOriginalAccountManager(OriginalAccountRegion.Domestic);
					break;
				case 25:
					TheBaseAccountManager.theAccountManager = new TheOriginalAccountManager(OriginalAccountRegion.Overseas);
					break;
				case 1:
					TheBaseAccountManager.theAccountManager = new TheBukaAccountManager();
					break;
				case 2:
					TheBaseAccountManager.theAccountManager = new TheBiliAccountManagerV2();
					break;
				case 26:
					TheBaseAccountManager.theAccountManager = new The2144AccountManager();
					break;
				case 3:
					TheBaseAccountManager.theAccountManager = new The2144AccountManagerV2();
					break;
				case 5:
					TheBaseAccountManager.theAccountManager = new TheQihooAccountManager();
					break;
				case 6:
					TheBaseAccountManager.theAccountManager = new TheUCAccountManager();
					break;
				case 7:
					TheBaseAccountManager.theAccountManager = new TheXiaoMiAccountManager();
					break;
				case 8:
					TheBaseAccountManager.theAccountManager = new TheWandouAccountManager();
					break;
				case 9:
					TheBaseAccountManager.theAccountManager = new TheDandleAccountManager();
					break;
				case 10:
					TheBaseAccountManager.theAccountManager = new TheOurpalmAccountManager();
					break;
				case 11:
					TheBaseAccountManager.theAccountManager = new TheTencentAccountManager();
					break;
				case 12:
					TheBaseAccountManager.theAccountManager = new TheTaiwanAccountManager();
					break;
				case 13:
					TheBaseAccountManager.theAccountManager = new The37WanAccountManager();
					break;
				case 14:
					TheBaseAccountManager.theAccountManager = new TheOppoAccountManager();
					break;
				case 15:
					TheBaseAccountManager.theAccountManager = new TheVivoAccountManager();
					break;
				case 16:
					TheBaseAccountManager.theAccountManager = new ThePPSAccountManager();
					break;
				case 17:
					TheBaseAccountManager.theAccountManager = new TheYYHAccountManager();
					break;
				case 18:
					TheBaseAccountManager.theAccountManager = new TheYoukuAccountManager();
					break;
				case 19:
					TheBaseAccountManager.theAccountManager = new TheDuowanAccountManager();
					break;
				case 20:
					TheBaseAccountManager.theAccountManager = new TheLenovoAccountManager();
					break;
				case 24:
					TheBaseAccountManager.theAccountManager = new TheBaomihuaAccountManager();
					break;
				case 27:
					TheBaseAccountManager.theAccountManager = new TheBaiduAccountManager();
					break;
				case 28:
					TheBaseAccountManager.theAccountManager = new TheHuaweiAccountManager();
					break;
				case 29:
					TheBaseAccountManager.theAccountManager = new TheAmigoAccountManager();
					break;
				case 21:
					TheBaseAccountManager.theAccountManager = new TheFacebookGooglePlayAccountManager("gameoneV3");
					break;
				case 22:
					TheBaseAccountManager.theAccountManager = new TheFacebookGooglePlayAccountManager("fangcunV3");
					break;
				case 23:
					TheBaseAccountManager.theAccountManager = new TheFacebookGooglePlayAccountManager("fangcunnaV3");
					break;
				default:
					throw new MoleExceptions.InvalidStateException();
				}
			}
			// Runs on every call, not only the first, so a destroyed handler is rebuilt and given
			// the same manager; it is skipped while MonoBaseState.APPLICATION_QUIT is set.
			if (GameObject.FindWithTag("AccountCallbackHandler") == null && !MonoBaseState.APPLICATION_QUIT)
			{
				global::UnityEngine.Object original = AssetBundleManager.GetInstance().LoadAsset("Account/AccountCallbackHandler");
				GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
				gameObject.name = "AccountCallbackHandler";
				// The handler needs this reference before any callback arrives, because its
				// forwarders call into it directly.
				gameObject.GetComponent<MonoAccountCallbackHandler>().SetAccountManager(TheBaseAccountManager.theAccountManager);
			}
			return TheBaseAccountManager.theAccountManager;
		}

		protected void _SetStatusLoginSuccess()
		{
			// The two helpers differ only in the first value passed with the stored token and
			// sign, 2 here and 1 below.
			RequestStatusManager.SetStatusLoginSuccess(2, this.currentToken, this.currentSign);
		}

		protected void _CallBackAfterLogin()
		{
			RequestStatusManager.SetStatusLoginSuccess(1, this.currentToken, this.currentSign);
		}

		public bool IsShowOriginalLogin()
		{
			// True for levels 2, 3, 5 to 20, 24 and 27 to 29; false for 0, 1, 21 to 23, 25, 26 and
			// any other value.
			return GlobalVars.SELECT_BB_LEVEL == 2 || GlobalVars.SELECT_BB_LEVEL == 5 || (GlobalVars.SELECT_BB_LEVEL == 6 || GlobalVars.SELECT_BB_LEVEL == 7 || GlobalVars.SELECT_BB_LEVEL == 8 || GlobalVars.SELECT_BB_LEVEL == 9 || GlobalVars.SELECT_BB_LEVEL == 10 || GlobalVars.SELECT_BB_LEVEL == 11 || GlobalVars.SELECT_BB_LEVEL == 12 || GlobalVars.SELECT_BB_LEVEL == 13 || GlobalVars.SELECT_BB_LEVEL == 14 || GlobalVars.SELECT_BB_LEVEL == 15 || GlobalVars.SELECT_BB_LEVEL == 16 || GlobalVars.SELECT_BB_LEVEL == 17 || GlobalVars.SELECT_BB_LEVEL == 18 || GlobalVars.SELECT_BB_LEVEL == 19 || GlobalVars.SELECT_BB_LEVEL == 20 || GlobalVars.SELECT_BB_LEVEL == 24 || GlobalVars.SELECT_BB_LEVEL == 27 || GlobalVars.SELECT_BB_LEVEL == 28 || GlobalVars.SELECT_BB_LEVEL == 29) || GlobalVars.SELECT_BB_LEVEL == 3;
		}

		public bool IsShowOriginalNewLogin()
		{
			// Needs the server list: level 0 with the list received gives true, while level 2
			// always gives false.
			return !this.IsShowOriginalLogin() && ServerGeneralLogic.IsServerListRequestReceived();
		}

		public bool IsOriginalPlatForm()
		{
			// Level 10 is the one level where this and IsShowOriginalLogin can both be true; for
			// example, level 10 with the server list received gives true here and false from
			// IsShowOriginalNewLogin.
			return ServerGeneralLogic.IsServerListRequestReceived() && (!this.IsShowOriginalLogin() || GlobalVars.SELECT_BB_LEVEL == 10);
		}

		public string GetCurrentUID()
		{
			return this.currentUID;
		}

		public MonoAccountCallbackHandler _GetCallbackHandler()
		{
			// Finds the handler by tag, so it depends on the object GetInstance creates; calling
			// GetInstance() first, as subclasses do, makes sure the handler exists unless the
			// application is quitting.
			return GameObject.FindWithTag("AccountCallbackHandler").GetComponent<MonoAccountCallbackHandler>();
		}

		/// <summary>
		/// Each method that throws AbstractFunctionException must be overridden by any subclass
		/// that can be asked to run it; a method that is not overridden throws at the call.
		/// </summary>
		public virtual void Init()
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		public virtual void InitFinishedCallBack(string param)
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		public virtual void LoginTest()
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		public virtual void Login(string param, string deviceinfo)
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		protected virtual void Bind()
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		public virtual void LoginTestFinishedCallBack(string param)
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		/// <summary>
		/// Unlike its neighbours, this default does nothing, so the handler's forwarder does not
		/// throw for subclasses that leave it alone.
		/// </summary>
		public virtual void SwitchAccountFinishedCallBack(string param)
		{
		}

		public virtual void Unbind()
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		public virtual void BindFinishedCallBack(string param, string param2, string param3, string param4)
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		protected virtual void UnbindFinishedCallBack()
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		public virtual void BindTest(string param)
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		/// <summary>
		/// Two overloads exist, and the handler's forwarder calls the one that takes a string.
		/// </summary>
		public virtual void BindTestFinishedCallBack()
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		public virtual void SwitchAccount(string param, string param2)
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		protected virtual void SwitchAccountInternal()
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		public virtual void BindTestFinishedCallBack(string param)
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		public virtual void Pay(string paramterData, string paramA, float param)
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		public virtual void PayFinishedCallBack(string param)
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		public virtual void ShowToolBar()
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		public virtual void HideToolBar()
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		public virtual void ShowPausePage()
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		public virtual void ShowEnterInterface()
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		public virtual void OnClickPasueExit()
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		public virtual void Switch()
		{
			throw new MoleExceptions.AbstractFunctionException();
		}

		public virtual void ShowStoreItemBoxView(int flag)
		{
			// The first call creates the page and initialises it with flag; later calls while the
			// page exists only refresh it, and flag is then ignored.
			if (GameObject.Find("StoreItemBoxPageManager") == null)
			{
				global::UnityEngine.Object original = AssetBundleManager.GetInstance().LoadAsset("MenusV2/Other/StoreItemBoxPageManager");
				GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
				// The name must be set before the Find below, which looks the new object up by
				// that name.
				gameObject.name = "StoreItemBoxPageManager";
				GameObject.Find("StoreItemBoxPageManager").GetComponent<MonoStoreItemBoxPageManager>().Init(flag);
			}
			else
			{
				GameObject.Find("StoreItemBoxPageManager").GetComponent<MonoStoreItemBoxPageManager>().Refresh();
			}
		}

		public virtual bool IsShowThirdExchange()
		{
			return true;
		}

		public virtual void ShowIndonesianCustomerServiceView()
		{
			// Does nothing unless the delegate is of that one type; the two Indonesian views
			// differ only in the first argument, 1 here and 2 below.
			if (this._theAccountDelegate is TheOurpalmAccountDelegate)
			{
				(this._theAccountDelegate as TheOurpalmAccountDelegate).setGameInfo(1, ServerGeneralLogic.GetGameAppServerURL(), string.Empty + PlayerGeneralLogicV2.GetMyID(), string.Empty + PlayerGeneralLogicV2.GetLevel());
			}
		}

		public virtual void ShowIndonesianFabView()
		{
			if (this._theAccountDelegate is TheOurpalmAccountDelegate)
			{
				(this._theAccountDelegate as TheOurpalmAccountDelegate).setGameInfo(2, ServerGeneralLogic.GetGameAppServerURL(), string.Empty + PlayerGeneralLogicV2.GetMyID(), string.Empty + PlayerGeneralLogicV2.GetLevel());
			}
		}

		public virtual void ShowInviteView()
		{
			SuperDebug.Log(16, "TheTaiwanAccountManager.ShowInviteView");
			// The log line is written even when the delegate check fails and nothing else happens.
			if (this._theAccountDelegate is TheTaiwanAccountDelegate)
			{
				(this._theAccountDelegate as TheTaiwanAccountDelegate).showInviteView(ServerGeneralLogic.GetAppID(), string.Empty + PlayerGeneralLogicV2.GetMyID(), string.Empty + PlayerGeneralLogicV2.GetLevel());
			}
		}

		public virtual void FBShare(string text, string appDownLoadUrl)
		{
			SuperDebug.Log(16, "TheTaiwanAccountManager.FBShare text=" + text + " appDownLoadUrl=" + appDownLoadUrl);
			if (this._theAccountDelegate is TheTaiwanAccountDelegate)
			{
				// The title comes from localization id 10360, and the last two arguments name the
				// receiver and the FBShareDone method for the completion callback.
				string shareTitle = LocalizationGeneralLogicData.GetContentsById(10360);
				(this._theAccountDelegate as TheTaiwanAccountDelegate).fBShare(shareTitle, text, appDownLoadUrl, "TheTaiwanAccountManager", "FBShareDone");
			}
		}

		public virtual void FBShareDone()
		{
			SuperDebug.Log(16, "TheTaiwanAccountManager.FBShareDone");
		}

		public virtual void SetLevel()
		{
			// SetLevel, SessionStarted and SessionStopped act only for one delegate type and
			// otherwise do nothing.
			if (this._theAccountDelegate is TheDuoWanAccountDelegate)
			{
				(this._theAccountDelegate as TheDuoWanAccountDelegate).setLevel(PlayerGeneralLogicV2.GetLevel(), string.Empty + PlayerGeneralLogicV2.GetMyID());
			}
		}

		public virtual void SessionStarted()
		{
			if (this._theAccountDelegate is TheDuoWanAccountDelegate)
			{
				(this._theAccountDelegate as TheDuoWanAccountDelegate).sessionStarted();
			}
		}

		public virtual void SessionStopped()
		{
			if (this._theAccountDelegate is TheDuoWanAccountDelegate)
			{
				(this._theAccountDelegate as TheDuoWanAccountDelegate).sessionStopped();
			}
		}

		// The members under the names their callers use.
		public static TheBaseAccountManager la() { return GetInstance(); }
		/// <summary>
		/// Each alias calls the virtual member, so a subclass override also changes what the alias
		/// does.
		/// </summary>
		public void __n68aa2e2ee5dff96e3355e6c7(string paramterData, string paramA, float param) { this.Pay(paramterData, paramA, param); }
		public void __n9652595f37edd08c51dfa265() { this.OnClickPasueExit(); }
		public void __n58f7b0780592032e4d8602a3(int flag) { this.ShowStoreItemBoxView(flag); }
		public void ReOrderMileageOnUse(int flag) { this.ShowStoreItemBoxView(flag); }
		public bool IsSupportAccountSys() { return this.IsShowOriginalNewLogin(); }
		public void CheckAccountSystemStatus() { this.Init(); }
		public bool IsLoginEnable() { return this.IsShowOriginalLogin(); }
		public void AccountSysReLogin() { this.LoginTest(); }
		public bool hasBaseAccount() { return this.IsOriginalPlatForm(); }
		public void QuickEntryGame() { this.ShowEnterInterface(); }
		public void LoginApi() { this.LoginTest(); }
		public void DoSaveSHA1HashDataToFile() { this.SessionStopped(); }
		public void DoSaveServerCfgDataToFile() { this.HideToolBar(); }
		public void Enable_UpdateUnlockArenaTopOneFrame() { this.SessionStarted(); }
		public void Enable_UpdateRechargePanel() { this.ShowToolBar(); }
		public void Enable_UpdateArenaLastRequestTime() { this.SetLevel(); }
	}
}
