/*
 * Shows a kill counter such as "3 / 10" for two seconds each time the level's kill count changes,
 * and keeps it at Z -10000 the rest of the time. The constructor takes or builds the UI object and
 * places it for the current tutorial stage. Update must then run every frame. It pulls the
 * required kills from the level manager and the current kills from the scorer, then runs the timer
 * that dispaly and isDisplay share.
 */
using UnityEngine;


namespace QuavaVan
{
    public class KillGoal
    {
        private const int _posX = 400;
        private const int _posY = 200;

        private const int _posXTutorial2 = 440;
        private const int _posYTutorial2 = 264;
        private const int _posXTutorial3 = 488;
        private const int _posYTutorial3 = 200;

        private const float FLY_TIME_TOTAL = 2f;

        /// <summary>
        /// Static, so each constructor call overwrites the one position shared by all instances.
        /// </summary>
        private static int posX;
        private static int posY;


        private Transform _transform;
        private TextMesh _text;
        private float _flyTime;
        private SafeInt _curKill;
        private SafeInt _killNeed;

        public KillGoal(GameObject uiObject)
        {
            if (uiObject == null)
            {
                uiObject = Object.Instantiate(AssetBundleManager.getInstance().getLocalAssetObjByName("InLevelUI_V3/KillGoalUI")) as GameObject;
            }
            _transform = uiObject.transform;
            _text = (_transform.Find("KillText").GetComponent("TextMesh") as TextMesh);
            if (GlobalVars.GetCurrentTutorial() == 2)
            {
                posX = _posXTutorial2;
                posY = _posYTutorial2;
            }
            else if (GlobalVars.GetCurrentTutorial() == 3)
            {
                posX = _posXTutorial3;
                posY = _posYTutorial3;
            }
            else
            {
                posX = _posX;
                posY = _posY;
            }
            _transform.position = new Vector3(posX, posY, -10000f);
            // Starting at -1 means the first Update past the goal check always sees a change, even
            // with zero kills, so the counter shows once.
            _curKill = new SafeInt(-1, 0f);
            _killNeed = new SafeInt(0, 0f);
        }

        public void Update()
        {
            if (_killNeed.valueWithoutCheck != MonoBasicLevel.levelManager.getMLManager().getKillNeed())
            {
                _killNeed.value = MonoBasicLevel.levelManager.getMLManager().getKillNeed();
            }
            // A requirement of zero means there is no kill goal: nothing is read or shown, and
            // isKillCountFinish reports true.
            if (_killNeed.valueWithoutCheck == 0)
            {
                return;
            }
            int temp = (int)MonoBasicLevel.levelManager.getLevelScorer().getKillCount();
            if (_curKill.valueWithoutCheck != temp)
            {
                _curKill.value = temp;
                dispaly(true);
            }
            // The text is rebuilt every frame while shown; a new kill resets the timer to the full
            // two seconds.
            if (_flyTime > 0f)
            {
                _flyTime -= Time.deltaTime;
                _transform.SetPositionZ(0f);
                _text.text = _curKill.valueWithoutCheck + " / " + _killNeed.valueWithoutCheck;


            }
            else
            {
                _transform.SetPositionZ(-10000f);
            }
        }
        public void dispaly(bool cc)
        {
            _flyTime = cc ? FLY_TIME_TOTAL : 0f;
        }
        public bool isDisplay()
        {
            return _flyTime > 0f;
        }
        public bool isKillCountFinish()
        {
            // Done when there is no goal or the count has reached it, e.g. 10 of 10 or 11 of 10.
            return _killNeed.valueWithoutCheck <= 0 || _curKill.valueWithoutCheck >= _killNeed.valueWithoutCheck;
        }
    }
}
