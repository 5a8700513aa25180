namespace QuavaVan
{
    using System.Collections.Generic;
    using System.IO;
    using UnityEngine;

    /// <summary>
    /// Collects per-NPC test values for one level and appends them as a tab-separated row to text
    /// files under Assets/Resources.
    /// </summary>
    public class TestWeapon
    {
        private const string resultPath = "Assets/Resources/Data/Levels/TestWeapon/testweapon.txt";
        private const string resultPathNor = "Assets/Resources/Data/Levels/TestWeapon/testweaponNormal.txt";
        private const int fixedNpcCount = 2;
        private const int maxNpcCount = 16;
        private List<int> tAliveNpcLossHpPer;
        private List<int> tFireDot;
        private List<int> tIceDot;

        private int tLevel;
        private int tOriGinalNpcCount;

        public TestWeapon(int level, int ori) {
            tLevel = level;
            tOriGinalNpcCount = ori;
            tAliveNpcLossHpPer = new List<int>();
            tFireDot = new List<int>();
            tIceDot = new List<int>();
        }

        public void RecordNpc(int aliveNpcLHP, int iceDot, int fireDot) {
            tAliveNpcLossHpPer.Add(aliveNpcLHP);
            tIceDot.Add(iceDot);
            tFireDot.Add(fireDot);
        }

        /// <summary>
        /// The first fixedNpcCount (2) columns hold fire DoT values, and later columns hold HP
        /// loss. At least two NPCs must have been recorded, or the list index throws.
        /// </summary>
        public void WriteTestRecord() {
            var text = string.Empty;
            for (var i = 0; i < fixedNpcCount; i++) {
                SuperDebug.Log(10, "AliveNPCLOSSHP: " + tAliveNpcLossHpPer[i]);
                text = text + "\t" + tFireDot[i];
            }
            var j = fixedNpcCount;
            while (j < tAliveNpcLossHpPer.Count) {
                text = text + "\t" + tAliveNpcLossHpPer[j];
                j++;
            }
            // The row already ends with "\n" and WriteLine adds another, so rows are separated by
            // a blank line.
            AddOneLog("Assets/Resources/Data/Levels/TestWeapon/testweapon.txt", tLevel + "\t" + tOriGinalNpcCount + text + "\n");
        }

        public void WriteNormalRecord() {
            var text = string.Empty;
            for (var i = 0; i < tAliveNpcLossHpPer.Count; i++) {
                text = text + "\t" + tAliveNpcLossHpPer[i];
            }
            AddOneLog("Assets/Resources/Data/Levels/TestWeapon/testweaponNormal.txt", tLevel + "\t" + tOriGinalNpcCount + text + "\n");
        }

        // The weapon test harness builds the record with the weapon and costume under test as its
        // first two values, loads the weapon's clips before a round and unloads them after it.

        /// <summary>
        /// Placeholder value: no table or caller gives the number of rounds a weapon test loads.
        /// </summary>
        private const int customAmmo = 30;

        /// <summary>
        /// Empties the tested weapon's clip and puts the test's own number of rounds in it, capped
        /// at the clip's size.
        /// </summary>
        public void SetCustomAmmo() {
            foreach (var state in GetTestedStates(true)) {
                state.__n7d2862621c8bd4880d60e30b();
                state.__n01da380a2b8585b596309066(customAmmo);
            }
        }

        public void GiveAmmoToEveryClip() {
            foreach (var state in GetTestedStates(false)) {
                state.__n730cf5cef8fe9097fe1f450c(1f);
            }
        }

        /// <summary>
        /// Empties the tested weapon's clip and records the hp the round took from the NPCs,
        /// bosses and static objects as one value (no DoT is measured), then writes the record.
        /// </summary>
        public void Unload(float aliveNpcLostHp, float aliveBossLostHp, float staticObjectLostHp) {
            foreach (var state in GetTestedStates(true)) {
                state.__n7d2862621c8bd4880d60e30b();
            }
            RecordNpc((int)(aliveNpcLostHp + aliveBossLostHp + staticObjectLostHp), 0, 0);
            WriteNormalRecord();
        }

        /// <summary>
        /// The local player's weapon states: only the tested weapon's (the first value) or all.
        /// </summary>
        private List<BasePlayerState> GetTestedStates(bool onlyTested) {
            var states = new List<BasePlayerState>();
            BasicPlayer player = MonoBasicLevel.levelManager.arnl().arri();
            BasePlayerState[] all = (player == null) ? null : player.GetPlayerStates();
            if (all == null) {
                return states;
            }
            foreach (var state in all) {
                if (state != null && (!onlyTested || state.GetWeaponId() == tLevel)) {
                    states.Add(state);
                }
            }
            return states;
        }

        /// <summary>
        /// Creates the file on first use and appends afterwards. The directory must already exist.
        /// </summary>
        private void AddOneLog(string path, string drawStr) {
            StreamWriter writer;
            var pFile = new FileInfo(path);
            if (!pFile.Exists) {
                writer = pFile.CreateText();
            }
            else {
                writer = pFile.AppendText();
            }
            writer.WriteLine(drawStr);
            writer.Close();
            writer.Dispose();
        }
    }
}
