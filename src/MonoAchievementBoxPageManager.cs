/*
 * Refresh rebuilds every row from AchievementGeneralLogic's sorted list, first clearing the old
 * rows and their buttons; Init only calls it. Update passes taps to the award buttons alone, and
 * not at all while a connection, error or exception dialog is up or an achievement request is
 * running. Destroy clears the rows before the page object goes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The achievement page of the task and achievement menu bar. It holds the sorted achievements
    /// and shows how many wait to be claimed; the achievement sync refreshes it. Each achievement is
    /// a row, top down, with its title and progress; a row whose award waits (status 1) has a button
    /// that takes it (the award request, 302), and the sync that follows marks it taken.
    /// </summary>
    public class MonoAchievementBoxPageManager : MonoBehaviour
    {
        /// <summary>
        /// Each row sits 135 below the one before it: row 0 at y 50, row 1 at -85, row 2 at -220.
        /// </summary>
        private const float ROW_HEIGHT = 135f;
        private const float TOP_Y = 50f;
        private const int STATUS_DONE = 1;

        /// <summary>
        /// Replaced, not merged, on each Refresh.
        /// </summary>
        private List<AchievementItem> _achievements = new List<AchievementItem>();
        private List<GameObject> _rows = new List<GameObject>();
        /// <summary>
        /// Only rows with status 1 add a button here, so its indices do not line up with those of
        /// _rows.
        /// </summary>
        private List<GeneralShortFunctionButton> _awardButtons = new List<GeneralShortFunctionButton>();

        public void Init()
        {
            Refresh();
        }

        public void Refresh()
        {
            _achievements = AchievementGeneralLogic.GetSortedAchievements();
            // The unclaimed count over the number of achievements, e.g. "2 / 10".
            CommonMenuUIData.SetupText(transform.Find("CountText"), AchievementGeneralLogic.GetUnclaimedCount() + " / " + _achievements.Count,
                CommonMenuUIData.TEXT_SIZE_1, true);
            // Must run before the loop, or a second Refresh would stack new rows over the old ones
            // and keep the old buttons updating.
            ClearRows();
            for (int i = 0; i < _achievements.Count; i++)
            {
                AchievementItem achievement = _achievements[i];
                GameObject row = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Achievement/AchievementFrame")) as GameObject;
                row.transform.parent = transform;
                row.transform.localPosition = new Vector3(0f, TOP_Y - i * ROW_HEIGHT, 0f);
                CommonMenuUIData.SetupText(row.transform.Find("TitleText"), achievement.GetTitle());
                CommonMenuUIData.SetupText(row.transform.Find("ProgressText"), achievement.GetClampedProgress() + "/" + achievement.GetTotalProgress());
                if (achievement.GetStatus() == STATUS_DONE)
                {
                    // Declared inside the loop body, so each button's lambda captures its own id
                    // rather than one shared variable.
                    int achievementId = achievement.GetAchievementId();
                    _awardButtons.Add(new GeneralShortFunctionButton(row.transform.Find("GetButton"), () => RequestStatusManager.GetAchievementAwardRequest(achievementId)));
                }
                else
                {
                    // Other rows hide the button by scaling it to zero, and it gets no handler.
                    row.transform.Find("GetButton").localScale = Vector3.zero;
                }
                _rows.Add(row);
            }
        }

        public void Update()
        {
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null || RequestStatusManager.IsRequesting(RequestStatusManager.ACHIEVEMENT_REQUEST_ID))
            {
                return;
            }
            for (int i = 0; i < _awardButtons.Count; i++)
            {
                _awardButtons[i].Update();
            }
        }

        private void ClearRows()
        {
            for (int i = 0; i < _awardButtons.Count; i++)
            {
                _awardButtons[i].Destroy();
            }
            _awardButtons.Clear();
            for (int i = 0; i < _rows.Count; i++)
            {
                UnityEngine.Object.Destroy(_rows[i]);
            }
            _rows.Clear();
        }

        public void Destroy()
        {
            // Buttons and rows are released before the page object is destroyed.
            ClearRows();
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
