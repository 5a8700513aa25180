using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The game server the client talks to. Its address comes from GlobalVars.SERVER_HOST
    /// ("host" or "host:port"), which is the named server unless set otherwise; the server list
    /// (ServerGeneralLogicData) names the servers and gives the port of the chosen one.
    /// </summary>
    public class ServerGeneralLogic
    {
        public const int DEFAULT_PORT = NetworkConstants.KEEP_ALIVE_SERVER_PORT;
        public static int curServerId = PlayerPrefs.GetInt("ServerID", 0);
        private static List<ServerItem> serverList = new List<ServerItem>();

        public static string curServerCode
        {
            get { return curServerId.ToString(); }
        }

        public static string defaultDomainAddress
        {
            get { return getServerHost(); }
        }

        /// <summary>The server's host name or address.</summary>
        public static string getServerHost()
        {
            string host = GlobalVars.SERVER_HOST;
            int colon = host.LastIndexOf(':');
            return colon < 0 ? host : host.Substring(0, colon);
        }

        /// <summary>The port named in SERVER_HOST, else that of the chosen server, else the default.</summary>
        public static int aqrw()
        {
            string host = GlobalVars.SERVER_HOST;
            int colon = host.LastIndexOf(':');
            int port;
            if (colon >= 0 && int.TryParse(host.Substring(colon + 1), out port))
            {
                return port;
            }
            int index = CurrentServerIndex();
            if (index >= 0 && ServerGeneralLogicData.serverPort[index] > 0)
            {
                return ServerGeneralLogicData.serverPort[index];
            }
            return DEFAULT_PORT;
        }

        private static int CurrentServerIndex()
        {
            if (ServerGeneralLogicData.serverID == null)
            {
                return -1;
            }
            return System.Array.IndexOf(ServerGeneralLogicData.serverID, curServerId);
        }

        public static void SetCurrentServer(int serverId)
        {
            curServerId = serverId;
            PlayerPrefs.SetInt("ServerID", serverId);
            PlayerPrefs.Save();
        }

        public static int getCurrentServerID()
        {
            return curServerId;
        }

        public static string getServerId()
        {
            return curServerId.ToString();
        }

        /// <summary>True once a server has been chosen that the list knows.</summary>
        public static bool isCurrentServer()
        {
            return CurrentServerIndex() >= 0;
        }

        public static string GetCurrentServerName()
        {
            int index = CurrentServerIndex();
            return index >= 0 ? ServerGeneralLogicData.serverShowName[index] : getServerHost();
        }

        public static bool ServerListLoaded()
        {
            return ServerGeneralLogicData.serverID != null;
        }

        public static bool IsServerListRequestReceived()
        {
            return ServerListLoaded();
        }

        /// <summary>The servers of the server list (ServerGeneralLogicData), loaded on first use.</summary>
        public static List<ServerItem> GetServerList()
        {
            if (serverList.Count == 0)
            {
                if (ServerGeneralLogicData.serverID == null)
                {
                    ServerGeneralLogicData.Load();
                }
                for (int i = 0; i < ServerGeneralLogicData.serverID.Length; i++)
                {
                    serverList.Add(new ServerItem(ServerGeneralLogicData.serverID[i], ServerGeneralLogicData.serverShowName[i], ServerGeneralLogicData.serverStatus[i], ServerGeneralLogicData.serverRegisterOpen[i], ServerGeneralLogicData.serverStatus[i] == ServerGeneralLogicData.SERVER_STATUS_MAINTENACE));
                }
            }
            return serverList;
        }

        public static string GetAPIHost()
        {
            int index = CurrentServerIndex();
            return index >= 0 && !string.IsNullOrEmpty(ServerGeneralLogicData.serverWebViewIP[index]) ? ServerGeneralLogicData.serverWebViewIP[index] : getServerHost();
        }

        public static string GetGameAppServerURL()
        {
            return "http://" + getServerHost() + ":" + aqrw();
        }

        public static string GetAppID()
        {
            return GlobalVars.BUNDLE_ID;
        }

        /// <summary>The parameters that a web view page's query ends with (after its own): server, player and client version.</summary>
        public static string GetWebViewRequestParam()
        {
            return "sid=" + curServerId + "&uid=" + LanraRaGameDataV2.acqd().arep("UserID") + "&ver=" + GlobalVars.GetDocVersionString();
        }
    }
}
