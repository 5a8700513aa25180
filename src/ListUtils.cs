/*
 * Converts a list of integers to a comma-separated string and parses such a string back into a
 * list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class ListUtils
    {
        public static string ConvertToSaveFormat(List<int> list)
        {
            string listToSave = string.Empty;
            if (list != null)
            {
                int counts = list.Count;
                if (counts == 0)
                {
                    return listToSave;
                }
                for (int i = 0; i < list.Count; i++)
                {
                    listToSave += list[i] + ",";
                }
                // Drops the trailing comma left by the loop, so [3, -1, 7] becomes "3,-1,7".
                listToSave = listToSave.Substring(0, listToSave.Length - 1);
            }
            
            return listToSave;
        }

        public static List<int> ConvertToListWithFormat(string source)
        {
            // Null or empty text gives null rather than an empty list, so an empty list saved as
            // "" comes back as null.
            if (source == null || source.Length == 0)
            {
                return null;
            }

            List<int> result = new List<int>();
            
            string[] listEle = source.Split(",".ToCharArray());
            for (int i = 0; i < listEle.Length; i++)
            {
                // int.Parse throws FormatException on any element that is not a number, including
                // the empty one in "1,,2".
                result.Add(int.Parse(listEle[i]));
            }

            return result;
        }
    }
}
