using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The achievement page of the task and achievement menu bar. It holds the sorted achievements
    /// and shows how many wait to be claimed; the achievement sync refreshes it.
    /// </summary>
    public class MonoAchievementBoxPageManager : MonoBehaviour
    {
        private List<AchievementItem> _achievements = new List<AchievementItem>();

        public void Init()
        {
            Refresh();
        }

        public void Refresh()
        {
            _achievements = AchievementGeneralLogic.GetSortedAchievements();
            CommonMenuUIData.SetupText(transform.Find("CountText"), AchievementGeneralLogic.GetUnclaimedCount() + " / " + _achievements.Count,
                CommonMenuUIData.TEXT_SIZE_1, true);
        }

        public void Destroy()
        {
            Object.Destroy(gameObject);
        }
    }
}
