using System;

namespace QuavaVan
{
    /// <summary>
    /// One game server of the server list: id, name, type, and whether it is open to players
    /// now and whether only admins may enter.
    /// </summary>
    public class ServerItem
    {
        private int _serverId;
        private string _serverName;
        private int _serverType;
        private bool _isInScreen;
        private bool _isInAdmin;

        public ServerItem(int serverId, string serverName, int serverType, bool isInScreen, bool isInAdmin)
        {
            this._serverId = serverId;
            this._serverName = serverName;
            this._serverType = serverType;
            this._isInScreen = isInScreen;
            this._isInAdmin = isInAdmin;
        }

        public int GetServerId()
        {
            return this._serverId;
        }

        public string GetServerName()
        {
            return this._serverName;
        }

        public int GetServerType()
        {
            return this._serverType;
        }

        public bool isInScreen()
        {
            return this._isInScreen;
        }

        public bool isInAdmin()
        {
            return this._isInAdmin;
        }
    }
}
