/*
 * Groups shared network settings as compile-time constants: a channel number, packet size limits,
 * server hosts and ports, store and service URLs, a float countdown interval, and four distinct
 * integer codes from 1 to 4.
 */
namespace QuavaVan
{
  public class NetworkConstants
  {
    public const short TS_CS_CHANNEL = 1;
    /// <summary>
    /// Equals short.MaxValue. SendPack writes the same 32767 as a literal pack limit, so editing
    /// this constant alone leaves that limit unchanged.
    /// </summary>
    public const short MAX_UINT16 = 32767;
    /// <summary>
    /// This value is 128 below MAX_UINT16.
    /// </summary>
    public const short SEND_PACK_SIZE_MAX = 32639;
    public const string KEEP_ALIVE_SERVER_IP_ADDRESS = "203.0.113.10";
    public const int KEEP_ALIVE_SERVER_PORT = 15004;
    public const string DEFAULT_IP_ADDRESS = "203.0.113.10";
    public const string DEFAULT_IP_ADDRESS_KR = "203.0.113.11:8080";
    public const string DOWNLOAD_ADDRESS = "download.example/gamedownload/game_sg";
    public const string THUMBNAIL_ADDRESS = "download.example/gamedownload/game_sg";
    public const string RESTFUL_UPLOAD_ADDRESS = "https://push.example/game_apns/apns.php?task=register&appname=Game&appversion=";
    public const string SENSITIVE_WORD_CHECK_SERVER = "cms.example";
    public const string APP_RATING_URL = "https://play.google.com/store/apps/details?id=YOUR_APP_ID";
    public const string NEWBIE_RATING_URL = "https://play.google.com/store/apps/details?id=YOUR_APP_ID";
    public const string APP_VERSION_UPGRADE_URL = "https://play.google.com/store/apps/details?id=YOUR_APP_ID";
    public const float COUNT_DOWN_UPDATE_INTERVAL = 5f;
    public const int OFF_LINE_TO_CLOSE_VIEW = 1;
    public const int SYNC_TEAM_RELATED_TO_LOBBY = 2;
    public const int OFF_LINE_TO_RECONNECT = 3;
    public const int ON_NETWORK_STATUS_CHANGED = 4;
  }
}
