/*
 * Draws an IMGUI debug panel where a tester ticks NPC types and elite traits, sets a spawn count,
 * a digits-only unique ID and a level, then presses confirm to raise toCreate. The public fields
 * are the hand-off to other code: npcFlags, eliteFlags, npcSum, uniqueID and npcLevel are read
 * once toCreate is set. Awake must size the flag arrays before OnGUI draws, because the window
 * indexes them in step with the _npcNames and _eliteNames tables.
 */
using UnityEngine;

namespace QuavaVan
{
    public class TestLevelDebugger : MonoBehaviour
    {
        /// <summary>
        /// Raised only by the confirm button and never lowered here; the level code lowers it after
        /// each pass.
        /// </summary>
        public bool toCreate;
        /// <summary>
        /// Zero-based page of the NPC list shown in the window; it cycles from 0 up to the page
        /// count minus one.
        /// </summary>
        int packNum;
        public bool[] npcFlags;
        /// <summary>
        /// Number of copies spawned for each ticked NPC; the NPC button resets it to 1 and each
        /// click on its button adds one.
        /// </summary>
        public int npcSum = 1;
        /// <summary>
        /// Holds digits only while UNIQUE is ticked and "0" otherwise, so a non-empty value is
        /// always a digit string.
        /// </summary>
        public string uniqueID = "0";
        public bool[] eliteFlags;
        public int npcLevel = 1;
        private static readonly Rect _npcToggleRect = new Rect(500, 160, 60, 30);
        /// <summary>
        /// Static and reassigned from GUI.Window, so every instance of this component shares one
        /// window position.
        /// </summary>
        private static Rect _npcWindowRect = new Rect(150, 30, 650, 450);
        /// <summary>
        /// With 55 NPC names this gives ceil(55 / 50) = 2 pages: page 0 shows indices 0 to 49 and
        /// page 1 shows 50 to 54.
        /// </summary>
        private const int npcPagingNum = 50;
        private bool openNPC = false;
        private static readonly Rect _npcBtnRect = new Rect(50, 50, 80, 50);
        private static readonly Rect _npcSumRect = new Rect(550, 50, 80, 40);
        private static readonly Rect _npcLevelRect = new Rect(550, 100, 80, 40);
        private static readonly Rect _uniqueIDRect = new Rect(550, 10, 40, 30);
        private static readonly Rect _confirmRect = new Rect(550, 300, 80, 40);
        public static readonly string[] _npcNames = new string[]
        {
        "01",
        "10",
        "20",
        "30",
        "40",
        "50",
        "60",
        "70",
        "80",
        "90",
        "100",
        "110",
        "120",
        "130",
        "140",
        "150",
        "160",
        "170",
        "180",
        "190",
        "200",
        "210",
        "220",
        "230",
        "240",
        "250",
        "260",
        "270",
        "280",
        "290",
        "300",
        "310",
        "320",
        "330",
        "340",
        "350",
        "360",
        "370_girl",
        "370_f0",
        "370_f1",
        "370_f2",
        "380",
        "390",
        "400",
        "410",
        "420",
        "430_1",
        "430_2",
        "440",
        "450",
        "460_s0",
        "460_s1",
        "460_s2",
        "470",
        "480",
        };

        public static readonly string[] _eliteNames = new string[]
        {
        "UNIQUE",
        "HARD_SKIN",
        "FAST_RUNNER",
        "POWER_UP",
        "GAS",
        "RETREAT",
        "TELEPORT",
        "STRONG",
        "CHAOS",
        "HALT",
        "STAB",
        "BOMB",
        "THROW",
        "MIRROR",
        "COLOR SHIELD",
        "BLACK SHIELD",
        "WHITE COVER",
        "BLACK COVER",
        "LOW HP FURY",
        "TIME FURY",
        "HP LEECH",
        "SUMMON",
        "RESPAWN",
        "LIGHT",
        "FIRE",
        "ICE",
        "POWER",
        "EVADE",
        "WEAK_EVADE",
        "BLEED",
        "KILLSTONE",
        "HP RECOVER DOWN",
        "TIME RECOVER",
        "PULL",
        "PUSH",
        "SHEEP",
        "MELEE DEFENCE",
        "REMOTE DEFENCE",
        "RANGE DEFENCE",
        "DEATH BOMB",
        "DEATH BLESS",
        "DAMAGE THRESHOLD",
        "QUICK ATTACK BONUS",
        "SLOW ATTACK BONUS",
        "ATTACK AND HP SET",
        };

