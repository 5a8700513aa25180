/*
 * Catches unhandled exceptions reported through Unity's log callback and turns them into a
 * blocking error dialog plus a remote report. HandleLogEntry only records the latest exception
 * message and stack trace; Update, on a later frame, notices the stored message and builds the
 * dialog. It also hands the same data to the analytics plugin and to a coroutine that sends an
 * HTTP request. Confirming the dialog asks the game to quit.
 */
using System;
using System.Collections;
using UnityEngine;

namespace QuavaVan
{
    public class MonoExceptionCatcher : MonoBehaviour
    {
        /// <summary>
        /// Set by the log callback and never cleared here, so it stays non-null after the first
        /// exception; later exceptions overwrite it.
        /// </summary>
        private string mErrorLog;
        private string mErrorStackTrace;

        public void OnEnable()
        {
            // Unity keeps one handler per RegisterLogCallback call, so passing null in OnDisable
            // removes this one again.
            Application.RegisterLogCallback(new Application.LogCallback(this.HandleLogEntry));
            SuperDebug.Log(0, "Log Handler Regsited");
        }

        public void OnDisable()
        {
            Application.RegisterLogCallback(null);
            SuperDebug.Log(0, "Log Handler UnRegsited");
        }

        public void Awake()
        {
            // Keeps the catcher alive across scene loads so exceptions from any scene reach it.
            DontDestroyOnLoad(this);
        }

