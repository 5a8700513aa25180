/*
 * Loads stage descriptions from a tab-separated text asset into a list of StageInfoDataItem
 * objects indexed by row number, and answers chapter queries by scanning that list. Load must run
 * before any query; it skips the header line and stops at the first empty line. Chapter lookups
 * walk every slot, skip nulls and compare GetChapterId, so each call costs a full pass.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class StageInfoGeneralLogicData
    {
        private static SafeList<StageInfoDataItem> stageInfoDataItems;

        public static void Load()
        {
            TextAsset asset = AssetBundleData.Load("Data/StageInfoData") as TextAsset;
            string[] strArray = asset.text.Split(new char[] { '\n' });
            int index = 0;
            for (index = 0; index < strArray.Length; index++)
            {
                if (strArray[index].Length < 1)
                {
                    break;
                }
            }
            int num2 = index - 1;
            stageInfoDataItems = new SafeList<StageInfoDataItem>(num2 + 1);
            for (int i = 1; i <= num2; i++)
            {
                string[] strArray2 = strArray[i].Split(new char[] { '\t' });
                // Twelve columns are used. Columns 5, 10 and 11 stay strings; the rest must parse
                // as integers or int.Parse throws.
                StageInfoDataItem item = new StageInfoDataItem(int.Parse(strArray2[0]), int.Parse(strArray2[1]), int.Parse(strArray2[2]), int.Parse(strArray2[3]), int.Parse(strArray2[4]), strArray2[5], int.Parse(strArray2[6]), int.Parse(strArray2[7]), int.Parse(strArray2[8]), int.Parse(strArray2[9]), strArray2[10], strArray2[11]);
                stageInfoDataItems[i] = item;
            }
        }

        /// <summary>
        /// Sort key is the stage id; subtraction is used directly, so very large
        /// opposite-signed orders could overflow.
        /// </summary>
        private static int StageInfoItemComporator(StageInfoDataItem a, StageInfoDataItem b)
        {
            return (a.GetStageId() - b.GetStageId());
        }

        public static List<StageInfoDataItem> GetStageInfoItemsWithChapter (int chapter){
			
			List<StageInfoDataItem> returnItems = new List<StageInfoDataItem> ();
			
			for (int i = 0; i < stageInfoDataItems.Count; i++) {
				StageInfoDataItem eachItem = stageInfoDataItems [i];
				if (eachItem != null) {
					if (eachItem.GetChapterId () == chapter) {
						returnItems.Add (eachItem);
					}
				}
			}
			
			// The result is ascending by stage id, or an empty list if no item has the chapter.
			// List.Sort is not stable, so items with equal stage ids may come out in any order.
			returnItems.Sort (StageInfoItemComporator);
			return returnItems;
		}

        public static bool isStageInfoDataItemsContainsKey(int chapter)
        {
            for (int i = 0; i < stageInfoDataItems.Count; i++)
            {
                StageInfoDataItem item = stageInfoDataItems[i];
                if (item != null)
                {
                    if (item.GetChapterId() == chapter)
                    {
                        // Returns on the first match, without building the list that
                        // GetStageInfoItemsWithChapter builds.
                        return true;
                    }
                }
            }
            return false;
        }

        public static SafeList<StageInfoDataItem> getStageInfoData()
        {
            // Hands out the stored list itself, so changes made by a caller show up in every later
            // query.
            return stageInfoDataItems;
        }

        // The names callers use for the members above.
    }
}
