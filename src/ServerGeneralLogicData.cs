/*
 * Reads the server list from a JSON asset into parallel static arrays, where position i in every
 * array describes the same server entry. Load must run before any array is read. Each call
 * allocates fresh arrays sized to the current "servers" count and fills them in order, so
 * references taken before a reload still point at the old data. Nothing here reads the status
 * constants; they only give names to integer values.
 */
namespace QuavaVan
{
    using UnityEngine;

    public class ServerGeneralLogicData
    {
        public const string ASSET_NAME = "Data/ServerData";
        public const int SERVER_STATUS_MAINTENACE = 1;
        public const int SERVER_STATUS_NEW = 3;
        public const int SERVER_STATUS_NORMAL = 2;
        public const int SERVER_STATUS_RECCOMMEND = 4;
        /// <summary>
        /// All nineteen arrays share one length and one index: the entry's position in the JSON
        /// "servers" array, starting at 0, unlike the tab-separated tables that skip a header row.
        /// </summary>
        public static int[] serverAppBuildSupported;
        public static int[] serverID;
        public static string[] serverIP;
        public static int[] serverPort;
        public static string[] serverShowName;
        public static int[] serverStatus;
        public static bool[] serverVersionRecommanded;

        public static bool[] serverRegisterOpen;
        public static bool[] serverlnviteCodeOpen;

        public static bool[] serverLoginEnabled;
        public static bool[] serverPartyTrackEnabled;

        public static string[] serverMainWebsite;
        public static string[] serverDownloadLink;
        public static string[] serverDownloadLinkForResource;
        public static string[] serverWebViewIP;
        public static string[] serverCMSIP;
        public static string[] serverAPNSIP;
        public static string[] serverOAIP;
		public static string[] serverResIP;

        public static void Load()
        {
            // Uses the same path as ASSET_NAME. The as-cast gives null if the loaded object is not
            // a TextAsset.
            TextAsset asset = AssetBundleData.Load("Data/ServerData") as TextAsset;
            // Only the "servers" member of the root object is kept, and its Count sets the size of
            // every array below.
            SimpleJSON.JSONNode node = SimpleJSON.JSON.Parse(asset.text)["servers"];
            serverAppBuildSupported = new int[node.Count];
            serverID = new int[node.Count];
            serverIP = new string[node.Count];
            serverPort = new int[node.Count];
            serverShowName = new string[node.Count];
            serverStatus = new int[node.Count];
            serverVersionRecommanded = new bool[node.Count];
            serverRegisterOpen = new bool[node.Count];
            serverlnviteCodeOpen = new bool[node.Count];
            serverLoginEnabled = new bool[node.Count];
            serverPartyTrackEnabled = new bool[node.Count];
            serverMainWebsite = new string[node.Count];
            serverDownloadLink = new string[node.Count];
            serverDownloadLinkForResource = new string[node.Count];
            serverWebViewIP = new string[node.Count];
            serverCMSIP = new string[node.Count];
            serverAPNSIP = new string[node.Count];
            serverOAIP = new string[node.Count];
			serverResIP = new string[node.Count];

            for (int i = 0; i < node.Count; i++)
            {
                serverAppBuildSupported[i] = node[i]["supported_build_version"].AsInt;
                serverID[i] = node[i]["id"].AsInt;
                serverIP[i] = node[i]["server_address"];
                serverPort[i] = node[i]["server_port"].AsInt;
                serverShowName[i] = node[i]["display_name"];
                serverStatus[i] = node[i]["status"].AsInt;
                serverVersionRecommanded[i] = node[i]["recommended"].AsBool;
                serverRegisterOpen[i] = node[i]["register_open"].AsBool;
                serverlnviteCodeOpen[i] = node[i]["invite_code_open"].AsBool;
                // A missing "enable_login" key leaves login enabled, and only an explicit value is
                // read as a bool. Both of these flags default to true this way, while the other
                // flags get whatever AsBool gives for an absent key.
                serverLoginEnabled[i] = !node[i].ContainsKey("enable_login") || node[i]["enable_login"].AsBool;
		        // Same rule written as a conditional: an absent "enable_partytrack" means true.
		        serverPartyTrackEnabled[i] = node[i].ContainsKey ("enable_partytrack") ? node[i] ["enable_partytrack"].AsBool : true;
                serverMainWebsite[i] = node[i]["main_website"];
                serverDownloadLink[i] = node[i]["download_url"];
                serverDownloadLinkForResource[i] = node[i]["download_url_use_resource"];
                serverWebViewIP[i] = node[i]["webview_server_address"];
                serverCMSIP[i] = node[i]["cms_server_address"];
                serverAPNSIP[i] = node[i]["apns_remote_url"];
                serverOAIP[i] = node[i]["oa_server_address"];
                serverResIP[i] = node[i]["res_server_address"];
            }
        }
    }
}
