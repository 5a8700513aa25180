/*
 * Scales a win dialog in from zero over two seconds and, once Destroy is called, scales it back
 * out before removing the object. Awake turns the tween on. Start restarts the in tween and picks
 * the alternate background for tutorial-progress and case-battle-trial levels. Update advances the
 * shared timer in whichever direction is set, and IsActive reports false while a tween runs.
 */
using UnityEngine;

namespace QuavaVan
{
    public class MonoWinDialog : MonoBehaviour 
    {
        protected const float TWEEN_TIME = 2f;

        protected bool _isShowTweenEffect;

        private bool _isInTween;

        /// <summary>
        /// Seconds into the current tween; Start and Destroy reset it to zero, so one timer serves
        /// both the in and the out tween.
        /// </summary>
        private float _tg;

        public void Awake()
        {
            _isShowTweenEffect = true;
            _isInTween = true;
            _tg = 0f;
        }
        public void Start()
        {
            if (_isShowTweenEffect)
            {
                _tg = 0f;
                _isInTween = true;
                    transform.localScale = Vector3.zero;
            }
            if (MonoBasicLevel.levelManager.getLevelType() == LevelContext.LevelType.TUTORIAL_PROGRESS
                || MonoBasicLevel.levelManager.getLevelType() == LevelContext.LevelType.CASE_BATTLE_TRIAL)
            {
                transform.Find("BG").localScale = Vector3.zero;
                transform.Find("BGAlt").localScale = Vector3.one;
            }
            else
            {
                transform.Find("BG").localScale = Vector3.one;
                transform.Find("BGAlt").localScale = Vector3.zero;
            }
        }

        public void Update()
        {
            if (_isShowTweenEffect)
            {
                if (_tg < TWEEN_TIME)
                {
                    _tg += Time.deltaTime;
                    if (_isInTween)
                    {
                        // Lerp from the current scale with t = _tg / 2 eases toward the target and
                        // lands on it once t reaches 1; e.g. at _tg = 1 one frame closes half the
                        // remaining gap.
                        transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one, _tg / TWEEN_TIME);
                    }
                    else
                    {
                        transform.localScale = Vector3.Lerp(transform.localScale, Vector3.zero, _tg / TWEEN_TIME);
                    }
                    if (_tg >= TWEEN_TIME)
                    {
                        if (_isInTween)
                        {
                            InTweenFinished();
                        }
                        else
                        {
                            OutTweenFinished();
                        }
                    }
                }
            }
        }

        protected void InTweenFinished()
        {
        }

        protected void OutTweenFinished()
        {
            Destroy(gameObject);
        }

        public void Destroy()
        {
            // With the tween on, Destroy only starts the shrink; OutTweenFinished removes the
            // object two seconds later.
            if (_isShowTweenEffect)
            {
                _tg = 0f;
                _isInTween = false;
            }
            else
            {
                Destroy(gameObject);
            }
        }

        public bool IsActive()
        {
            if (_isShowTweenEffect)
            {
                if (_tg < TWEEN_TIME)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
