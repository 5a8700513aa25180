/*
 * Fades two child texts, RankText and RankRatioText, in and out one after the other in a
 * four-phase loop of 0.8 seconds per phase. The loop runs only while SetNeedToShowRatio has left
 * the timer at 0 or above.
 */
using UnityEngine;

namespace QuavaVan
{
    public class MonoRankPlayerFrameScript : MonoBehaviour
    {
        private const float CYCLE_TIME = 0.8f;

        private float mLoopTimer;
        private int mYPhase;

        private void Awake()
        {
            // Starting at phase 1 means the first cycle fades RankText out from fully shown.
            mYPhase = 1;
        }

        private void Update()
        {
            if (mLoopTimer >= 0)
            {
                mLoopTimer -= Time.deltaTime;
                if (mLoopTimer < 0)
                {
                    mYPhase = (mYPhase + 1) % 4;
                    mLoopTimer = CYCLE_TIME;
                }

                // t is the timer over CYCLE_TIME and falls from 1 to 0, so Lerp(1, 0, t) fades in
                // (phases 0 and 2) and Lerp(0, 1, t) fades out (phases 1 and 3).
                switch (mYPhase)
                {
                    case 0:
                        transform.Find("RankText")
                            .renderer.material.SetAlpha(Mathf.Lerp(1, 0, Mathf.Clamp01(mLoopTimer/CYCLE_TIME)));
                        transform.Find("RankRatioText").renderer.material.SetAlpha(0);
                        break;
                    case 1:
                        transform.Find("RankText")
                            .renderer.material.SetAlpha(Mathf.Lerp(0, 1, Mathf.Clamp01(mLoopTimer/CYCLE_TIME)));
                        transform.Find("RankRatioText").renderer.material.SetAlpha(0);
                        break;
                    case 2:
                        transform.Find("RankText").renderer.material.SetAlpha(0);
                        transform.Find("RankRatioText").renderer.material
                            .SetAlpha(Mathf.Lerp(1, 0, Mathf.Clamp01(mLoopTimer/CYCLE_TIME)));
                        break;
                    case 3:
                        transform.Find("RankText").renderer.material.SetAlpha(0);
                        transform.Find("RankRatioText").renderer.material
                            .SetAlpha(Mathf.Lerp(0, 1, Mathf.Clamp01(mLoopTimer/CYCLE_TIME)));
                        break;
                }
            }
        }

        public void SetNeedToShowRatio(bool needToShowRatio)
        {
            // -1 makes Update skip all its work, leaving both alphas where the last frame set
            // them.
            mLoopTimer = needToShowRatio ? CYCLE_TIME : -1;
        }
    }
}
