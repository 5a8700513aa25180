/*
 * Turns touch input into horizontal dragging and inertial sliding of a list transform, limited to
 * a rectangle of touch area measured in screen-centered units. Tick is meant to run once per
 * frame. It follows the last touch, starts a drag once the finger has moved more than 20 units
 * from where it went down, and moves the list by the finger's x delta while dragging. On release
 * it computes a clamped end point, and the list then slides there with falling speed. AddFrame
 * parents frames to the list and records their names and the content width that bounds the scroll
 * range; ScrollerTransform and SetPos move the list from code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class HorizonScrollerBase
    {
        /// <summary>
        /// Sentinel for "no position recorded", compared with == and != to tell whether the current
        /// touch began inside the area.
        /// </summary>
        protected static readonly Vector2 INIT_TOUCH_POS = new Vector2(-1e+08f, -1e+08f);
        /// <summary>
        /// A touch must move more than this many units from its start to count as a drag; shorter
        /// moves are left as taps for the frames.
        /// </summary>
        protected const float SCROLLER_TOUCHING_WIDTH = 20f;
        protected const float STOP_SLIDE_WIDTH = 10f;
        /// <summary>
        /// The slide snaps to its end once it is within this distance times the speed coefficient.
        /// </summary>
        protected const float STOP_STEP_WIDTH = 1f;
        protected int mScrollerLeft;
        protected int mScrollerRight;
        protected int mScrollerTop;
        protected int mScrollerBottom;
        /// <summary>
        /// Largest x the list may take, and its x at construction; scrolling moves the list left of
        /// this.
        /// </summary>
        protected int mMinScrollLeft;
        /// <summary>
        /// Right edge of the content in list-local x, taken from the last AddFrame call.
        /// </summary>
        protected int mScrollerTotalWidth;
        protected List<IHorizonScrollerFrame> mScrollerList;
        /// <summary>
        /// Names of added frames, so that AddFrame skips a name it has seen before.
        /// </summary>
        protected HashSet<string> mScrollerMap;
        protected Transform mListTransform;
        protected Vector2 mCurTouchPos;
        /// <summary>
        /// Where the current touch began inside the area, or the sentinel.
        /// </summary>
        protected Vector2 mPrevTouchPos;
        /// <summary>
        /// Touch position at the previous drag step; the delta from it moves the list.
        /// </summary>
        protected Vector2 mMovingPos;
        /// <summary>
        /// While dragging, the last drag delta. After release, one tenth of the distance to the end
        /// point, which is the slide's first step.
        /// </summary>
        protected Vector2 mSlidePos;
        protected bool mTouching;
        protected bool mSlideStart;
        protected Vector2 mEndPointPos;
        /// <summary>
        /// Distance to the end point when the slide began; each step scales by the share that is
        /// still left.
        /// </summary>
        protected float mStopDistance;
        /// <summary>
        /// Finger id being followed, -1 before any touch. A new id drops a drag in progress without
        /// calling the release callback.
        /// </summary>
        protected int mScrollerFingerID;
        protected float mSpeedCoefficient;
        protected bool mCanRevise;
        protected Action mPressCallback;
        protected Action mReleaseCallback;
        /// <summary>
        /// When false, Tick returns at once, which freezes both drag and slide.
        /// </summary>
        protected bool mWithinScrollerBounds;
        /// <summary>
        /// The callbacks run once when a drag starts and once when it ends; the other constructor
        /// leaves them null.
        /// </summary>
        public HorizonScrollerBase(Transform transform, int minScrollLeft, int left, int right, int top, int bottom, float speedCoefficient, Action pressCallback, Action releaseCallback) : this(transform, minScrollLeft, left, right, top, bottom, speedCoefficient)
        {
            this.mPressCallback = pressCallback;
            this.mReleaseCallback = releaseCallback;
        }
        public HorizonScrollerBase(Transform transform, int minScrollLeft, int left, int right, int top, int bottom, float speedCoefficient)
        {
            this.mListTransform = transform;
            this.mMinScrollLeft = minScrollLeft;
            this.mScrollerLeft = left;
            this.mScrollerRight = right;
            this.mScrollerTop = top;
            this.mScrollerBottom = bottom;
            this.mScrollerList = new List<IHorizonScrollerFrame>();
            this.mScrollerMap = new HashSet<string>();
            // The list starts at its largest allowed x, and the end point starts at that position,
            // so no slide is pending.
            TransformExtension.SetX(this.mListTransform, (float)this.mMinScrollLeft);
            this.mCurTouchPos = INIT_TOUCH_POS;
            this.mPrevTouchPos = INIT_TOUCH_POS;
            this.mMovingPos = INIT_TOUCH_POS;
            this.mSlidePos = INIT_TOUCH_POS;
            this.mTouching = false;
            this.mSlideStart = false;
            this.mEndPointPos = new Vector2(this.mListTransform.position.x, this.mListTransform.position.y);

            this.mScrollerFingerID = -1;
            this.mSpeedCoefficient = speedCoefficient;
            this.mCanRevise = false;
            this.mWithinScrollerBounds = true;
        }
        public virtual void Tick()
        {
            if (!this.mWithinScrollerBounds)
            {
                return;
            }

            Touch touch;
            Vector2 vector;
            float x = 0f;
            float y = 0f;
            if (Input.touchCount != 0)
            {
                // Only the last touch is followed, and its position is read from
                // TutorialManager.GetValidTouchPosition.
                touch = Input.GetTouch(Input.touchCount - 1);
                if (this.mScrollerFingerID != touch.fingerId)
                {
                    this.mScrollerFingerID = touch.fingerId;
                    this.mTouching = false;
                    this.mPrevTouchPos = INIT_TOUCH_POS;
                }
                vector = TutorialManager.GetValidTouchPosition();
                // Maps pixels to design units centered on the screen: with Screen.width 1080 and a
                // design width of 720, pixel 540 gives 540 / 1080 * 720 - 360 = 0.
                x = vector.x / Screen.width * GlobalVars.GetScreenWidth() - GlobalVars.GetScreenWidth() / 2f;
                y = vector.y / Screen.height * GlobalVars.GetScreenHeight() - GlobalVars.GetScreenHeight() / 2f;
                // Inside the rectangle, mCanRevise is set and the touch phase decides what
                // happens. Began stops any slide and records the start point. Moved or Stationary
                // start a drag once past the threshold. Ended or Canceled release a drag if there
                // was one.
                if (x <= (float)this.mScrollerRight && x >= (float)this.mScrollerLeft && y <= (float)this.mScrollerTop && y >= (float)this.mScrollerBottom)
                {
                    this.mCanRevise = true;
                    this.mCurTouchPos = new Vector2(x, y);
                    if (touch.phase == TouchPhase.Began)
                    {
                        this.mSlideStart = false;
                        if (!this.mTouching && this.mPrevTouchPos == INIT_TOUCH_POS)
                        {
                            this.mPrevTouchPos = this.mCurTouchPos;
                        }
                    }
                    else if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
                    {
                        if (!this.mTouching && this.mPrevTouchPos != INIT_TOUCH_POS 
                            && Vector2.Distance(this.mCurTouchPos, this.mPrevTouchPos) > SCROLLER_TOUCHING_WIDTH)
                        {
                            this.mTouching = true;
                            this.mMovingPos = this.mCurTouchPos;
                            if (this.mPressCallback != null)
                            {
                                this.mPressCallback();
                            }
                        }
                    }
                    else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                    {
                        if (this.mTouching)
                        {
                            this.mTouching = false;
                            this.CalcEndPointPos();
                            if (this.mReleaseCallback != null)
                            {
                                this.mReleaseCallback();
                            }
                        }
                        this.mPrevTouchPos = INIT_TOUCH_POS;
                    }
                }
                else
                {
                    // Leaving the rectangle ends a drag as if the finger had been lifted, so the
                    // list slides on from there.
                    this.mCanRevise = false;
                    if (this.mTouching)
                    {
                        this.mTouching = false;
                        this.CalcEndPointPos();
                        if (this.mReleaseCallback != null)
                        {
                            this.mReleaseCallback();
                        }
                    }
                    this.mPrevTouchPos = INIT_TOUCH_POS;
                }
            }
            // While dragging, the list moves by the x delta since the last step times the speed
            // coefficient, and that delta is kept for the slide.
            if (this.mTouching)
            {
                this.mCurTouchPos = new Vector2(x, y);
                TransformExtension.AddX(this.mListTransform, (this.mCurTouchPos.x - this.mMovingPos.x) * this.mSpeedCoefficient);
                this.mSlidePos = this.mCurTouchPos - this.mMovingPos;
                this.mMovingPos = this.mCurTouchPos;
            }
            // Slide step: Lerp from mSlidePos toward zero by the share already covered. With a
            // stop distance of 200 and 100 left, the step is half of mSlidePos. Once the remaining
            // distance falls under STOP_STEP_WIDTH times the coefficient, the list snaps to the
            // end point.
            if (this.mSlideStart)
            {
                float currentDistance = Vector2.Distance(this.mEndPointPos, new Vector2(this.mListTransform.position.x, this.mListTransform.position.y));
                Vector2 speed = Vector2.Lerp(this.mSlidePos, new Vector2(0f, 0f), 1f - currentDistance / this.mStopDistance) * this.mSpeedCoefficient;
                TransformExtension.AddX(this.mListTransform, speed.x);
                if (currentDistance < STOP_STEP_WIDTH * this.mSpeedCoefficient)
                {
                    TransformExtension.SetX(this.mListTransform, this.mEndPointPos.x);
                    this.mSlideStart = false;
                }
            }
        }
        /// <summary>
        /// The end point is the current x plus ten times the last drag delta, clamped to the scroll
        /// range. With mMinScrollLeft -300, an area from -300 to 300 (600 wide) and a content width
        /// of 1000, x stays within -700 to -300; from -400 with a delta of -20 the end is -600,
        /// mSlidePos becomes -20 and the stop distance 200. A zero distance starts no slide, so
        /// Tick never divides by it.
        /// </summary>
        private void CalcEndPointPos()
        {
            this.mEndPointPos = new Vector2(this.mListTransform.position.x + this.mSlidePos.x * 10f, this.mListTransform.position.y);
            int borderWidth = this.mScrollerRight - this.mScrollerLeft;
            if (this.mScrollerTotalWidth > borderWidth)
            {
                if (this.mEndPointPos.x < this.mMinScrollLeft - this.mScrollerTotalWidth + borderWidth)
                {
                    this.mEndPointPos.x = (float)(this.mMinScrollLeft - this.mScrollerTotalWidth + borderWidth);
                }
            }
            else if (this.mEndPointPos.x < (float)(this.mMinScrollLeft - this.mScrollerTotalWidth))
            {
                this.mEndPointPos.x = (float)(this.mMinScrollLeft - this.mScrollerTotalWidth);
            }
            if (this.mEndPointPos.x > (float)this.mMinScrollLeft)
            {
                this.mEndPointPos.x = (float)this.mMinScrollLeft;
            }
            this.mSlidePos = this.mEndPointPos - new Vector2(this.mListTransform.position.x, this.mListTransform.position.y);
            this.mSlidePos /= 10f;
            this.mStopDistance = Vector2.Distance(this.mEndPointPos, new Vector2(this.mListTransform.position.x, this.mListTransform.position.y));
            if (this.mStopDistance == 0f)
            {
                this.mSlideStart = false;
            }
            else
            {
                this.mSlideStart = true;
            }
        }
        /// <summary>
        /// True while a drag is active or a slide is still running.
        /// </summary>
        public bool IfRevised()
        {
            return this.mSlideStart || this.mTouching;
        }
        /// <summary>
        /// Frames whose name is already in the set are ignored. The content width becomes this
        /// frame's x plus its width, so it marks the content's right edge only when frames arrive
        /// in left-to-right order.
        /// </summary>
        public void AddFrame(IHorizonScrollerFrame item, Vector3 localPos)
        {
            if (HaveFrame(item.GetName()))
            {
                return;
            }
            item.GetTransform().parent = this.mListTransform;
            TransformExtension.SetLocalX(item.GetTransform(), localPos.x);
            TransformExtension.SetLocalY(item.GetTransform(), localPos.y);
            TransformExtension.SetLocalZ(item.GetTransform(), localPos.z);
            this.mScrollerList.Add(item);
            bool modStatus = this.mScrollerMap.Add(item.GetName());
            this.mScrollerTotalWidth = (int)localPos.x + item.GetItemWidth();
        }
        /// <summary>
        /// Whether the last touch seen by Tick lay inside the touch area; the value is kept
        /// unchanged between touches.
        /// </summary>
        public bool CanRevise()
        {
            return this.mCanRevise;
        }
        /// <summary>
        /// Draws in the editor only when GlobalVars.drawTouchZone is set: a red vertical line at
        /// mMinScrollLeft across the screen height, and a green outline of the touch area.
        /// </summary>
        public void Gizmos()
        {
            if (GlobalVars.drawTouchZone)
            {
                UnityEngine.Gizmos.color = Color.red;
                UnityEngine.Gizmos.DrawLine(new Vector3((float)this.mMinScrollLeft, (float)(GlobalVars.GetScreenHeight() / 2), 0f), 
                    new Vector3((float)this.mMinScrollLeft, (float)(-GlobalVars.GetScreenHeight() / 2), 0f));
                UnityEngine.Gizmos.color = Color.green;
                UnityEngine.Gizmos.DrawLine(new Vector3((float)this.mScrollerLeft, (float)this.mScrollerTop, 0f), 
                    new Vector3((float)this.mScrollerLeft, (float)this.mScrollerBottom, 0f));
                UnityEngine.Gizmos.DrawLine(new Vector3((float)this.mScrollerRight, (float)this.mScrollerTop, 0f), 
                    new Vector3((float)this.mScrollerRight, (float)this.mScrollerBottom, 0f));
                UnityEngine.Gizmos.DrawLine(new Vector3((float)this.mScrollerLeft, (float)this.mScrollerTop, 0f), 
                    new Vector3((float)this.mScrollerRight, (float)this.mScrollerTop, 0f));
                UnityEngine.Gizmos.DrawLine(new Vector3((float)this.mScrollerLeft, (float)this.mScrollerBottom, 0f), 
                    new Vector3((float)this.mScrollerRight, (float)this.mScrollerBottom, 0f));
            }
        }
        /// <summary>
        /// Forgets frames and names only. The frames stay parented to the list, and the content
        /// width and list position are kept.
        /// </summary>
        public void Reset()
        {
            this.mScrollerList.Clear();
            this.mScrollerMap.Clear();
        }
        /// <summary>
        /// Returns the list's world x, not a touch position, or 0 when the transform is null.
        /// </summary>
        public float GetCurTouchPos()
        {
            if (this.mListTransform != null)
            {
                return this.mListTransform.position.x;
            }

            return 0f;
        }
        /// <summary>
        /// Clamps x the same way as the end point, then jumps there. The end point x is synced to
        /// the result, so a slide in progress ends at the new x.
        /// </summary>
        public float ScrollerTransform(float x)
        {
            int borderWidth = this.mScrollerRight - this.mScrollerLeft;
            if (this.mScrollerTotalWidth > borderWidth)
            {
                if (x < (float)(this.mMinScrollLeft - this.mScrollerTotalWidth + borderWidth))
                {
                    x = (float)(this.mMinScrollLeft - this.mScrollerTotalWidth + borderWidth);
                }
            }
            else if (x < (float)(this.mMinScrollLeft - this.mScrollerTotalWidth))
            {
                x = (float)(this.mMinScrollLeft - this.mScrollerTotalWidth);
            }
            if (x > (float)this.mMinScrollLeft)
            {
                x = (float)this.mMinScrollLeft;
            }
            TransformExtension.SetX(this.mListTransform, x);
            mEndPointPos.x = this.mListTransform.position.x;
            return x;
        }
        public bool HaveFrame(string name)
        {
            return this.mScrollerMap.Contains(name);
        }
        /// <summary>
        /// Starts a slide to endPos without clamping; the first step is a tenth of the distance, as
        /// after a release.
        /// </summary>
        public void SetPos(float endPos)
        {
            this.mEndPointPos = new Vector2(endPos, this.mListTransform.position.y);
            this.mSlidePos = this.mEndPointPos - new Vector2(this.mListTransform.position.x, this.mListTransform.position.y);
            this.mSlidePos /= 10f;
            this.mStopDistance = Vector2.Distance(this.mEndPointPos, new Vector2(this.mListTransform.position.x, this.mListTransform.position.y));
            if (this.mStopDistance == 0f)
            {
                this.mSlideStart = false;
            }
            else
            {
                this.mSlideStart = true;
            }
        }
        /// <summary>
        /// Can be called at any time; a slide paused this way resumes when the flag is set back to
        /// true.
        /// </summary>
        public void SetWithinScrollerBounds(bool withinBounds)
        {
            this.mWithinScrollerBounds = withinBounds;
        }
    }
}
