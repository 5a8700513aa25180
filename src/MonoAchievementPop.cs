/*
 * Shows queued achievements as a chain of popups. Add appends to the static queue and makes a
 * popup only when none is found. Each popup's Awake takes the head of the queue, and its OnDestroy
 * makes the next popup while entries remain. Update runs a timer through three states, and
 * isAnimating stays true from Awake until the slide out ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Popup for unlocked achievements, one at a time from a static queue, like the task popup:
    /// it slides down from y 430 over 1.5 s, stays 3 s, then slides back and the next one follows.
    /// </summary>
    public class MonoAchievementPop : MonoBehaviour
    {
        private const string POP_PREFAB = "MenusV2/Achievement/AchievementPop";
        private const float START_Y = 430f;
        private const float TARGET_Y = 266f;
        private const float MOVE_TIME = 1.5f;
        private const float STAY_TIME = 3f;
        private const int STATE_MOVE_IN = 1;
        private const int STATE_STAY = 2;
        private const int STATE_MOVE_OUT = 3;

        /// <summary>
        /// Shared by every popup: entries wait here in the order they were added, and each popup's
        /// Awake removes the first.
        /// </summary>
        private static List<AchievementItem> pendingAchievements = new List<AchievementItem>();
        /// <summary>
        /// Set by Awake and cleared when the slide out finishes; IsAnimation reports it.
        /// </summary>
        private static bool isAnimating;

        /// <summary>
        /// Seconds left in the current state, counted down each frame by Update.
        /// </summary>
        private float timer;
        private int animState;

        /// <summary>
        /// Queues the achievement; a popup is made only when none is showing, since each popup
        /// makes the next one as it goes.
        /// </summary>
        public static void Add(AchievementItem achievement)
        {
            pendingAchievements.Add(achievement);
            if (GameObject.FindWithTag("AchievementPop") == null)
            {
                CreatePop();
            }
        }

        public static bool IsAnimation()
        {
            return isAnimating;
        }

        private static void CreatePop()
        {
            GameObject pop = UnityEngine.Object.Instantiate(AssetBundleManager.GetSharedInstance().LoadAsset(POP_PREFAB)) as GameObject;
            pop.name = "AchievementPop";
            // The popup outlives scene loads, so a queue started in one scene plays on in the
            // next.
            UnityEngine.Object.DontDestroyOnLoad(pop);
        }

        public void Awake()
        {
            // A popup made with nothing queued removes itself at once.
            if (pendingAchievements.Count == 0)
            {
                UnityEngine.Object.Destroy(base.gameObject);
                return;
            }
            AchievementItem achievement = pendingAchievements[0];
            pendingAchievements.RemoveAt(0);
            CommonMenuUIData.SetLabelText(base.transform.Find("TitleText"), achievement.GetTitle());
            CommonMenuUIData.SetLabelText(base.transform.Find("ScoreText"), achievement.GetScoreText());
            base.transform.SetPositionY(START_Y);
            this.timer = MOVE_TIME;
            this.animState = STATE_MOVE_IN;
            isAnimating = true;
        }

        public void Update()
        {
            this.timer -= Time.deltaTime;
            if (this.animState == STATE_MOVE_IN)
            {
                if (this.timer > 0f)
                {
                    // Lerps from the current y, not START_Y, with t = 1 - timer/1.5. After 0.75 s,
                    // t is 0.5, so that frame covers half the remaining gap to 266, and the move
                    // slows as it nears the target.
                    base.transform.SetPositionY(Mathf.Lerp(base.transform.position.y, TARGET_Y, 1f - this.timer / MOVE_TIME));
                }
                else
                {
                    // Snaps to the target, because the eased move need not land on it exactly,
                    // then holds for STAY_TIME.
                    base.transform.SetPositionY(TARGET_Y);
                    this.timer = STAY_TIME;
                    this.animState = STATE_STAY;
                }
            }
            else if (this.animState == STATE_STAY)
            {
                if (this.timer <= 0f)
                {
                    // Restarts the 1.5 s clock for the slide back up to START_Y.
                    this.timer = MOVE_TIME;
                    this.animState = STATE_MOVE_OUT;
                }
            }
            else if (this.animState == STATE_MOVE_OUT)
            {
                if (this.timer > 0f)
                {
                    base.transform.SetPositionY(Mathf.Lerp(base.transform.position.y, START_Y, 1f - this.timer / MOVE_TIME));
                }
                else
                {
                    isAnimating = false;
                    UnityEngine.Object.Destroy(base.gameObject);
                }
            }
        }

        public void OnDestroy()
        {
            if (pendingAchievements.Count > 0)
            {
                // Chains the next popup; once the queue is empty, the chain ends here.
                CreatePop();
            }
        }
    }
}
