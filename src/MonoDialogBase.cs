/*
 * Gives dialogs a scale-in when they start and a scale-out before they are destroyed, plus a small
 * holder for a dialog's stage number. Awake turns the tween on, Start drops the scale to zero, and
 * Update grows it toward one over TWEEN_TIME seconds before calling InTweenFinished. Destroy()
 * runs the same timer toward zero, after which OutTweenFinished removes the object.
 */
using UnityEngine;

namespace QuavaVan
{
    public class DialogState
    {
        public const int PREPARE = 0;
        public const int PERFORMANCE = 1;
        public const int CLOSED = 2;

        /// <summary>
        /// Starts at 0, which is PREPARE; SetState takes any int without checking it against the
        /// three constants.
        /// </summary>
        private int state;

        public int GetState()
        {
            return state;
        }

        /// <summary>
        /// Returns the same value as GetState.
        /// </summary>
        public int GetStage()
        {
            return state;
        }

        public void SetState(int state)
        {
            this.state = state;
        }
    }

    public class MonoDialogBase : MonoBehaviour
    {
        protected const float TWEEN_TIME = 0.8f;

        protected bool _isShowTweenEffect;
        protected bool _isTweenIn;
        protected float _inTweenTime;

        /// <summary>
        /// A subclass that overrides Awake without calling this keeps the default false flag and
        /// gets no tween, so Destroy() removes the object at once.
        /// </summary>
        public virtual void Awake()
        {
            this._isShowTweenEffect = true;
            this._isTweenIn = true;
            this._inTweenTime = 0;
        }
        
		public virtual void Start()
		{
            if (this._isShowTweenEffect)
            {
                this._inTweenTime = 0;
                this._isTweenIn = true;
                this.transform.localScale = Vector3.zero;
            }
		}

        public virtual void Update()
        {
            if (this._isShowTweenEffect)
            {
                if (this._inTweenTime < TWEEN_TIME)
                {
                    this._inTweenTime += Time.deltaTime;
                    if (this._isTweenIn)
                    {
                        // Lerp starts from the current scale rather than the start scale, so the
                        // motion slows toward the end. With 0.1 s frames, the scale is 0.125 after
                        // one frame and 0.125 + 0.875*0.25 ≈ 0.34 after the next. Once the timer
                        // reaches 0.8 the factor is 1 and the target is hit exactly.
                        this.transform.localScale = Vector3.Lerp(this.transform.localScale, Vector3.one, this._inTweenTime / TWEEN_TIME);
                    }
                    else
                    {
                        this.transform.localScale = Vector3.Lerp(this.transform.localScale, Vector3.zero, this._inTweenTime / TWEEN_TIME);
                    }
                    // The finish hook runs once, on the frame the timer passes TWEEN_TIME; later
                    // frames skip the whole block.
                    if (this._inTweenTime >= TWEEN_TIME)
                    {
                        if (this._isTweenIn)
                        {
                            this.InTweenFinished();
                        }
                        else
                        {
                            this.OutTweenFinished();
                        }
                    }
                }
            }
        }

        protected virtual void InTweenFinished()
        {

        }

        protected virtual void OutTweenFinished()
        {
            // This calls Unity's static Destroy on the object, not the parameterless Destroy()
            // below.
            Destroy(this.gameObject);
        }

        public virtual void Destroy()
        {
            // Restarting the timer turns a running scale-in around from its current scale.
            if (this._isShowTweenEffect)
            {
                this._inTweenTime = 0;
                this._isTweenIn = false;
            }
            else
            {
                Destroy(this.gameObject);
            }
        }

        /// <summary>
        /// False while any tween, in or out, is still running.
        /// </summary>
        public bool IsActive()
        {
            if (this._isShowTweenEffect && this._inTweenTime < TWEEN_TIME)
            {
                return false;
            }
            return true;
        }

        public bool IsTweenOut()
        {
            return this._isShowTweenEffect && !this._isTweenIn;
        }
    }
}
