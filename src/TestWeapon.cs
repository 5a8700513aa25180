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
