/*
 * Wraps Unity's PlayerPrefs behind one lazily created instance. Each call goes straight to
 * PlayerPrefs with no cache of its own, so a value set here is read back at once by any other
 * PlayerPrefs user. The four acqd members, arep, arer, areo and arem do the work, and the many
 * names at the end only forward to them.
 */
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The player's saved game data: named ints and strings kept in PlayerPrefs under their own
    /// names, so PlayerPrefsX sees the same keys. Save writes them out.
    /// </summary>
    public class LanraRaGameDataV2
    {
        private static LanraRaGameDataV2 instance;

        /// <summary>
        /// Makes the instance on the first call and hands back that same object on every later one;
        /// Instance and GetInstance come here too.
        /// </summary>
        public static LanraRaGameDataV2 acqd()
        {
            if (instance == null)
            {
                instance = new LanraRaGameDataV2();
            }
            return instance;
        }

        /// <summary>
        /// The acqd overloads differ only by their parameters: a key alone tests it, a key and an
        /// int stores an int, and a key and a string stores a string.
        /// </summary>
        public bool acqd(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        public void acqd(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public void acqd(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        /// <summary>
        /// A missing key reads as PlayerPrefs' default, 0, rather than failing, so callers that
        /// must tell 0 from absent check HasKey first.
        /// </summary>
        public int arep(string key)
        {
            return PlayerPrefs.GetInt(key);
        }

        public string arer(string key)
        {
            return PlayerPrefs.GetString(key);
        }

        public void areo(string key)
        {
            PlayerPrefs.DeleteKey(key);
        }

        public void arem()
        {
            PlayerPrefs.Save();
        }

        // The names callers use for the members above.
        public static LanraRaGameDataV2 GetInstance() { return acqd(); }
        public static LanraRaGameDataV2 Instance { get { return acqd(); } }
        public bool HasKey(string key) { return acqd(key); }
        public bool hasKey(string key) { return acqd(key); }
        public bool HasKeyHD(string key) { return acqd(key); }
        public bool HasData(string key) { return acqd(key); }
        public bool CheckPlayerPrefsHasKey(string key) { return acqd(key); }
        public bool IsHasPlayerGameDataV2(string key) { return acqd(key); }
        public void SetInt(string key, int value) { acqd(key, value); }
        public void setInt(string key, int value) { acqd(key, value); }
        public void SetIntHD(string key, int value) { acqd(key, value); }
        public void PutData(string key, int value) { acqd(key, value); }
        public void SetPlayerPrefsIntValue(string key, int value) { acqd(key, value); }
        public void SetPlayerGameDataV2(string key, int value) { acqd(key, value); }
        public void SetString(string key, string value) { acqd(key, value); }
        public void setString(string key, string value) { acqd(key, value); }
        public int GetInt(string key) { return arep(key); }
        public int getInt(string key) { return arep(key); }
        public int GetIntHD(string key) { return arep(key); }
        public int GetPlayerGameDataV2(string key) { return arep(key); }
        public string GetString(string key) { return arer(key); }
        public string getString(string key) { return arer(key); }
        public void DeleteKey(string key) { areo(key); }
        public void DeleteData(string key) { areo(key); }
        public void ClearPlayerGameDataV2(string key) { areo(key); }
        public void Save() { arem(); }
        public void saveAllData() { arem(); }
        /// <summary>
        /// Only saves locally through arem; nothing is sent anywhere.
        /// </summary>
        public void SendPlayerGameDataToServer() { arem(); }
    }
}
