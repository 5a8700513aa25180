/*
 * Runs as a scene object that persists across scene loads and receives account and payment
 * callbacks by method name. Those callbacks are forwarded to the account manager given through
 * SetAccountManager. Each frame, Update polls RequestStatusManager for the register and
 * phone-bonus requests, marks a pending result as handled and opens a single-button dialog whose
 * close action is BindSuccessCallBack or BindFailCallBack. SetAccountReady arms a second loop in
 * Update that keeps asking the network manager to connect until it is connected or a version error
 * dialog is up, then runs the stored action once.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
	public class MonoAccountCallbackHandler : MonoBehaviour
	{
		/// <summary>
		/// Set by GetInstance right after the handler is created, and must be set before any
		/// forwarding callback below arrives, because those callbacks call straight into it.
		/// </summary>
		private TheBaseAccountManager acm;

		/// <summary>
		/// While true, Update retries the connection on every frame; it is cleared just before
		/// readyFinishedCallback runs.
		/// </summary>
		private bool readyCallback;

		private Action readyFinishedCallback;

		/// <summary>
		/// These are static readonly, so the choice by SELECT_BB_LEVEL is made once when the type
		/// is first used, and later changes to that level have no effect on them.
		/// </summary>
		private static readonly int BindNotFinishError = ((GlobalVars.SELECT_BB_LEVEL != 3) ? 10206 : 10431);

		private static readonly int ChangeAccountBindedError = ((GlobalVars.SELECT_BB_LEVEL != 3) ? 10208 : 10439);

		private static readonly int ReticketInvalidError = ((GlobalVars.SELECT_BB_LEVEL != 3) ? 10223 : 10440);

		private static readonly int BindTimeOutError = ((GlobalVars.SELECT_BB_LEVEL != 3) ? 10224 : 10441);

		private static readonly int BindFaildError = 10225;

		private const int BIND_SUCCESS_RESULT = 10222;

		private const int BIND_SUCCESS_RESULT_TW = 10456;

		private const int BIND_SUCCESS_1_RESULT = 10006;

		private const int BIND_SUCCESS_2_RESULT = 10216;

		private const int BIND_SUCCESS_3_RESULT = 10006;

		private const int BIND_FAIL_RESULT = 10386;

		private const int BIND_FAIL_RESULT_TW = 10798;

		private const int BIND_FAIL_1_RESULT = 10207;

		private const int BIND_FAIL_2_RESULT = 10006;

		private const int BIND_FAIL_3_RESULT = 10006;

		private const int BIND_PHONE_RESULT = 10436;

		private const int BIND_PHONE_RESULT_TW = 10406;

		private const int BIND_PHONE_1_RESULT = 10407;

		public void Awake()
		{
			// Keeps the handler's object across scene loads, since callbacks are addressed to it
			// by name from whatever scene is active.
			UnityEngine.Object.DontDestroyOnLoad(this);
		}

		public void SetAccountManager(TheBaseAccountManager accountManager)
		{
			this.acm = accountManager;
		}

		public void Update()
		{
			// True while the loading index screen is up; it picks the dialog texts below and
			// decides whether the network session is logged out first.
			bool flag = GameObject.Find("IndexLoading") != null;
			if (RequestStatusManager.IsShouldShowFinish(RequestStatusManager.REGISTER_REQUEST_ID))
			{
				if (flag)
				{
					MonoNetworkManagerV2.GetInstance().Logout();
				}
				// Marked before the dialog check, so this runs even when another single-button
				// dialog is already open and no new one is created.
				RequestStatusManager.SetRequestStatusWorked(RequestStatusManager.REGISTER_REQUEST_ID);
				if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
				{
					GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
					gameObject.GetComponent<MonoGeneralSingleButtonDialog>().Init((!flag) ? MonoAccountCallbackHandler.BindNotFinishError : 10222, (!flag) ? 10207 : 10456, (!flag) ? 10006 : 10006, BindSuccessCallBack);
					gameObject.name = "BindSuccessDialog";
				}
			}
			else if (RequestStatusManager.IsShouldShowError(RequestStatusManager.REGISTER_REQUEST_ID))
			{
				if (flag)
				{
					MonoNetworkManagerV2.GetInstance().Logout();
				}
				RequestStatusManager.SetRequestStatusWorked(RequestStatusManager.REGISTER_REQUEST_ID);
				if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
				{
					int param;
					// Error codes 0, 1 and 2 pick the message; any other code throws from inside
					// Update, after the status was already marked.
					switch (RequestStatusManager.GetRequestErrorCode(RequestStatusManager.REGISTER_REQUEST_ID))
					{
					case 0:
						param = ((!flag) ? MonoAccountCallbackHandler.ReticketInvalidError : 10386);
						break;
					case 1:
						param = MonoAccountCallbackHandler.BindTimeOutError;
						break;
					case 2:
						param = MonoAccountCallbackHandler.BindFaildError;
						break;
					default:
						throw new MoleExceptions.InvalidStateException();
					}
					GameObject gameObject2 = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
					gameObject2.GetComponent<MonoGeneralSingleButtonDialog>().Init((!flag) ? MonoAccountCallbackHandler.ChangeAccountBindedError : 10216, param, (!flag) ? 10006 : 10006, BindFailCallBack);
					gameObject2.name = "BindFailDialog";
				}
			}
			if (RequestStatusManager.IsShouldShowFinish(RequestStatusManager.SYNC_PHONE_NUM_BONUS_REQUEST_ID))
			{
				RequestStatusManager.SetRequestStatusWorked(RequestStatusManager.SYNC_PHONE_NUM_BONUS_REQUEST_ID);
				if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
				{
					GameObject gameObject3 = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
					gameObject3.GetComponent<MonoGeneralSingleButtonDialog>().Init(10436, 10406, 10006, BindSuccessCallBack);
					gameObject3.name = "BindSuccessDialog";
				}
			}
			else if (RequestStatusManager.IsShouldShowError(RequestStatusManager.SYNC_PHONE_NUM_BONUS_REQUEST_ID))
			{
				RequestStatusManager.SetRequestStatusWorked(RequestStatusManager.SYNC_PHONE_NUM_BONUS_REQUEST_ID);
				if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
				{
					GameObject gameObject4 = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
					gameObject4.GetComponent<MonoGeneralSingleButtonDialog>().Init(MonoAccountCallbackHandler.ChangeAccountBindedError, 10407, 10006, BindFailCallBack);
					gameObject4.name = "BindFailDialog";
				}
			}
			// Clearing the flag before invoking the action lets the action call
			// SetAccountReady(true, ...) again without that new setting being overwritten.
			if (this.readyCallback)
			{
				if (MonoNetworkManagerV2.GetInstance().IsConnected() || GameObject.FindWithTag("VersionErrorDialog") != null)
				{
					this.readyCallback = false;
					this.readyFinishedCallback();
				}
				else
				{
					// When there is neither a connection nor a version error dialog, auto-login is
					// turned off and Connect is called again, which repeats on every frame until
					// one of the two conditions holds.
					MonoNetworkManagerV2.GetInstance().SetAutoLoginFlag(false);
					MonoNetworkManagerV2.GetInstance().Connect();
				}
			}
		}

		/// <summary>
		/// Passing false stops the connect loop without running the action; passing true with a
		/// null action throws once the connection is up.
		/// </summary>
		public void SetAccountReady(bool ready, Action callback)
		{
			this.readyCallback = ready;
			this.readyFinishedCallback = callback;
		}

		/// <summary>
		/// Close action of the success dialogs: on the index screen it shows the login button
		/// unless IsShowOriginalLogin is true, otherwise it re-initialises the account page if one
		/// is open.
		/// </summary>
		public void BindSuccessCallBack()
		{
			if (GameObject.Find("IndexLoading"))
			{
				if (!TheBaseAccountManager.GetInstance().IsShowOriginalLogin())
				{
					GameObject.Find("IndexLoading").GetComponent<MonoTheIndex>().ShowLoginButton();
				}
			}
			else if (GameObject.Find("AccountPageManager"))
			{
				GameObject.Find("AccountPageManager").GetComponent<MonoAccountPageManager>().Init();
			}
		}

		/// <summary>
		/// Close action of the fail dialogs; the static NEVER_LOGIN flag is set only on levels
		/// where IsShowOriginalLogin is true.
		/// </summary>
		public void BindFailCallBack()
		{
			if (TheBaseAccountManager.GetInstance().IsShowOriginalLogin())
			{
				MonoTheIndex.NEVER_LOGIN = true;
			}
		}

		/// <summary>
		/// Each forwarder passes the callback's string to the manager's override of the same name;
		/// the base manager throws for all of these except SwitchAccountFinishedCallBack, so a
		/// subclass must override any it can receive.
		/// </summary>
		public void InitFinishedCallBack(string param)
		{
			this.acm.InitFinishedCallBack(param);
		}

		public void LoginTestFinishedCallBack(string param)
		{
			this.acm.LoginTestFinishedCallBack(param);
		}

		public void BindTestFinishedCallBack(string param)
		{
			this.acm.BindTestFinishedCallBack(param);
		}

		public void SwitchAccountFinishedCallBack(string param)
		{
			this.acm.SwitchAccountFinishedCallBack(param);
		}

		public void PayFinishedCallBack(string param)
		{
			this.acm.PayFinishedCallBack(param);
		}

		/// <summary>
		/// The parameter is ignored.
		/// </summary>
		public void ExitCallBack(string param)
		{
			GeneralLogicManagerV2.ExitCallBack();
		}
	}
}
