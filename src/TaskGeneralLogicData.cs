/*
 * Loads the task table, a tab-separated text asset with a header line, into parallel static lists
 * and arrays indexed by row number from 1, and offers lookups over it. getTaskIndex maps a task id
 * to its row by linear search and returns 0 when the id is absent. GetTaskSpecificString uses that
 * row to fetch a localized string. getUVByIndex does not use the table: it computes texture
 * coordinates for a 96-pixel icon cell in a grid image.
 */
namespace QuavaVan
{
    using System;
    using UnityEngine;

    public class TaskGeneralLogicData
    {
        public const string ASSET_NAME = "Data/TaskData";
        private const int IMAGE_ICON_SIZE = 96;
        public const int RECEIVE_AP_REWARD = 0;
        public const int RECEIVE_CARD_REWARD = 2;
        public const int RECEIVE_GOLD_REWARD = 3;
        public const int RECEIVE_ITEM_REWARD = 1;
        public const int TASK_TYPE_ALL_COUNT = 1003;
        public const int TASK_TYPE_COMPLETED_STORY_ID = 1007;
        public const int TASK_TYPE_DAY_COUNT = 1004;
        public const int TASK_TYPE_FIRST_STORY_CLEAR = 1014;
        public const int TASK_TYPE_OPEN_CASH_COUNT = 1009;
        public const int TASK_TYPE_OPEN_SKILL_COUNT = 1012;
        public const int TASK_TYPE_PLAY_GACHA1_COUNT = 1010;
        public const int TASK_TYPE_PLAY_GACHA2_COUNT = 1011;
        public const int TASK_TYPE_PLAY_GACHA3_COUNT = 1018;
        public const int TASK_TYPE_PLAY_GACHA4_COUNT = 1019;
        public const int TASK_TYPE_PLAY_STAGE2_COUNT = 1013;
        public const int TASK_TYPE_PLAY_STAGE3_COUNT = 1015;
        public const int TASK_TYPE_PLAY_STAGE4_COUNT = 1016;
        public const int TASK_TYPE_PLAY_STAGE5_COUNT = 1017;
        public const int TASK_TYPE_SOUL_ENHANCE = 1024;
        /// <summary>
        /// Every array and list below is sized taskTypeAllCount + 1 and filled at row numbers 1
        /// through taskTypeAllCount; slot 0 is never filled.
        /// </summary>
        public static int[] actionID;
        public static SafeList<int> properRowsCount;
        public static SafeList<int> sequence;
        public static SafeList<int> taskType;
        public static int taskTypeAllCount;
        public static int[] taskTypeCount;
        public static SafeList<int> taskTypeProperty;
        public static int[] taskTypeProperty1;
        public static int[] taskTypeProperty2;
        public static int[] taskTypeCondition1;
        public static SafeList<int> taskTypeCondition2;
        public static SafeList<int> taskTypeValue1;
        public static SafeList<int> taskTypeValue2;
        public static SafeList<int> taskTypeValue3;
        public static SafeList<int> rewardType;
        public static SafeList<int> rewardParm1;
        public static SafeList<int> rewardParm2;
        public static SafeList<string> rewardDescription;
        public static SafeList<int> pictureID;


