/*
 * Holds the build's fixed switches, channel and version settings as static fields, and works out
 * the screen layout at run time. GetScreenMode measures the screen's aspect on its first call and
 * caches the result in _screenMode, and most of the size and device getters below lead back to
 * that cache, so the layout stays the same for the rest of the run. SERVER_HOST reads the
 * environment and the saved preferences on every access. The time helpers count Unix seconds from
 * a UTC epoch and keep the offset to the server's clock that SetServerTime records.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Build switches and device settings. The screen is one of three layouts: 1 iPhone
    /// (960x640), 2 iPad (1024x768) and 3 iPhone 5 (1136x640), picked once from the aspect of
    /// the real screen; every size below is in the layout's design units.
    /// </summary>
    public static class GlobalVars
    {
        public static class Region { public const int CN = 1; }
        /// <summary>
        /// DeviceType, SCREEN_TYPE and ScreenMode share the values 1 to 3 for the same three
        /// layouts, so a value from GetScreenMode compares equal against any of them.
        /// </summary>
        public static class DeviceType { public const int iphone = 1; public const int ipad1 = 2; public const int iphone5 = 3; }
        public static class SCREEN_TYPE { public const int IPHONE = 1; public const int IPAD = 2; public const int IPHONE5 = 3; }
        /// <summary>
        /// Mode_Middle has the same value as I_PHONE_5 (3), so a check against it also matches the
        /// widest layout.
        /// </summary>
        public static class ScreenMode { public const int I_PHONE = 1; public const int I_PAD = 2; public const int I_PHONE_5 = 3; public const int Mode_Middle = 3; }
        public static class DeviceDetailPixel { public const int PIXEL_960x640 = 1; public const int PIXEL_1280x720 = 2; public const int PIXEL_711x400 = 3; }
        public static class ViewType { public const int none = 0; public const int invalid = -1; }

        // Build switches. This build loads everything through Resources: no asset bundles.
        public static readonly bool IsInDebug = false;
        /// <summary>
        /// These flags are static readonly rather than const, so they are read at run time and code
        /// that branches on them is still compiled.
        /// </summary>
        public static readonly bool IS_DEBUG = false;
        public static readonly bool DEBUG = false;
        public static readonly bool DEBUG_MODE = false;
        public static readonly bool IS_DEBUG_MODE = false;
        public static readonly bool debugMode = false;
        public static readonly bool IS_TUTORIAL_DEBUG = false;
        public static readonly bool IS_SHOW_TUTORIAL_GIZMOS = false;
        public static readonly bool SHOW_EXCEPTION = false;
        public static readonly bool SHOW_DEBUG_FRAME = false;
        public static readonly bool AMOUNT_DEBUGGER = false;
        public static readonly bool ENABLE_GUI = false;
        public static readonly bool ENABLE_P2_CAM_CONTROL = false;
        public static readonly bool ENABLE_CHEAT_FREECAM = false;
        public static readonly bool IsCheatStage = false;
        public static readonly bool PAUSE_ALL_BOSS = false;
        public static readonly bool IsInputBlocked = false;
        public static readonly bool drawTouchZone = false;
        public static readonly bool showNPCHealth = false;
        public static readonly bool ShowPlayerHealth = false;
        public static readonly bool useInGameDebugDisplay = false;
        public static readonly bool bIsFirstPlayStory = false;
        public static readonly bool USEFILE = false;
        public static readonly bool RELEASEASSETBUNDLE = false;
        public static readonly bool RELEASEASSETBUNDLEBAK = false;
        public static readonly bool RELEASEASSETBUNDLENEW = false;
        public static readonly bool HAS_EMBEDDED_ASSETBUNDLE_UPDATE = false;
        public static readonly bool IS_TW_BUILD = false;
        /// <summary>Data tables come from asset bundles rather than Resources.</summary>
        public static readonly bool aud = false;
        /// <summary>Asset bundles are stored encrypted.</summary>
        public static readonly bool ats = false;
        /// <summary>Collision debug drawing.</summary>
        public static readonly bool att = false;
        /// <summary>FPS indicator.</summary>
        public static readonly bool aug = false;
        /// <summary>Damage and pad debug display.</summary>
        public static readonly bool aul = false;
        public static readonly bool aum = false;
        public static readonly bool auo = false;

        // Channel, platform and language settings.
        public static readonly int Plat = VersionInfo.PlatID.Gp;
        /// <summary>
        /// platformType holds the same value as Plat and is what auy returns.
        /// </summary>
        public static readonly int platformType = VersionInfo.PlatID.Gp;
        public static readonly int SelectChanel = 0;
        public static readonly int SELECT_PAY_CHANNEL = 0;
        public static readonly int SELECT_BB_LEVEL = 21;
        public static readonly int atw = 1;
        public static readonly int GM_TYPE = 0;
        public static readonly int SERVER_INFO = 1;
        public static readonly string CURRENT_CHANNEL = "GooglePlay";
        public static readonly string BUNDLE_ID = "com.quavavan.game";
        public static readonly string BUILD_VERSION = "1.0.0";
        public static readonly string sdkKey = string.Empty;
        public static readonly string SDK_INIT_MODE = string.Empty;
        public static readonly string Instance = string.Empty;
        /// <summary>Language setting 0 to 4; the order of the Language values.</summary>
        public static readonly int aty = 0;
        /// <summary>
        /// Language, LANGUAGE and LANGUAGE_TYPE are set from aty once, when the type is
        /// initialised; aty has to stay declared above them, because static initialisers run in
        /// text order and a later aty would still read 0 at this point.
        /// </summary>
        public static readonly Language Language = (Language)aty;
        public static readonly int LANGUAGE = aty;
        public static readonly int LANGUAGE_TYPE = aty;
        public static readonly int PropertiesVersion = 1;
        /// <summary>Corner order of packed texture UVs: 1 clockwise, 2 in rows.</summary>
        public static readonly int auq = 1;
        public static readonly int PLATFORM_TEXTURE_REQUEST_ENUM = 1;
        public static readonly int Step09_CurFacePlayer = 1;
        /// <summary>
        /// CLIENT_VERSION is a const, so its value is copied into every assembly that uses it when
        /// that assembly is built; apce and GetDocVersionString return it.
        /// </summary>
        public const short CLIENT_VERSION = 1;

        /// <summary>
        /// The game server's host, "host" or "host:port". It is this machine (127.0.0.1) unless the
        /// environment variable QUAVAVAN_SERVER_HOST or the saved setting "ServerHost" names another.
        /// </summary>
        public static string SERVER_HOST
        {
            // Nothing is cached here: the environment variable is read on every access, so a
            // change to it or to the saved ServerHost setting takes effect on the next read.
            get
            {
                string host = Environment.GetEnvironmentVariable("QUAVAVAN_SERVER_HOST");
                // An empty variable counts as unset, just like a missing one, and falls through to
                // the saved setting.
                if (string.IsNullOrEmpty(host))
                {
                    // The saved value is returned as stored, with no check of its form; a saved
                    // empty string comes back empty instead of falling back to the default.
                    host = PlayerPrefs.GetString("ServerHost", "127.0.0.1");
                }
                return host;
            }
        }

        // Screen layout.
        private static int _screenMode;

        /// <summary>
        /// A value of 0 means not yet measured, and all three modes are non-zero, so after the
        /// first call the cached mode is returned and the layout stays fixed even if the screen
        /// later rotates or resizes.
        /// </summary>
        public static int GetScreenMode()
        {
            if (_screenMode == 0)
            {
                // A zero height would divide by zero, so the code falls back to 1.5, which lands
                // in the middle band (mode 1).
                float aspect = Screen.height > 0 ? (float)Screen.width / Screen.height : 1.5f;
                // An aspect below 1.45 picks mode 2 (1024 by 768), above 1.6 mode 3 (1136 by 640),
                // and anything else mode 1 (960 by 640). For example, 2048 by 1536 gives 1.33 and
                // mode 2, 1920 by 1080 gives 1.78 and mode 3, and exactly 1.45 or 1.6 give mode 1.
                _screenMode = aspect < 1.45f ? ScreenMode.I_PAD : (aspect > 1.6f ? ScreenMode.I_PHONE_5 : ScreenMode.I_PHONE);
            }
            return _screenMode;
        }

        /// <summary>
        /// aut() and the getters down to GetLevelType all return the cached mode, 1 to 3, whatever
        /// their names say.
        /// </summary>
        public static int aut() { return GetScreenMode(); }
        public static int screenMode { get { return GetScreenMode(); } }
        public static int ScreenSizeType { get { return GetScreenMode(); } }
        public static int SCREEN_VERSION { get { return GetScreenMode(); } }
        public static int DEVICE_TYPE { get { return GetScreenMode(); } }
        public static int MENU_BAR_TYPE { get { return GetScreenMode(); } }
        public static int GetDeviceType() { return GetScreenMode(); }
        public static int getDeviceType() { return GetScreenMode(); }
        public static int GetDevice() { return GetScreenMode(); }
        public static int GetScreenType() { return GetScreenMode(); }
        public static int GetScreenResolution() { return GetScreenMode(); }
        public static int GetScreenShowMode() { return GetScreenMode(); }
        public static int GetViewMode() { return GetScreenMode(); }
        public static int GetWindowsVersion() { return GetScreenMode(); }
        public static int GetHeightType() { return GetScreenMode(); }
        public static int GetDynamicResolutionType() { return GetScreenMode(); }
        public static int GetAdaptedVersion() { return GetScreenMode(); }
        public static int GetNumberOfHQtemChips() { return GetScreenMode(); }
        public static int GetPlatformType() { return GetScreenMode(); }
        public static int GetEnvironmentType() { return GetScreenMode(); }
        public static int GetResolutionLevel() { return GetScreenMode(); }
        public static int GetLevelType() { return GetScreenMode(); }
        /// <summary>
        /// The widest layout maps to PIXEL_1280x720, and the other two layouts map to
        /// PIXEL_960x640.
        /// </summary>
        public static int GetDetailPixel() { return GetScreenMode() == ScreenMode.I_PHONE_5 ? DeviceDetailPixel.PIXEL_1280x720 : DeviceDetailPixel.PIXEL_960x640; }
        /// <summary>
        /// GetSDKType and GetCurrentTutorial return a fixed 0 and depend on no state.
        /// </summary>
        public static int GetSDKType() { return 0; }
        public static int auy() { return platformType; }
        public static int GetCurrentTutorial() { return 0; }

        /// <summary>
        /// Mode 2 gives 1024 and mode 3 gives 1136; mode 1, and any other value, gives 960.
        /// </summary>
        public static int GetScreenWidth()
        {
            int mode = GetScreenMode();
            return mode == ScreenMode.I_PAD ? 1024 : (mode == ScreenMode.I_PHONE_5 ? 1136 : 960);
        }

        /// <summary>
        /// The height is 768 only for mode 2 and 640 for the other two layouts, so modes 1 and 3
        /// differ only in width.
        /// </summary>
        public static int GetScreenHeight() { return GetScreenMode() == ScreenMode.I_PAD ? 768 : 640; }

        /// <summary>
        /// These aliases return the layout's design size, not Screen.width or Screen.height in
        /// pixels.
        /// </summary>
        public static int GetWidth() { return GetScreenWidth(); }
        public static int GetHeight() { return GetScreenHeight(); }
        // The width the menus' pages are drawn in, the background's (960), in the middle of the
        // layout's width (GetScreenWidth), which the screen shows whole.
        public static int GetVirtualScreenWidth() { return 960; }
        // The menus' pages' width, which the VIP page's arrows stand in from.
        public static int FRAME_WIDTH { get { return GetVirtualScreenWidth(); } }
        /// <summary>
        /// The virtual height follows the layout (640 or 768) while the virtual width stays at 960,
        /// so on the 1024 and 1136 layouts the pages are narrower than the layout.
        /// </summary>
        public static int GetVirtualScreenHeight() { return GetScreenHeight(); }
        public static int GetActualResolutionWidth() { return GetScreenWidth(); }
        public static int GetActualResolutionHeight() { return GetScreenHeight(); }
        public static int GetLogicWidth() { return GetScreenWidth(); }
        public static int GetLogicHeight() { return GetScreenHeight(); }
        public static int GetWorldWidth() { return GetScreenWidth(); }
        public static int GetWorldHeight() { return GetScreenHeight(); }
        public static int GetStandardWidth() { return GetScreenWidth(); }
        public static int GetStandardHeight() { return GetScreenHeight(); }
        public static int GetCurrentColliderWidth() { return GetScreenWidth(); }
        public static int GetCurrentColliderHeight() { return GetScreenHeight(); }
        public static int GetDesignWidth() { return GetScreenWidth(); }
        public static int GetGameFrameHeight() { return GetScreenHeight(); }
        public static int GetDerivedSceneHeight() { return GetScreenHeight(); }
        public static int GetOriginalScreenWidth() { return GetScreenWidth(); }
        public static int GetCameraWidth() { return GetScreenWidth(); }
        /// <summary>
        /// The float aliases convert the same whole-number sizes and add no fractional part.
        /// </summary>
        public static float GetRealWidth() { return GetScreenWidth(); }
        public static float GetRealHeight() { return GetScreenHeight(); }
        public static float GetBeamLength() { return GetScreenWidth(); }
        public static float getHorizontalUnitsPerFoot() { return GetScreenWidth(); }
        /// <summary>
        /// The width is halved as an integer and then converted, so 960 gives 480f and 1136 gives
        /// 568f.
        /// </summary>
        public static float GetRRRCheckOffsetInitZ() { return GetScreenWidth() / 2; }
        /// <summary>
        /// These property aliases return the same two sizes; each access goes through the cached
        /// mode, so after the first measurement they only pick a constant.
        /// </summary>
        public static int SCREEN_WIDTH { get { return GetScreenWidth(); } }
        public static int SCREEN_HEIGHT { get { return GetScreenHeight(); } }
        public static int SCREEN_SIZE_X { get { return GetScreenWidth(); } }
        public static int SCREEN_SIZE_Y { get { return GetScreenHeight(); } }
        public static int SCREEN_LOGICAL_HEIGHT { get { return GetScreenHeight(); } }
        public static int REAL_SCREEN_HEIGHT { get { return GetScreenHeight(); } }
        public static int WINDOW_WIDTH { get { return GetScreenWidth(); } }
        public static int WINDOW_HEIGHT { get { return GetScreenHeight(); } }
        public static int CONFIRM_WIDE { get { return GetScreenWidth(); } }
        public static int CONFIRM_HIGH { get { return GetScreenHeight(); } }
        public static int GUI_WIDTH { get { return GetScreenWidth(); } }
        public static int UI_WIDTH { get { return GetScreenWidth(); } }
        public static int UI_HEIGHT { get { return GetScreenHeight(); } }
        public static int ORIG_SCREEN_WIDTH { get { return GetScreenWidth(); } }
        public static int ORIG_SCREEN_HEIGHT { get { return GetScreenHeight(); } }
        public static int ResolutionWidth { get { return GetScreenWidth(); } }
        public static int ResolutionHeight { get { return GetScreenHeight(); } }
        public static int virtualScreenWidth { get { return GetScreenWidth(); } }
        public static int virtualScreenHeight { get { return GetScreenHeight(); } }
        public static float m_fScreenWidth { get { return GetScreenWidth(); } }
        public static float m_fScreenHeight { get { return GetScreenHeight(); } }

        /// <summary>
        /// How the layout's width stands to the width that the screen shows at the layout's height;
        /// the touch areas' x fractions are scaled by it about the centre. It is 1 on a screen of the
        /// layout's own shape (1136 by 640 for the 1136 layout), where the layout fills the screen.
        /// </summary>
        public static float GetBgWidthToScreenWidthScale() { return GetScreenWidth() * (float)Screen.height / (GetScreenHeight() * (float)Screen.width); }
        /// <summary>
        /// The scale is layoutWidth * Screen.height / (layoutHeight * Screen.width). On a 1920 by
        /// 1080 screen in the 1136 layout that is 1136 * 1080 / (640 * 1920) = 0.9984, and on a
        /// 1440 by 960 screen in the 960 layout it is exactly 1.
        /// </summary>
        public static float GetScalingFactor() { return GetBgWidthToScreenWidthScale(); }
        public static float GetWidthScaleFactor() { return GetBgWidthToScreenWidthScale(); }
        /// <summary>
        /// Only x is scaled; y and z stay at 1.
        /// </summary>
        public static Vector3 GetBgScaleVector() { return new Vector3(GetBgWidthToScreenWidthScale(), 1f, 1f); }

        // Device and version.
        public static string GetMACAddress() { return SystemInfo.deviceUniqueIdentifier; }
        public static short apce() { return CLIENT_VERSION; }
        public static string GetVersion() { return "v" + BUILD_VERSION; }
        public static string GetVersionServerTest() { return GetVersion() + " test"; }
        public static string GetDocVersionString() { return BUILD_VERSION + "." + CLIENT_VERSION; }
        // The version files are web pages on the server's host, not on its game socket's port.
        public static string GetRemoteVersionConfigURL() { return "http://" + ServerGeneralLogic.getServerHost() + "/version.txt"; }
        /// <summary>
        /// Both URLs use plain HTTP and end in a fixed file name at the root of the host that
        /// getServerHost returns.
        /// </summary>
        public static string GetOfflineVersionConfigURL() { return "http://" + ServerGeneralLogic.getServerHost() + "/offline_version.txt"; }

        public static string GetServerAndClientVersionInfo(WWW remote, WWW offline)
        {
            string server = (remote != null && string.IsNullOrEmpty(remote.error)) ? remote.text : string.Empty;
            string offlineText = (offline != null && string.IsNullOrEmpty(offline.error)) ? offline.text : string.Empty;
            return "Server:" + server + " Offline:" + offlineText + " Client:" + GetDocVersionString();
        }

        // Time. Timestamps are Unix seconds, in UTC.
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// The elapsed seconds are truncated to a whole int.
        /// </summary>
        public static int GetCurrentUnixTimestamp() { return (int)(DateTime.UtcNow - Epoch).TotalSeconds; }
        // How far the server's clock (its time sync) is ahead of this device's.
        private static int serverTimeOffset;
        /// <summary>
        /// Only the difference is stored. If the server sends 1000 while the device reads 990, the
        /// offset is 10, and GetServerTime keeps adding it to the device clock, so server time
        /// moves forward without further syncs.
        /// </summary>
        public static void SetServerTime(int serverTime) { serverTimeOffset = serverTime - GetCurrentUnixTimestamp(); }
        /// <summary>
        /// Until SetServerTime is first called the offset is 0, and this returns the device's own
        /// time.
        /// </summary>
        public static int GetServerTime() { return GetCurrentUnixTimestamp() + serverTimeOffset; }
        /// <summary>
        /// The result is a UTC DateTime, so local display needs ToLocalTime; a negative stamp gives
        /// a time before the epoch.
        /// </summary>
        public static DateTime TimeStampToDateTime(long timestamp) { return Epoch.AddSeconds(timestamp); }
        /// <summary>
        /// These aliases, and aut(long), an overload of aut(), all forward to TimeStampToDateTime.
        /// </summary>
        public static DateTime TimestampToDateTime(long timestamp) { return TimeStampToDateTime(timestamp); }
        public static DateTime ConvertToDateTime(long timestamp) { return TimeStampToDateTime(timestamp); }
        public static DateTime GetTimeStampDate(long timestamp) { return TimeStampToDateTime(timestamp); }
        public static DateTime aut(long timestamp) { return TimeStampToDateTime(timestamp); }
        /// <summary>
        /// In a custom format the colon stands for the current culture's time separator, so the
        /// output can vary by culture; HH gives 24-hour hours.
        /// </summary>
        public static string DateTimeToString(DateTime dateTime) { return dateTime.ToString("yyyy-MM-dd HH:mm:ss"); }

        /// <summary>Today's local midnight, in Unix milliseconds.</summary>
        public static long GetCurrentDayZeroTimeInMilli()
        {
            // DateTime.Now.Date is local midnight, and ToUniversalTime shifts it by the zone
            // offset before the UTC epoch is subtracted. At UTC+8, local midnight becomes 16:00
            // UTC of the previous day.
            DateTime midnight = DateTime.Now.Date.ToUniversalTime();
            // The result is milliseconds as a long, unlike the int seconds that the other time
            // helpers here return.
            return (long)(midnight - Epoch).TotalMilliseconds;
        }
    }
}

// Files name this namespace in a using directive; the settings themselves are in QuavaVan.
namespace QuavaVan.Config
{
}
