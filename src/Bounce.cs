/*
 * Scales one object from a start scale to an end scale over a set time, on an ease-out-back curve
 * that overshoots the end before settling. SetData arms it, and Update must then be called each
 * frame to advance it. The object is released when the time is up or when DirectStop is called.
 */
using UnityEngine;

namespace QuavaVan
{
    public class Bounce
    {
        public Bounce()
        {

        }

        /// <summary>
        /// Rearms the animation from zero time, and it can be called again while running.
        /// _isAnimating is not reset here, so HasAnimationFinished keeps the previous run's answer
        /// until the next Update.
        /// </summary>
        public void SetData(GameObject go, float duration, Vector3 scaleFrom, Vector3 scaleTo, float high)
        {
            _go = go;
            _duration = duration;
            _timeCount = 0.0f;
            _scaleFrom = scaleFrom;
            // Only the difference is stored; the curve multiplies it by a factor that runs from 0
            // to 1.
            _scaleAlter = scaleTo - scaleFrom;
            _high = high;
        }

        public void Update()
        {
            if (_go == null)
                return;

            _timeCount += Time.deltaTime;

            //easeOutBack
            Vector3 value = _scaleFrom;
            Vector3 change = _scaleAlter;
            // ts runs from -1 at the start to 0 at the end, giving a factor of 0 and then 1. With
            // high 2, halfway gives ts = -0.5 and (3*-0.5+2)*0.25+1 = 1.125, a 12.5% overshoot
            // past scaleTo; a larger high overshoots more.
            float ts = _timeCount / _duration - 1.0f;
            float high = _high;
            Vector3 newScale = (((high + 1) * ts + high) * ts * ts + 1) * change + value;

            // The frame that reaches the duration releases the object without writing a scale, so
            // the object keeps the scale from the previous frame.
            if (_timeCount >= _duration)
            {
                _go = null;
                _isAnimating = true;
            }
            else
            {
                _go.transform.localScale = newScale;
                _isAnimating = false;
            }
        }

        /// <summary>
        /// 强迫动画结束
        /// </summary>
        public void DirectStop()
        {
            _go = null;
        }

        /// <summary>
        /// True only after an Update has run past the duration; DirectStop ends the animation
        /// without setting it.
        /// </summary>
        public bool HasAnimationFinished()
        {
            return _isAnimating;
        }

        // SetData and Update under the names the effects call.
        public void aocj(GameObject go, float duration, Vector3 scaleFrom, Vector3 scaleTo, float high) { SetData(go, duration, scaleFrom, scaleTo, high); }
        public void InitBounce(GameObject go, float duration, Vector3 scaleFrom, Vector3 scaleTo, float high) { SetData(go, duration, scaleFrom, scaleTo, high); }
        public void TimerSet(GameObject go, float duration, Vector3 scaleFrom, Vector3 scaleTo, float high) { SetData(go, duration, scaleFrom, scaleTo, high); }
        public void aocj() { Update(); }
        public void UpdateBounce() { Update(); }
        public void TimerProc() { Update(); }

        GameObject _go;
        float _duration;
        float _timeCount;
        Vector3 _scaleFrom;
        Vector3 _scaleAlter;
        float _high;
        bool _isAnimating = false;
    }
}
