/*
 * Loads the tutorial step table for the current device into parallel static arrays indexed by step
 * number from 1, and exposes the same arrays again under the names other code uses. The asset is
 * chosen by device type; the header line is skipped and reading stops at the first empty line.
 * Each row carries flag columns that decide whether the columns after them are read, so a step's
 * unused fields keep their default values.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace QuavaVan
{
    public class TutorialGeneralLogicData
    {
        public const string ASSET_NAME_IPAD = "Data/TutorialData_ipad";
        public const string ASSET_NAME_IPHONE = "Data/TutorialData_iphone";
        public const string ASSET_NAME_IPHONE5 = "Data/TutorialData_iphone5";
        /// <summary>
        /// Number of steps, and also the last valid index, since the arrays have count + 1 slots
        /// and slot 0 is never filled.
        /// </summary>
        public static int count;
        public static int[] id;
        public static string[] name;
        public static bool[] showTalkShadow;
        public static string[] showTalkText;
        public static Vector3[] showTalkPos;
		public static bool[] haveFoucsZone;
        public static float[] fingerX;
        public static float[] fingerY;
		public static float[] fingerWidth;
		public static float[] fingerHeight;
		public static bool[] haveFoucsZoneFigure;
        public static Vector3[] zoneFigure;
        public static float[] zoneFigureX;
        public static float[] zoneFigureY;
        public static bool[] haveZoneText;
        public static string[] zoneText;
		
		public static int[] nextChapId;

        private static string getTutorialResourceName()
        {
            // Device type 2 selects the iPad table, 1 the iPhone table, and any other value the
            // iPhone5 table.
            if (GlobalVars.getDeviceType() == 2)
            {
                return "Data/TutorialData_ipad";
            }
            if (GlobalVars.getDeviceType() == 1)
            {
                return "Data/TutorialData_iphone";
            }
            return "Data/TutorialData_iphone5";
        }

        public static void Load()
        {
            TextAsset asset = AssetBundleData.Load(getTutorialResourceName()) as TextAsset;
            string[] strArray = asset.text.Split(new char[] { '\n' });
            int index = 0;
            for (index = 0; index < strArray.Length; index++)
            {
                if (strArray[index].Length < 1)
                {
                    break;
                }
            }
            // For a header and three steps followed by an empty line, index stops at 4 and count
            // is 3.
            int num2 = index - 1;
            count = num2;
            id = new int[count + 1];
            name = new string[count + 1];
            showTalkShadow = new bool[count + 1];
            showTalkText = new string[count + 1];
            showTalkPos = new Vector3[count + 1];

			haveFoucsZone = new bool[count + 1];
            fingerX = new float[count + 1];
            fingerY = new float[count + 1];

			fingerWidth = new float[count + 1];
			fingerHeight = new float[count + 1];
			
			haveFoucsZoneFigure = new bool[count + 1];
            zoneFigure = new Vector3[count + 1];
            zoneFigureX = new float[count + 1];
            zoneFigureY = new float[count + 1];
   
            haveZoneText = new bool[count + 1];
            zoneText = new string[count + 1];
			nextChapId = new int[count + 1];
			
            for (index = 1; index <= count; index++)
            {
                string[] strArray2 = strArray[index].Split(new char[] { '\t' });
				// Rows with fewer than 18 columns are skipped whole, leaving zeros, false, null
				// and zero vectors at that index.
				if(strArray2.Length>=18){
					
	                id[index] = int.Parse(strArray2[0]);
	
	                name[index] = strArray2[1];
					
	                // A flag column counts as set only when it parses to exactly 1; any other
	                // integer gives false.
	                showTalkShadow[index] = int.Parse(strArray2[2]) == 1;
	                if (showTalkShadow[index])
	                {
	                    Vector3 vector = new Vector3((float) int.Parse(strArray2[3]), (float) int.Parse(strArray2[4]), 0f);
	                    showTalkPos[index] = vector;
	                    showTalkText[index] = strArray2[5];
	                }
	                haveFoucsZone[index] = int.Parse(strArray2[6]) == 1;
	                if (haveFoucsZone[index])
	                {
	                    // Floats are parsed with the invariant culture, so a '.' decimal point
	                    // reads the same under every device locale.
	                    fingerX[index] = float.Parse(strArray2[7], CultureInfo.InvariantCulture);
	                    fingerY[index] = float.Parse(strArray2[8], CultureInfo.InvariantCulture);
	
						fingerWidth[index] = float.Parse(strArray2[9], CultureInfo.InvariantCulture);
	                   	fingerHeight[index] = float.Parse(strArray2[10], CultureInfo.InvariantCulture);
						
	                }
	
	                haveFoucsZoneFigure[index] = int.Parse(strArray2[11]) == 1;
	                if (haveFoucsZoneFigure[index])
	                {
	                    // The figure position comes from two integer columns, while columns 14 and
	                    // 15 are floats stored separately.
	                    zoneFigure[index] = new Vector3(int.Parse(strArray2[12]), (float) int.Parse(strArray2[13]), 0f);
	                   	zoneFigureX[index] = float.Parse(strArray2[14], CultureInfo.InvariantCulture);
	                    zoneFigureY[index] = float.Parse(strArray2[15], CultureInfo.InvariantCulture);
	                }
	
	                haveZoneText[index] = int.Parse(strArray2[16]) == 1;
	                if (haveZoneText[index])
	                {
	                    zoneText[index] = strArray2[17];
	                }
					
					// Column 18 is optional; rows without it keep nextChapId at 0.
					if(strArray2.Length>=19){
						nextChapId[index] = int.Parse(strArray2[18]);
					}
				}
				
            }
        }

        // The names callers use for the members above.
        /// <summary>The progress value that marks the tutorial as finished: its last step.</summary>
        public static int INT_TUTOR_FINISH { get { return count; } }
        /// <summary>
        /// Reloads the table and replaces every array. The alias properties read the fields on each
        /// access, so they follow the new arrays.
        /// </summary>
        public static void InitStatics() { Load(); }
        // The names TutorialManager uses: a step's tag, its talk text, its focus (touch) zone and
        // its zone figure (the arrow) are the columns above.
        public static int TUTORIAL_END { get { return count; } }
        /// <summary>
        /// Several aliases return the same array, so a write through one name shows through the
        /// others. TUTORIAL_SHOWN_TAG and tutorialShownButtonTags both give the step names.
        /// </summary>
        public static string[] TUTORIAL_SHOWN_TAG { get { return name; } }
        public static string[] tutorialShownButtonTags { get { return name; } }
        public static bool[] SHOW_TUTORIAL_TEXT { get { return showTalkShadow; } }
        public static string[] TUTORIAL_TEXT { get { return showTalkText; } }
        public static Vector3[] TUTORIAL_TEXT_POSITION { get { return showTalkPos; } }
        public static bool[] HAVE_TUTORIAL_TOUCH_AREA_LIMIT { get { return haveFoucsZone; } }
        public static float[] XTutorialShownButtonPositionInPixel { get { return fingerX; } }
        public static float[] YTutorialShownButtonPositionInPixel { get { return fingerY; } }
        public static float[] ucTutorialShownButtonWidthInPixel { get { return fingerWidth; } }
        public static float[] ucTutorialShownButtonHeightInPixel { get { return fingerHeight; } }
        public static bool[] SHOW_TUTORIAL_ARROW { get { return haveFoucsZoneFigure; } }
        /// <summary>
        /// Same array as SHOW_TUTORIAL_ARROW: a step's zone figure flag.
        /// </summary>
        public static bool[] tutorialNeedWorldMapMove { get { return haveFoucsZoneFigure; } }
        public static Vector3[] TUTORIAL_ARROW_POSITION { get { return zoneFigure; } }
        /// <summary>
        /// The zone figure's two float columns, 14 and 15, serve as the arrow angle and the text
        /// scale.
        /// </summary>
        public static float[] TUTORIAL_ARROW_ANGLE { get { return zoneFigureX; } }
        public static float[] TUTORIAL_TEXT_SCALE { get { return zoneFigureY; } }
        public static int[] tutorialCleanupStep { get { return nextChapId; } }
    }
}