        public static void Load()
        {
            TextAsset asset = AssetBundleData.Load("Data/TaskData") as TextAsset;
            string[] strArray = asset.text.Split(new char[] { '\n' });
            int num = 0;
            for (num = 0; num < strArray.Length; num++)
            {
                if (strArray[num].Length < 1)
                {
                    break;
                }
            }
            // Number of data rows: the lines after the header up to the first empty line.
            taskTypeAllCount = num - 1;
            taskType = new SafeList<int>(taskTypeAllCount + 1);
            taskTypeCount = new int[taskTypeAllCount + 1];
            actionID = new int[taskTypeAllCount + 1];
            taskTypeProperty1 = new int[taskTypeAllCount + 1];
            taskTypeValue1 = new SafeList<int>(taskTypeAllCount + 1);
            taskTypeProperty2 = new int[taskTypeAllCount + 1];
            taskTypeValue2 = new SafeList<int>(taskTypeAllCount + 1);
            sequence = new SafeList<int>(taskTypeAllCount + 1);
            taskTypeValue3 = new SafeList<int>(taskTypeAllCount + 1);
            rewardType = new SafeList<int>(taskTypeAllCount + 1);
            rewardParm1 = new SafeList<int>(taskTypeAllCount + 1);
            rewardParm2 = new SafeList<int>(taskTypeAllCount + 1);
            pictureID = new SafeList<int>(taskTypeAllCount + 1);
            rewardDescription = new SafeList<string>(taskTypeAllCount + 1);
            taskTypeCondition1 = new int[taskTypeAllCount + 1];
            taskTypeCondition2 = new SafeList<int>(taskTypeAllCount + 1);
            taskTypeProperty = new SafeList<int>(taskTypeAllCount + 1);
            properRowsCount = new SafeList<int>(taskTypeAllCount + 1);
            for (int i = 1; i <= taskTypeAllCount; i++)
            {
                // Columns 3, 9, 16-20 and 24-29 are not read, so each row needs at least 31
                // columns. Every column read except 23 must parse as an integer.
                string[] strArray2 = strArray[i].Split(new char[] { '\t' });
                taskType[i] = int.Parse(strArray2[0]);
                taskTypeCount[i] = int.Parse(strArray2[1]);
                taskTypeValue1[i] = int.Parse(strArray2[2]);
                taskTypeCondition1[i] = int.Parse(strArray2[4]);
                taskTypeCondition2[i] = int.Parse(strArray2[5]);
                taskTypeProperty[i] = int.Parse(strArray2[6]);
                taskTypeValue3[i] = int.Parse(strArray2[7]);
                taskTypeValue2[i] = int.Parse(strArray2[8]);
                rewardType[i] = int.Parse(strArray2[10]);
                rewardParm1[i] = int.Parse(strArray2[11]);
                rewardParm2[i] = int.Parse(strArray2[12]);
                actionID[i] = int.Parse(strArray2[13]);
                taskTypeProperty1[i] = int.Parse(strArray2[14]);
                taskTypeProperty2[i] = int.Parse(strArray2[15]);
                sequence[i] = int.Parse(strArray2[21]);
                pictureID[i] = int.Parse(strArray2[22]);
                // Trimmed, so a trailing carriage return or trailing spaces are not kept.
                rewardDescription[i] = strArray2[23].Trim();
                properRowsCount[i] = int.Parse(strArray2[30]);
            }
        }

        public static int getTaskIndex(int taskID)
        {
            // Returns the first row whose id matches. Row numbers start at 1, so 0 can mean not
            // found.
            for (int i = 1; i <= taskTypeAllCount; i++)
            {
                if (taskType[i] == taskID)
                {
                    return i;
                }
            }
            return 0;
        }

        public static string GetTaskSpecificString (int taskID){
			
			int index = TaskGeneralLogicData.getTaskIndex(taskID);
			
			// Column 14 of the row serves as a string id for LocalizationGeneralLogicData; an
			// unknown task gives an empty string.
			string resultString = (index<=0)? string.Empty: (LocalizationGeneralLogicData.GetStringByID (TaskGeneralLogicData.taskTypeProperty1 [index])); 
			
			return resultString;
		}
		
        public static Vector2[] getUVByIndex(int taskIconIndex, int imagewidth, int imageHeight)
        {
            Vector2[] vectorArray = new Vector2[4];
            if (taskIconIndex <= 0)
            {
                // An index of 0 or below is treated as the first icon.
                taskIconIndex = 1;
            }
            // 0x60 is 96, the IMAGE_ICON_SIZE cell width, so this is the number of whole icon
            // cells per image row. Icon indices are 1-based and fill rows left to right, then top
            // to bottom.
            int num = imagewidth / 0x60;
            int num2 = (taskIconIndex - 1) % num;
            int num3 = (taskIconIndex - 1) / num;
            // Cell size as a fraction of the texture in each direction.
            float num4 = 96f / ((float)imagewidth);
            float num5 = 96f / ((float)imageHeight);
            // V is measured from the bottom, so row r spans 1-(r+1)*step to 1-r*step. The four
            // corners are bottom-left, top-right, bottom-right and top-left. For a 512x512 image
            // and index 7 there are 5 cells per row, giving column 1, row 1 and step 0.1875, so
            // the corners are (0.1875, 0.625), (0.375, 0.8125), (0.375, 0.625) and (0.1875,
            // 0.8125).
            vectorArray[0] = new Vector2(num2 * num4, 1f - ((num3 + 1) * num5));
            vectorArray[1] = new Vector2((num2 + 1) * num4, 1f - (num3 * num5));
            vectorArray[2] = new Vector2((num2 + 1) * num4, 1f - ((num3 + 1) * num5));
            vectorArray[3] = new Vector2(num2 * num4, 1f - (num3 * num5));
            return vectorArray;
        }

        public static Vector2[] GetIconUV(int taskIconIndex, int imagewidth, int imageHeight) { return getUVByIndex(taskIconIndex, imagewidth, imageHeight); }
    }
}