        public void Update()
        {
            // The dialog created below carries this tag, so while it is open later frames skip
            // this block even though mErrorLog stays set.
            if (this.mErrorLog != null && GameObject.FindWithTag("ExceptionAlertDialog") == null)
            {
                string exceptionUid = this.CatcheExceptionUid();
                // Any open single-button dialogs are destroyed first so the error dialog is the
                // only one of that kind.
                GameObject[] objArray1 = GameObject.FindGameObjectsWithTag("GeneralSingleButtonDialog");
                for (int i = 0; i < objArray1.Length; i++)
                {
                    GameObject obj2 = objArray1[i];
                    Destroy(obj2);
                }
                string arg = string.Empty;
                string detail = string.Empty;
                // With SHOW_EXCEPTION the raw message and stack trace are shown; otherwise a
                // generic title and a coded summary are shown.
                if (GlobalVars.SHOW_EXCEPTION)
                {
                    arg = this.mErrorLog;
                    detail = this.mErrorStackTrace;
                }
                else
                {
                    arg = "Runtime Error";
                    detail = this.CatchErrorInfo(this.mErrorLog, exceptionUid);
                }
                GameObject obj3 = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadFromEmbeddedAssetbundle("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
                // The empty third argument and the Confirm callback wire the button to
                // OnClickConfirm.
                obj3.GetComponent<MonoGeneralSingleButtonDialog>().Init(arg, detail, string.Empty, "Confirm", new Action(this.OnClickConfirm));
                obj3.transform.localScale = Vector3.one;
                obj3.transform.SetScreenZDepth(-2.5f);
                obj3.name = "ExceptionAlertDialog";
                obj3.tag = "ExceptionAlertDialog";
                TheTalkingDataPlugin.OnExceptionReported(this.mErrorLog, this.mErrorStackTrace);
                this.SendExceptionLog(this.mErrorLog, this.mErrorStackTrace, exceptionUid);
            }
        }

        public void HandleLogEntry(string logEntry, string stackTrace, LogType logType)
        {
            // Plain logs, warnings, errors and asserts are ignored; only LogType.Exception is
            // stored.
            if (logType == LogType.Exception)
            {
                this.mErrorLog = logEntry;
                this.mErrorStackTrace = stackTrace;
            }
        }

        private string CatchErrorInfo(string errorMessage, string exceptionUid)
        {
            // Checks run in order and the first match wins, so the longer NullReferenceException
            // text is tested before the bare type name.
            string str = string.Empty;
            if (errorMessage.Contains("Exception: You are Cheating!!!!"))
            {
                str = "1113";
            }
            else if (errorMessage.Contains("NullReferenceException: Object reference not"))
            {
                str = "0713";
            }
            else if (errorMessage.Contains("NullReferenceException"))
            {
                str = "1012";
            }
            else if (errorMessage.Contains("Exception: Invalid State!"))
            {
                str = "1201";
            }
            else if (errorMessage.Contains("KeyNotFoundException"))
            {
                str = "1020";
            }
            else if (errorMessage.Contains("OutOfMemoryError"))
            {
                str = "1004";
            }
            else if (errorMessage.Contains("ArgumentOutOfRangeException"))
            {
                str = "0723";
            }
            else if (errorMessage.Contains("IOException: Disk full"))
            {
                str = "0501";
            }
            else if (errorMessage.Contains("This Function is Abstract"))
            {
                str = "1031";
            }
            else if (errorMessage.Contains("IndexOutOfRangeException"))
            {
                str = "1005";
            }
            else if (errorMessage.Contains("AssetBundleFileNotFound"))
            {
                str = "0925";
            }
            else if (errorMessage.Contains("AssetBundleLoadFailed"))
            {
                str = "0425";
            }
            else
            {
                str = "0611";
            }
            // The text has the form "Error <code>-<uid>-<aag>-<0 or 1>", then the local time on
            // its own line, then the quit prompt; an unmatched message with uid "ab12cd34" starts
            // "Error 0611-ab12cd34-".
            return (string.Concat(new object[] { "Error ", str, "-", exceptionUid, "-", AssetBundleData.aag, "-", GlobalVars.HAS_EMBEDDED_ASSETBUNDLE_UPDATE ? 1 : 0, "\n", DateTime.Now.ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss"), "\nPress Confirm to quit game.T T" }));
        }

        private string CatcheExceptionUid()
        {
            // The "N" format gives 32 hex digits with no dashes, so the check always passes and
            // the id is the first 8 digits.
            string str = Guid.NewGuid().ToString("N");
            if (str.Length > 8)
            {
                str = str.Substring(0, 8);
            }
            return str;
        }

        public void SendExceptionLog(string exception, string stackTrace = null, string exceptionUid = null)
        {
            string str = exception;
            // Without a given trace, the current call stack of this method is sent instead.
            string str2 = (stackTrace != null) ? stackTrace : Environment.StackTrace;
            // StartCoroutine needs this component to be active, so reports can only be sent while
            // it is enabled.
            base.StartCoroutine(this.DoSendExceptionLog(str, str2, (exceptionUid != null) ? exceptionUid : this.CatcheExceptionUid()));
        }

        /// <summary>
        /// Where the report named above goes: this machine (127.0.0.1:9001) unless the environment
        /// variable QUAVAVAN_REPORT_HOST or the saved setting "ReportHost" names another host.
        /// </summary>
        public static string REPORT_HOST
        {
            get
            {
                string host = Environment.GetEnvironmentVariable("QUAVAVAN_REPORT_HOST");
                if (string.IsNullOrEmpty(host))
                {
                    host = PlayerPrefs.GetString("ReportHost", "127.0.0.1:9001");
                }
                return host;
            }
        }

        private IEnumerator DoSendExceptionLog(string exception, string stackTrace, string exceptionUid)
        {
            string url = 
                "http://203.0.113.10:9001/recorder?uid=" + PlayerGeneralLogicV2.aqpp() + "&bid=" + 
                GlobalVars.BUILD_VERSION + "&vid=" + GlobalVars.GetDocVersionString() + "&eid=" + exceptionUid + 
                "&st=" + WWW.EscapeURL(exception + " " + stackTrace);
            // The host and port in the template are swapped for REPORT_HOST, so the template's own
            // host never gets the request.
            url = url.Replace("203.0.113.10:9001", MonoExceptionCatcher.REPORT_HOST);
            WWW www = new WWW(url);
            // Waits until the request completes; the response is not read.
            yield return www;
        }

        private void OnClickConfirm()
        {
            // The result depends only on which class names appear in the stored stack trace and is
            // passed on as QuitGame's argument.
            bool flag = this.mErrorStackTrace.Contains("MonoAssetBundleLoader") || (this.mErrorStackTrace.Contains("MonoGameEntry") && this.mErrorStackTrace.Contains("GeneralLogicManagerV2"));
            base.StartCoroutine(AssetBundleData.QuitGame(flag));
        }
    }
}