        public void Awake()
        {
            // Both flag arrays take their length from the name tables, so flag i always lines up
            // with name i.
            npcFlags = new bool[_npcNames.Length];
            for (int i = 0; i < npcFlags.Length; i++)
            {
                npcFlags[i] = false;
            }
            eliteFlags = new bool[_eliteNames.Length];
            for (int i = 0; i < eliteFlags.Length; i++)
            {
                eliteFlags[i] = false;
            }
        }

        void OnGUI()
        {
            if (GUI.Button(_npcBtnRect, "NPC"))
            {
                // Each press flips the window open or closed and resets npcSum to 1, even when the
                // press closes it.
                openNPC = !openNPC;
                npcSum = 1;
            }
            if (openNPC)
            {
                _npcWindowRect = GUI.Window(0, _npcWindowRect, _NPCWindow, string.Empty);
            }
        }

        private void _NPCWindow(int windowID)
        {
            var num = Mathf.CeilToInt((float)npcFlags.Length / (float)npcPagingNum);

            // The bound shows the rest of the list on the last page, e.g. min(55 - 50, 50) = 5
            // toggles on page 1.
            for (int i = 0; i < Mathf.Min(npcFlags.Length - packNum * npcPagingNum, npcPagingNum); i++)
            {
                // Lays the toggles out in columns of 17: i = 20 gives column 1, row 3, so x = 60
                // and y = 85.
                Rect flag = new Rect(i / 17 * 50 + 10, i % 17 * 25 + 10, 50, 20);
                // Converts the on-page slot to an index into the full table, e.g. slot 2 on page 1
                // is index 52.
                int realIndex = packNum * npcPagingNum + i;
                npcFlags[realIndex] = GUI.Toggle(flag, npcFlags[realIndex], _npcNames[realIndex]);
            }

            for (int i = 0; i < eliteFlags.Length; i++)
            {
                // Elite toggles use the same 17-row grid in 100-wide columns from x = 220, so 45
                // entries fill three columns.
                Rect flag = new Rect(i / 17 * 100 + 220, i % 17 * 25 + 10, 100, 20);
                eliteFlags[i] = GUI.Toggle(flag, eliteFlags[i], _eliteNames[i]);
            }

            if (GUI.Button(_npcSumRect, npcSum.ToString()))
            {
                npcSum++;
            }
            // Index 0 is UNIQUE; the ID field appears only while it is ticked.
            if (eliteFlags[0])
            {
                uniqueID = GUI.TextField(_uniqueIDRect, uniqueID);
                string s = string.Empty;
                // Drops every non-digit from the typed text, so "a1b2" becomes "12" on the same
                // frame.
                for (int i = 0; i < uniqueID.Length; i++)
                {
                    if (uniqueID[i] >= '0' && uniqueID[i] <= '9')
                    {
                        s += uniqueID[i];
                    }
                }
                uniqueID = s;
            }
            else
            {
                // Unticking UNIQUE throws away any typed ID.
                uniqueID = "0";
            }

            if (GUI.Button(_npcToggleRect, "npc " + (packNum + 1) + "/" + num))
            {
                packNum++;
                if (packNum >= num)
                {
                    packNum = 0;
                }
            }
            if (GUI.Button(_confirmRect, "confirm"))
            {
                toCreate = true;
                openNPC = false;
            }
            int tempNum = 0;
            // A failed parse, such as an emptied field, leaves npcLevel unchanged, so the field
            // shows the old value again on the next frame.
            if (int.TryParse(GUI.TextField(_npcLevelRect, string.Empty + npcLevel), out tempNum))
            {
                npcLevel = tempNum;
            }
        }
    }
}
