/*
 * Runs a timed challenge that ends either when the countdown reaches zero or when the level
 * reports none left to kill, and it tells the caller which ending happened by calling
 * onContinueFunc(false) or onContinueFunc(true). StartCountDown registers the object with the
 * level design and adds a trigger at a count of zero. OnTick then lowers the time and reports
 * changes to the display. Both endings drop the trigger and call the continuation before
 * EndCountDown, which shows the last displayed time and removes the object from the level.
 */
using UnityEngine;

namespace QuavaVan
{
    public class KillAllCountDown
    {
        public const int TYPE_EXCLUDE_PASSIVE = 2;

        private const int TIME_COUNT_DOWN = 0;
        private const int KILL_ALL_COUNT_DOWN = 1;
        private const int KILLED_ALL = 2;
        private const int KILLED_ALL_EXCLUDE_PASSIVE = 3;


        protected BaseLevelDesignExt exLevelDesign;
        private float remainSeconds;
        private OnContinueFunc onContinueFunc;
        
        // Count down
        private float secondsForDisplay;
        private float secondsLeft;

        private NpcLeftCountTrigger npcLeftTrigger;
        private StaticObjectLeftCountTrigger staticLeftTrigger;
        private bool excludePassive;

        public KillAllCountDown(BaseLevelDesignExt _exLevelDesign, float _remainSeconds, OnContinueFunc _onContinueFunc)
        {
            exLevelDesign = _exLevelDesign;
            remainSeconds = _remainSeconds;
            onContinueFunc = _onContinueFunc;
        }
        
        public KillAllCountDown(BaseLevelDesignExt _exLevelDesign, float _remainSeconds, OnContinueFunc _onContinueFunc, int _type)
        {
            exLevelDesign = _exLevelDesign;
            remainSeconds = _remainSeconds;
            onContinueFunc = _onContinueFunc;
            // Type 2 watches static objects instead of NPCs; any other type, and the
            // three-argument constructor, watch NPCs.
            if (_type == TYPE_EXCLUDE_PASSIVE)
            {
                excludePassive = true;
            }
        }

        protected void RegisterKillAllTrigger()
        {
            if (excludePassive)
                staticLeftTrigger = exLevelDesign.AddStaticObjectLeftCountTrigger(0, new System.Action(OnKilledAll));
            else
                npcLeftTrigger = exLevelDesign.AddNpcLeftCountTrigger(0, new System.Action(OnKilledAll));
        }

        protected void UnregisterKillAllTrigger()
        {
            if (npcLeftTrigger != null)
                exLevelDesign.DeleteNpcLeftCountTrigger(npcLeftTrigger);
            npcLeftTrigger = null;
            
            if (staticLeftTrigger != null)
                exLevelDesign.DeleteStaticObjectLeftCountTrigger(staticLeftTrigger);
            staticLeftTrigger = null;
        }

        protected void OnKillAllTriggered()
        {
            // A fired trigger is only forgotten here, not deleted, so the unregister step inside
            // EndCountDown skips it.
            npcLeftTrigger = null;
            staticLeftTrigger = null;
        }

        public void StartCountDown()
        {
            SuperDebug.Log(Verbosity.Info, "KillAllCountDown..Start.");
            exLevelDesign.AddKillAllSouvenir(this);
            RegisterKillAllTrigger();
            secondsForDisplay = remainSeconds;
            secondsLeft = remainSeconds;
        }

        public void EndCountDown()
        {
            SuperDebug.Log(Verbosity.Info, "KillAllCountDown..End.");
            UnregisterKillAllTrigger();
            exLevelDesign.OnCountDownTimeChange(secondsForDisplay);
            exLevelDesign.DisplayCountDownPanel(secondsForDisplay);
            exLevelDesign.RemoveKillAllSouvenir(this);
        }

        public void OnTimeOut()
        {
            SuperDebug.Log(Verbosity.Info, "KillAllCountDown..TimeCallback.");
            // The references are nulled here, so the second unregister inside EndCountDown does
            // nothing.
            UnregisterKillAllTrigger();
            onContinueFunc(false);
            EndCountDown();
        }

        public void OnKilledAll()
        {
            SuperDebug.Log(Verbosity.Info, "KillAllCountDown..KilledAllCallback.");
            OnKillAllTriggered();
            onContinueFunc(true);
            EndCountDown();
        }

        public void OnTick(float deltaTime)
        {
            secondsLeft -= deltaTime;
            // Rounds to tenths, e.g. 2.96 seconds left gives round(29.6)/10 = 3.0, so the level is
            // told only when the shown tenth changes, not on every tick.
            float newDisplayTime = Mathf.Round(secondsLeft * 10f) / 10f;
            if (newDisplayTime != secondsForDisplay)
            {
                secondsForDisplay = newDisplayTime;
                exLevelDesign.OnCountDownTimeChange(secondsForDisplay);
            }

            // Timeout is judged on the rounded value, so it fires once less than about 0.05
            // seconds remain.
            if (secondsForDisplay <= 0f)
            {
                OnTimeOut() ;
            }
        }
    }
}
