/*
 * Gathers into one new list the resource tags of each rule in the shared static rules list whose
 * HoldResource flag is set and whose tag list is not empty; rules must be assigned before the
 * call.
 */
namespace QuavaVan
{
    using System.Collections.Generic;

    public class LevelChooseGeneralLogic
    {
        public static List<LevelChooseRule> rules;
        private static bool initialized;
        private static Dictionary<string, int> nameTable;

        public static List<string> GetResourceTagsShouldHold()
        {
            List<string> list = new List<string>();
            using (List<LevelChooseRule>.Enumerator enumerator = rules.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    LevelChooseRule current = enumerator.Current;
                    // Tags are appended in rule order and repeats are kept, so a tag held by two
                    // rules appears twice.
                    if (current.HoldResource && (current.ResourceTags.Count > 0))
                    {
                        list.AddRange(current.ResourceTags);
                    }
                }
            }
            return list;
        }
    }
}
