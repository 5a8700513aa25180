/*
 * Builds the story tables from tab-separated text assets: a dictionary of figure placement
 * settings keyed by figure id, and three arrays of StoryItem indexed by story id. Load reads the
 * figure settings first, then the main, extended and inside story tables through one shared
 * parser. Each story row adds a voice id and a text line to the item for its id, so several rows
 * with the same id form one item's sequence in file order.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class StoryGeneralLogicData
    {
        public const string ASSET_NAME = "Data/StoryData";
        public const string ASSET_NAME_EXT = "Data/StoryExtData";
        public const string ASSET_NAME_INSIDE = "Data/StoryInsideData";
        public const int END_PART_NORMAL = 0;
        public const int END_PART_TYPE_1 = 1;
        public const int END_PART_TO_STORY = 2;
        public const int END_PART_TO_TOWER = 3;
        public const int END_PART_TYPE_4 = 4;
        public const int END_PART_TYPE_5 = 5;
        public const int END_PART_TYPE_6 = 6;
        public const int END_PART_TYPE_7 = 7;
        public const int ID_END_STORY = -1;
        /// <summary>
        /// Indexed by story id, so slots for ids with no rows stay null.
        /// </summary>
        public static StoryItem[] storyData;
        public static StoryItem[] storyDataExt;
        public static StoryItem[] storyDataInside;
		public static Dictionary<int,StoryFigureSettingItem> storyDataFigureSetting;
        public StoryGeneralLogicData()
        {
        }

        public static void Load()
        {
			loadStoryFigureSettingData ();
            storyData = loadStoryData("Data/StoryData");
            storyDataExt = loadStoryData("Data/StoryExtData");
            storyDataInside = loadStoryData("Data/StoryInsideData");
        }

		private static void loadStoryFigureSettingData(){
			
			TextAsset asset = AssetBundleData.Load("Data/StoryFigueSettingData") as TextAsset;
			string[] strArray = asset.text.Split(new char[] { '\n' });
			
			int num;
			for (num = 0; num < strArray.Length; num++)
			{
				if (strArray[num].Length < 1)
				{
					break;
				}
			}
			// Number of data rows between the header line and the first empty line.
			int num2 = num - 1;
			
			storyDataFigureSetting = new Dictionary<int,StoryFigureSettingItem>();
			
			for (num = 1; num <= num2; num++)
			{
				string[] strArray2 = strArray[num].Split(new char[] { '\t' });
				StoryFigureSettingItem tempItem = new StoryFigureSettingItem();
				
				int figueID = int.Parse(strArray2[0]);
				
				tempItem.figureID = figueID;
				tempItem.Description = strArray2[1];
				// Columns 2-5 hold the iPhone values, 6-9 the iPad values and 10-13 the iPhone5
				// values, so the assignments below are not in column order.
				tempItem.FIGURE_START_X_IPHONE = int.Parse(strArray2[2]);
				tempItem.FIGURE_START_Y_IPHONE = int.Parse(strArray2[3]);
				tempItem.TEXT_START_X_IPHONE = int.Parse(strArray2[4]);
				tempItem.TEXT_START_Y_IPHONE = int.Parse(strArray2[5]);
				
				tempItem.FIGURE_START_X_IPHONE5 = int.Parse(strArray2[10]);
				tempItem.FIGURE_START_Y_IPHONE5 = int.Parse(strArray2[11]);
				tempItem.TEXT_START_X_IPHONE5 = int.Parse(strArray2[12]);
				tempItem.TEXT_START_Y_IPHONE5 = int.Parse(strArray2[13]);
				
				tempItem.FIGURE_START_X_IPAD = int.Parse(strArray2[6]);
				tempItem.FIGURE_START_Y_IPAD = int.Parse(strArray2[7]);
				tempItem.TEXT_START_X_IPAD = int.Parse(strArray2[8]);
				tempItem.TEXT_START_Y_IPAD = int.Parse(strArray2[9]);
				
				// A repeated figure id overwrites the earlier row, so the last one wins.
				storyDataFigureSetting[figueID] = tempItem;
			
				SuperDebug.Log(0, "figureID"+figueID+" FIGURE_START_X_IPHONE:"+storyDataFigureSetting[figueID].FIGURE_START_X_IPHONE
				                                 +" TEXT_START_Y_IPHONE5:"+storyDataFigureSetting[figueID].TEXT_START_Y_IPHONE5);
			}
		}
		
        private static StoryItem[] loadStoryData(string assetName)
        {
            TextAsset asset = AssetBundleData.Load(assetName) as TextAsset;
            string[] strArray = asset.text.Split(new char[] { '\n' });
            int index = 0;
            for (index = 0; index < strArray.Length; index++)
            {
                if (strArray[index].Length < 1)
                {
                    break;
                }
            }
            // Unlike the other loaders, this keeps the index of the empty line itself. The loop
            // below therefore runs while i < num2, and strArray[num2 - 1] is the last data row.
            int num2 = index;
            // The array length comes from the first column of the last data row, so the table must
            // be ordered by story id with the largest last. Ids larger than that value fall
            // outside the array and throw.
            int num3 = getStoryMaxChapter(strArray[num2 - 1]);
            StoryItem[] itemArray = new StoryItem[num3 + 1];
            for (int i = 1; i < num2; i++)
            {
                string[] strArray2 = strArray[i].Split(new char[] { '\t' });
                // Rows with fewer than five tab-separated columns are skipped.
                if (strArray2.Length >= 5)
                {
                    int num5 = int.Parse(strArray2[0]);
                    int num6 = int.Parse(strArray2[1]);
                    string str = strArray2[2];
                    int num7 = int.Parse(strArray2[3]);
                    string str2 = strArray2[4];
                    // Only the first row for a story id sets its end part and stage ids; later
                    // rows with the same id ignore columns 3 and 4. For rows
                    // "5\t10\tHi\t2\t101;102" and "5\t11\tBye\t0\t", item 5 gets end part 2, stage
                    // ids [101, 102], voice ids [10, 11] and texts [Hi, Bye].
                    if (itemArray[num5] == null)
                    {
                        itemArray[num5] = new StoryItem();
                        itemArray[num5].setEndPartID(num7);
                        string[] strArray3 = str2.Split(new char[] { ';' });
                        if (strArray3.Length > 0)
                        {
                            for (int j = 0; j < strArray3.Length; j++)
                            {
                                // Blank pieces, such as those after a trailing ';' or from an
                                // empty column, are skipped instead of parsed.
                                if (strArray3[j].Trim().Length < 1)
                                {
                                    continue;
                                }
                                itemArray[num5].addStageID(int.Parse(strArray3[j]));
                            }
                        }
                    }
                    itemArray[num5].addVoiceID(num6);
                    itemArray[num5].addText(str);
                }
            }
            return itemArray;
        }

        private static int getStoryMaxChapter(string str)
        {
            string[] strArray = str.Split(new char[] { '\t' });
            return int.Parse(strArray[0]);
        }
    }

    public class StoryItem
    {
        /// <summary>
        /// picList holds the text lines added by addText and stays in step with voiceIDList,
        /// because each story row adds one entry to both.
        /// </summary>
        private List<string> picList;
        private int storyEndPartID;
        private List<int> storyIDs;
        private List<int> voiceIDList;

        public StoryItem()
        {
            this.voiceIDList = new List<int>();
            this.picList = new List<string>();
            // -1 equals ID_END_STORY and stays until setEndPartID replaces it.
            this.storyEndPartID = -1;
            this.storyIDs = new List<int>();
        }
        public void addStageID(int id)
        {
            this.storyIDs.Add(id);
        }

        public void addText(string txt)
        {
            this.picList.Add(txt);
        }

        public void setEndPartID(int id)
        {
            this.storyEndPartID = id;
        }

        public void addVoiceID(int id)
        {
            this.voiceIDList.Add(id);
        }

        public List<int> getVoiveIDList()
        {
            return this.voiceIDList;
        }

        public List<string> getText()
        {
            return this.picList;
        }

        public int getEndPartID()
        {
            return this.storyEndPartID;
        }

        /// <summary>
        /// Returns the ids added through addStageID; like the other getters, it hands out the live
        /// list.
        /// </summary>
        public List<int> getChapterIDs()
        {
            return this.storyIDs;
        }
    }
}
