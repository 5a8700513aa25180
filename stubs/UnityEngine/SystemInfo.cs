// Stand-in for the engine's SystemInfo: this machine plays the phone; its id is derived from the machine and user names.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceModel { get { return "StandIn"; } }

        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }
    }
}
