/*
 * Keeps account-binding state in the LanraRaGameDataV2 key store: the bound user name, a phone
 * number, the token time stamp and the time of the last bind reminder. Setters write their key and
 * then call Save, which hands off to arem on the same store. Init must run first so that the token
 * time stamp key exists and its value is cached in a static field. ShouldNotifyBind decides
 * whether to remind the player to bind, and ShowNotifyBindDialog records the reminder time before
 * it opens a two-button dialog, so the two-hour wait starts when the dialog appears.
 * OpenBindAccountPage moves the menus to the account page and creates that page only if none
 * exists.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// All state is static; an instance made with the public constructor holds nothing of its own.
    /// </summary>
    public class AccountGeneralLogic
    {
        public const int CLOSE_TO_EXPIRATION = 0;
        public const int TOKEN_EXPIRED = 1;
        public const int ACCOUNT_OTHER_PLACE_LOGIN = 2;
        public const int CAN_NOT_FIND_ACCOUNT = 3;
        public const int FORBID_SPEAKING = 4;

        /// <summary>
        /// Compared with the seconds elapsed since the last reminder using a strict greater-than,
        /// so exactly 7200 seconds is not yet enough for a new reminder.
        /// </summary>
        private const int NOTIFY_BINDING_DURATION = 7200; // 60 * 120
        /// <summary>
        /// Cached copy of the "TokenTimeStamp" key, filled by Init and rewritten by
        /// SetTokenTimeStamp; ClearAll removes the key but leaves this field as it is until Init
        /// runs again.
        /// </summary>
        private static int tokenTimeStamp;
        /// <summary>
        /// Held only in memory: Init sets it to true and only SetTokenFlag changes it.
        /// </summary>
        private static bool tokenFlag;
        public AccountGeneralLogic() {}

        /// <summary>
        /// ClearAll removes exactly these keys, so a new persisted account key must be added here
        /// to be cleared with the rest.
        /// </summary>
        protected static readonly string[] savedKeys = new string[] {
            "UserName",
            "Last_Notify_Bind_Time",
            "PhoneNum",
            "TokenTimeStamp",
        };
        /// <summary>
        /// Evaluated once by the static initializer, so a later change to GlobalVars.atw does not
        /// change which ids the dialog uses; positions 0 to 3 map to the dialog's first, second,
        /// fifth and sixth Init arguments.
        /// </summary>
        private static readonly int[] bindDialogTextIds = new int[] {
            GlobalVars.atw != 3 ? 10199 : 10419,
            GlobalVars.atw != 3 ? 10200 : 10420,
            GlobalVars.atw != 3 ? 10212 : 10421,
            GlobalVars.atw != 3 ? 10213 : 10434,
        };

        public static void Init()
        {
            // Writes 0 when the key is missing so that the arep read on the next line always has a
            // stored value.
            if (!LanraRaGameDataV2.acqd().acqd("TokenTimeStamp"))
                LanraRaGameDataV2.acqd().acqd("TokenTimeStamp", 0);
            tokenTimeStamp = LanraRaGameDataV2.acqd().arep("TokenTimeStamp");
            tokenFlag = true;
        }
        public static void Save()
        {
            LanraRaGameDataV2.acqd().arem();
        }

        /// <summary>
        /// Removes each saved key and then calls Save once for the whole batch rather than once per
        /// key.
        /// </summary>
        public static void ClearAll()
        {
            for (var i = 0; i < savedKeys.Length; i++)
                LanraRaGameDataV2.acqd().areo(savedKeys[i]);
            Save();
        }

        public static bool HasUserName()
        {
            return LanraRaGameDataV2.acqd().acqd("UserName");
        }
        public static string GetUserName()
        {
            return LanraRaGameDataV2.acqd().arer("UserName");
        }
        public static void SetUserName(string a)
        {
            // After this, ShouldNotifyBind returns false and apve returns this name instead of an
            // empty string.
            LanraRaGameDataV2.acqd().acqd("UserName", a);
            Save();
        }

        private static void SaveNotifyBindTime()
        {
            // Stored as text in local time using the current culture's format; ShouldNotifyBind
            // parses it back.
            LanraRaGameDataV2.acqd().acqd("Last_Notify_Bind_Time", DateTime.Now.ToString());
            Save();
        }
        /// <summary>
        /// No reminder until TutorFinished and isCurrentServer both pass, and never once a user name is stored;
        /// otherwise fires on first check and then at most every two hours.
        /// </summary>
        public static bool ShouldNotifyBind()
        {
            if (!TutorialGeneralLogic.TutorFinished() || !ServerGeneralLogic.isCurrentServer() || HasUserName())
                return false;
            // With no reminder stored yet, the method falls through to return true, so the first
            // eligible check always fires.
            if (LanraRaGameDataV2.acqd().acqd("Last_Notify_Bind_Time"))
            {
                var now = DateTime.Now;
                // The time is stored with DateTime.ToString and parsed back with DateTime.TryParse,
                // so both use the current culture; a time that a change of device locale between
                // save and read makes unreadable counts as none stored.
                DateTime lastTime;
                if (!DateTime.TryParse(LanraRaGameDataV2.acqd().arer("Last_Notify_Bind_Time"), out lastTime))
                    return true;
                // Example: a reminder stored at 10:00:00 gives 7140 seconds at 11:59:00, which
                // returns false, and 7201 seconds at 12:00:01, which returns true. A stored time
                // later than now gives a negative span and returns false.
                return (now - lastTime).TotalSeconds > NOTIFY_BINDING_DURATION;
            }
            return true;
        }

        public static bool HasPhoneNum()
        {
            return LanraRaGameDataV2.acqd().acqd("PhoneNum");
        }
        public static string GetPhoneNum()
        {
            return LanraRaGameDataV2.acqd().arer("PhoneNum");
        }
        public static void SetPhoneNum(string a)
        {
            LanraRaGameDataV2.acqd().acqd("PhoneNum", a);
            Save();
        }

        public static int GetTokenTimeStamp()
        {
            return tokenTimeStamp;
        }
        public static void SetTokenTimeStamp(int a)
        {
            tokenTimeStamp = a;
            LanraRaGameDataV2.acqd().acqd("TokenTimeStamp", tokenTimeStamp);
            Save();
        }
        public static void SetTokenFlag(bool a)
        {
            tokenFlag = a;
        }
        public static bool GetTokenFlag()
        {
            return tokenFlag;
        }

        /// <summary>
        /// a and b are passed to the dialog as its two callbacks, with zeros in the third and
        /// fourth argument positions.
        /// </summary>
        public static void ShowNotifyBindDialog(Action a, Action b)
        {
            // The time is saved before the dialog exists, so closing the dialog by either button
            // still counts as a reminder.
            SaveNotifyBindTime();
            UnityEngine.GameObject.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralDoubleButtonDialog")).name = "NotifyBindDialog";
            // Finds the new dialog by its tag, not from the Instantiate return value, so the
            // prefab must carry the "GeneralDoubleButtonDialog" tag.
            MonoGeneralDoubleButtonDialog dialog = GameObject.FindWithTag("GeneralDoubleButtonDialog").GetComponent<MonoGeneralDoubleButtonDialog>();
            dialog.Init(bindDialogTextIds[0], bindDialogTextIds[1], 0, 0, bindDialogTextIds[2], bindDialogTextIds[3], a, b);
        }

        public static void OpenBindAccountPage()
        {
            // Switches the main menu to tab index 4 only when a main menu is present.
            if (GameObject.FindWithTag("MainMenuTab") != null)
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().ChangeActiveTab(4);
            if (GameObject.Find("OtherTopBtnManager") != null)
                GameObject.Find("OtherTopBtnManager").GetComponent<MonoOtherTopButtonManager>().Destroy();
            // If an AccountPageManager already exists, neither a new page is made nor
            // BindAccountCallBack called.
            if (GameObject.Find("AccountPageManager") == null)
            {
                GameObject.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Account/AccountPageManager")).name = "AccountPageManager";
                GameObject.Find("AccountPageManager").GetComponent<MonoAccountPageManager>().BindAccountCallBack();
            }
        }

        // The members under the names their callers use.
        public static bool IsAllFilled() { return HasUserName(); }
        public static string GetCurrentAccountName() { return GetUserName(); }
        public static bool HasCreatedAccount() { return HasUserName(); }
        public static void StartCreateAccountProcess(Action a, Action b) { ShowNotifyBindDialog(a, b); }
        public static void DoAccountStart() { OpenBindAccountPage(); }
        // The login packet's account field: the stored user name, or empty before one is bound.
        public static string apve() { return HasUserName() ? GetUserName() : string.Empty; }
    }
}
