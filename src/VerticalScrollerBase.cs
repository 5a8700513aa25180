/*
 * Turns touch input into vertical dragging and inertial sliding of a list transform whose resting
 * y is mScrollerTopY; scrolling raises the list above that y to bring lower rows into view. Tick
 * follows the last touch inside a rectangle of screen-centered units and starts a drag past a
 * 20-unit threshold. It moves the list by the finger's y delta, and after release slides it to an
 * end point clamped by the content height. AddFrame records frames and that height, and the many
 * one-line members further down only forward to these methods under other names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class VerticalScrollerBase
    {
        /// <summary>
        /// Sentinel meaning no start point is recorded; a touch that begins outside the area leaves
        /// it in place, so that touch cannot start a drag.
        /// </summary>
        protected static readonly Vector2 INIT_TOUCH_POS = new Vector2(-1e+08f, -1e+08f);
        protected const float SCROLLER_TOUCHING_WIDTH = 20f;
        protected const float STOP_SLIDE_WIDTH = 10f;
        protected const float STOP_STEP_WIDTH = 1f;
        /// <summary>
        /// Resting y of the list and the smallest y it may take; the list starts here.
        /// </summary>
        protected int mScrollerTopY;
        protected int mScrollerLeft;
        protected int mScrollerRight;
        /// <summary>
        /// Touch-area bounds in screen-centered design units. Top minus bottom also serves as the
        /// visible height in the clamps.
        /// </summary>
        protected int mScrollerTop;
        protected int mScrollerBottom;
        /// <summary>
        /// Content height. AddFrame sets it from the last frame added, and AniVerticalScroller sets
        /// it to the row count times the pitch.
        /// </summary>
        protected int mScrollerTotalHeight;
        protected List<IVerticalScrollerFrame> ScrollerList;
        protected HashSet<string> mScrollerMap;
        protected Transform ListTransform;
        protected Vector2 CurTouchPos;
        protected Vector2 mPrevTouchPos;
        protected Vector2 mMovingPos;
        /// <summary>
        /// The last drag delta while dragging; after release, one tenth of the distance to the end
        /// point.
        /// </summary>
        protected Vector2 mSlidePos;
        protected bool mTouching;
        protected bool mSlideStart;
        protected Vector2 mEndPointPos;
        protected float mStopDistance;
        /// <summary>
        /// Finger id being followed, -1 before any touch; a new id drops a drag in progress.
        /// </summary>
        protected int ScrollerFingerID;
        protected float mSpeedCoefficient;
        protected bool mCanRevise;
        protected Action mPressCallback;
        protected Action mReleaseCallback;
        public VerticalScrollerBase(Transform transform, int topY, int left, int right, int top, int bottom, float speedCoefficient, Action pressCallback, Action releaseCallback) : this(transform, topY, left, right, top, bottom, speedCoefficient)
        {
            this.mPressCallback = pressCallback;
            this.mReleaseCallback = releaseCallback;
        }
        /// <summary>
        /// The list's world position is set to (0, topY, 0), which drops any x and z it had.
        /// </summary>
        public VerticalScrollerBase(Transform transform, int topY, int left, int right, int top, int bottom, float speedCoefficient)
        {
            ListTransform = transform;
            mScrollerTopY = topY;
            mScrollerLeft = left;
            mScrollerRight = right;
            mScrollerTop = top;
            mScrollerBottom = bottom;
            ScrollerList = new List<IVerticalScrollerFrame>();
            mScrollerMap = new HashSet<string>();
            ListTransform.position = new Vector3(0f, (float)mScrollerTopY, 0f);
            CurTouchPos = INIT_TOUCH_POS;
            mPrevTouchPos = INIT_TOUCH_POS;
            mMovingPos = INIT_TOUCH_POS;
            mSlidePos = INIT_TOUCH_POS;
            mTouching = false;
            mSlideStart = false;
            mEndPointPos = new Vector2(ListTransform.position.x, ListTransform.position.y);

            ScrollerFingerID = -1;
            mSpeedCoefficient = speedCoefficient;
            mCanRevise = false;
        }
        public virtual void Tick()
        {
            Touch touch;
            Vector2 vector;
            float x = 0f;
            float y = 0f;
            if (Input.touchCount != 0)
            {
                // Only the last touch is followed. Screen.height 1920 with a design height of 1280
                // maps pixel 480 to 480 / 1920 * 1280 - 640 = -320.
                touch = Input.GetTouch(Input.touchCount - 1);
                if (this.ScrollerFingerID != touch.fingerId)
                {
                    this.ScrollerFingerID = touch.fingerId;
                    this.mTouching = false;
                    this.mPrevTouchPos = INIT_TOUCH_POS;
                }
                vector = TutorialManager.GetValidTouchPosition();
                x = vector.x / Screen.width * GlobalVars.GetScreenWidth() - GlobalVars.GetScreenWidth() / 2f;
                y = vector.y / Screen.height * GlobalVars.GetScreenHeight() - GlobalVars.GetScreenHeight() / 2f;
                // Inside the rectangle: Began stops any slide and records the start point, Moved
                // or Stationary start a drag past the threshold, and Ended or Canceled release a
                // drag if there was one.
                if (x <= (float)this.mScrollerRight && x >= (float)this.mScrollerLeft && y <= (float)this.mScrollerTop && y >= (float)this.mScrollerBottom)
                {
                    mCanRevise = true;
                    this.CurTouchPos = new Vector2(x, y);
                    if (touch.phase == TouchPhase.Began)
                    {
                        this.mSlideStart = false;
                        if (!this.mTouching && this.mPrevTouchPos == INIT_TOUCH_POS)
                        {
                            this.mPrevTouchPos = this.CurTouchPos;
                        }
                    }
                    else if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
                    {
                        // The start point must be set, so a touch that began outside the area
                        // never becomes a drag.
                        if (!this.mTouching && this.mPrevTouchPos != INIT_TOUCH_POS)
                        {
                            if (Vector2.Distance(this.CurTouchPos, this.mPrevTouchPos) > SCROLLER_TOUCHING_WIDTH)
                            {
                                this.mTouching = true;
                                this.mMovingPos = this.CurTouchPos;
                                if (this.mPressCallback != null)
                                {
                                    this.mPressCallback();
                                }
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
                    // Leaving the rectangle ends a drag as if the finger had been lifted.
                    mCanRevise = false;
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
            // The list follows the finger's y delta times the speed coefficient, and the delta is
            // kept as the slide's starting step.
            if (this.mTouching)
            {
                this.CurTouchPos = new Vector2(x, y);
                TransformExtension.AddY(this.ListTransform, (this.CurTouchPos.y - this.mMovingPos.y) * this.mSpeedCoefficient);
                this.mSlidePos = this.CurTouchPos - this.mMovingPos;
                this.mMovingPos = this.CurTouchPos;
            }
            // Each slide step scales mSlidePos by the share of the stop distance still left. With
            // 300 in total and 150 left, the step is half of it, until the list is within
            // STOP_STEP_WIDTH times the coefficient and snaps.
            if (this.mSlideStart)
            {
                float currentDistance = Vector2.Distance(this.mEndPointPos, new Vector2(this.ListTransform.position.x, this.ListTransform.position.y));
                Vector2 speed = Vector2.Lerp(this.mSlidePos, new Vector2(0f, 0f), 1f - currentDistance / this.mStopDistance) * this.mSpeedCoefficient;
                TransformExtension.AddY(this.ListTransform, speed.y);
                if (currentDistance < STOP_STEP_WIDTH * this.mSpeedCoefficient)
                {
                    TransformExtension.SetY(this.ListTransform, this.mEndPointPos.y);
                    this.mSlideStart = false;
                }
            }
        }
        /// <summary>
        /// End y is the current y plus ten times the last drag delta, clamped between mScrollerTopY
        /// and mScrollerTopY plus the content height minus the visible height. With topY 200, an
        /// area from -300 to 300 (600 high) and ten rows of 135 (1350), y stays within 200 to 950;
        /// from 500 with a delta of 30 the end is 800, the first step 30 and the stop distance 300.
        /// </summary>
        private void CalcEndPointPos()
        {
            this.mEndPointPos = new Vector2(this.ListTransform.position.x, this.ListTransform.position.y + this.mSlidePos.y * 10f);
            int borderWidth = this.mScrollerTop - this.mScrollerBottom;
            if (this.mScrollerTotalHeight > borderWidth)
            {
                if (this.mEndPointPos.y > this.mScrollerTopY + this.mScrollerTotalHeight - borderWidth)
                {
                    this.mEndPointPos.y = (float)(this.mScrollerTopY + this.mScrollerTotalHeight - borderWidth);
                }
            }
            else if (this.mEndPointPos.y > (float)(this.mScrollerTopY - this.mScrollerTotalHeight))
            {
                this.mEndPointPos.y = (float)(this.mScrollerTopY - this.mScrollerTotalHeight);
            }
            if (this.mEndPointPos.y < (float)this.mScrollerTopY)
            {
                this.mEndPointPos.y = (float)this.mScrollerTopY;
            }
            this.mSlidePos = this.mEndPointPos - new Vector2(this.ListTransform.position.x, this.ListTransform.position.y);
            this.mSlidePos /= 10f;
            this.mStopDistance = Vector2.Distance(this.mEndPointPos, new Vector2(this.ListTransform.position.x, this.ListTransform.position.y));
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
        /// Duplicate names are ignored. localPos.y is taken as a distance downward, so the frame's
        /// local y is its negative, and z is left unchanged. The content height becomes that
        /// distance plus the frame's height, so it marks the content's bottom only when frames
        /// arrive in top-to-bottom order.
        /// </summary>
        public void AddFrame(IVerticalScrollerFrame item, Vector3 localPos)
        {
            if (HaveFrame(item.GetName()))
            {
                return;
            }
            item.GetTransform().parent = this.ListTransform;
            TransformExtension.SetLocalX(item.GetTransform(), localPos.x);
            TransformExtension.SetLocalY(item.GetTransform(), -localPos.y);
            this.ScrollerList.Add(item);
            bool flag = this.mScrollerMap.Add(item.GetName());
            this.mScrollerTotalHeight = (int)localPos.y + item.GetItemHeight();
        }
        /// <summary>
        /// Whether the last touch Tick saw lay inside the touch area; the value stays unchanged
        /// while there are no touches.
        /// </summary>
        public bool CanRevise()
        {
            return mCanRevise;
        }
        /// <summary>
        /// Draws in the editor only when GlobalVars.drawTouchZone is set: a red horizontal line at
        /// mScrollerTopY across the screen width, and a green outline of the touch area.
        /// </summary>
        public void Gizmos()
        {
            if (GlobalVars.drawTouchZone)
            {
                UnityEngine.Gizmos.color = Color.red;
                UnityEngine.Gizmos.DrawLine(new Vector3((float)(-GlobalVars.GetScreenWidth() / 2), (float)this.mScrollerTopY, 0f), new Vector3((float)(GlobalVars.GetScreenWidth() / 2), (float)this.mScrollerTopY, 0f));
                UnityEngine.Gizmos.color = Color.green;
                UnityEngine.Gizmos.DrawLine(new Vector3((float)this.mScrollerLeft, (float)this.mScrollerTop, 0f), new Vector3((float)this.mScrollerLeft, (float)this.mScrollerBottom, 0f));
                UnityEngine.Gizmos.DrawLine(new Vector3((float)this.mScrollerRight, (float)this.mScrollerTop, 0f), new Vector3((float)this.mScrollerRight, (float)this.mScrollerBottom, 0f));
                UnityEngine.Gizmos.DrawLine(new Vector3((float)this.mScrollerLeft, (float)this.mScrollerTop, 0f), new Vector3((float)this.mScrollerRight, (float)this.mScrollerTop, 0f));
                UnityEngine.Gizmos.DrawLine(new Vector3((float)this.mScrollerLeft, (float)this.mScrollerBottom, 0f), new Vector3((float)this.mScrollerRight, (float)this.mScrollerBottom, 0f));
            }
        }
        /// <summary>
        /// Forgets frames and names only. The frames stay parented, and the content height and list
        /// position are kept.
        /// </summary>
        public void Reset()
        {
            this.ScrollerList.Clear();
            this.mScrollerMap.Clear();
        }
        /// <summary>
        /// Returns the list's world y, not a touch position, or 0 when the transform is null.
        /// </summary>
        public float GetCurTouchPos()
        {
            if (this.ListTransform != null)
            {
                return this.ListTransform.position.y;
            }
            return 0f;
        }
        /// <summary>
        /// Works on y despite the parameter name: clamps like the end point, jumps there at once,
        /// and syncs the end point so a slide in progress stops at the new y.
        /// </summary>
        public float ScrollerTransform(float x)
        {
            int borderWidth = this.mScrollerTop - this.mScrollerBottom;
            if (this.mScrollerTotalHeight > borderWidth)
            {
                if (x > (float)(this.mScrollerTopY + this.mScrollerTotalHeight - borderWidth))
                {
                    x = (float)(this.mScrollerTopY + this.mScrollerTotalHeight - borderWidth);
                }
            }
            else if (x > (float)(this.mScrollerTopY - this.mScrollerTotalHeight))
            {
                x = (float)(this.mScrollerTopY - this.mScrollerTotalHeight);
            }
            if (x < (float)this.mScrollerTopY)
            {
                x = (float)this.mScrollerTopY;
            }
            TransformExtension.SetY(this.ListTransform, x);
            mEndPointPos.y = this.ListTransform.position.y;
            return x;
        }
        /// <summary>
        /// Looks up by name only. Frames put into the list by AniVerticalScroller's ForceAdd or by
        /// its add animation are not in this set.
        /// </summary>
        public bool HaveFrame(string name)
        {
            return this.mScrollerMap.Contains(name);
        }
        /// <summary>
        /// Truncated to int. Moving the bottom also changes the visible height used by the clamps
        /// and by AniVerticalScroller's scroll-into-view bound.
        /// </summary>
        public void SetBottom(float bottom)
        {
            this.mScrollerBottom = (int)bottom;
        }

        // The per-frame drag and slide under the names the pages call it by.
        public void Update() { Tick(); }
        /// <summary>
        /// Tick is virtual, so on an AniVerticalScroller each of these also runs its add and remove
        /// animations.
        /// </summary>
        public void OnUpdate() { Tick(); }
        public void UpdateScroll() { Tick(); }
        public void updateInputManager() { Tick(); }
        public void UpdateWithoutInput() { Tick(); }
        public void __nbd4fc42a21f1f860a1030e6e() { Tick(); }
        // Whether the list is being dragged or is still sliding: frames take no taps then.
        public bool IsScrolling() { return IfRevised(); }
        public bool IsMoving() { return IfRevised(); }
        public bool isScrollering() { return IfRevised(); }
        public bool IsControlling() { return IfRevised(); }
        public bool CheckIsQuickMove() { return IfRevised(); }
        public bool IsPullDownIn() { return IfRevised(); }
        public bool IsTouching() { return IfRevised(); }
        public bool IsClicked() { return IfRevised(); }
        // Whether the last touch lies in the list's area: frames may take it.
        public bool IsTouched() { return CanRevise(); }
        public bool IsPressed() { return CanRevise(); }
        public bool IsFocused() { return CanRevise(); }
        public bool IsTouchInside() { return CanRevise(); }
        public bool PointerWasClicked() { return CanRevise(); }
        public bool IsChildInteractive() { return CanRevise(); }
        public bool isPointMoveValid() { return CanRevise(); }
        public bool CheckIsSlowMove() { return CanRevise(); }
        public bool IsScrollerEnabled() { return CanRevise(); }
        public bool IsBackToOriginal() { return CanRevise(); }
        public bool IsAutoScrolling() { return CanRevise(); }
        public bool HasMovedSinceLastEndMove() { return CanRevise(); }
        public bool NeedLoadFramePicture() { return CanRevise(); }
        // The list's scroll position, to be kept and given back later.
        public float GetCurrentPos() { return GetCurTouchPos(); }
        public float GetCurrentPosition() { return GetCurTouchPos(); }
        public float GetScrollPosition() { return GetCurTouchPos(); }
        public float GetScrollerPosition() { return GetCurTouchPos(); }
        public float GetScrollingPosition() { return GetCurTouchPos(); }
        public float GetPosY() { return GetCurTouchPos(); }
        public float GetCurrentPosY() { return GetCurTouchPos(); }
        public float GetVerticalPosition() { return GetCurTouchPos(); }
        // Moving the list to a kept position, clamped to its range.
        public float MoveDirectlyTo(float y) { return ScrollerTransform(y); }
        public float ScrollTo(float y) { return ScrollerTransform(y); }
        public float SetScrollPosition(float y) { return ScrollerTransform(y); }
        public float SetPosition(float y) { return ScrollerTransform(y); }
        public float JumpToAppointedPosY(float y) { return ScrollerTransform(y); }
        public float SetCurrentPosition(float y) { return ScrollerTransform(y); }
        public float RestrictScroller(float y) { return ScrollerTransform(y); }
        public float ScrollerAutoScroll(float y) { return ScrollerTransform(y); }
        public float AddItemVerticallyAtPositionByForce(float y) { return ScrollerTransform(y); }
        public float aokz(float y) { return ScrollerTransform(y); }
        // Removing every frame before the list is filled again.
        public void Clear() { Reset(); }
        public void ClearFrames() { Reset(); }
        public void ClearAllFrames() { Reset(); }
        public void ScrollerClearTargets() { Reset(); }
        public void ClearFrame() { Reset(); }
        // Whether a frame of that name is in the list already.
        public bool Contains(string name) { return HaveFrame(name); }
        public bool ContainsFrame(string name) { return HaveFrame(name); }
        public bool FindScrollFrameById(string name) { return HaveFrame(name); }
        public bool ScrollerITargetExist(string name) { return HaveFrame(name); }
        public bool isThisFrameAlreadyHere(string name) { return HaveFrame(name); }
        /// <summary>
        /// These three only test: nothing is added, and the result says whether the name is already
        /// present.
        /// </summary>
        public bool Add(string name) { return HaveFrame(name); }
        public bool aokz(string name) { return HaveFrame(name); }
        /// <summary>
        /// The id is turned into its string form, so it matches a frame whose name is that number.
        /// </summary>
        public bool IsScrollerFrameExisted(int id) { return HaveFrame("" + id); }
        public bool AddFrame(string name) { return HaveFrame(name); }
        public bool AddItem(string name) { return HaveFrame(name); }

        /// <summary>
        /// Whether a frame on that root object is in the list already.
        /// </summary>
        public bool IsChildAlreadyAdded(Transform root)
        {
            // Linear scan by reference, so it also finds frames whose names are not in the name
            // set.
            for (int i = 0; i < this.ScrollerList.Count; i++)
            {
                if (this.ScrollerList[i].GetTransform() == root)
                {
                    return true;
                }
            }
            return false;
        }
        // Adding a frame at a place in the list.
        public void AddScrollerFrame(IVerticalScrollerFrame item, Vector3 localPos) { AddFrame(item, localPos); }
        public void ScrollerAddTarget(IVerticalScrollerFrame item, Vector3 localPos) { AddFrame(item, localPos); }
        public void AddItem(IVerticalScrollerFrame item, Vector3 localPos) { AddFrame(item, localPos); }
        /// <summary>
        /// Like the others here, this adds the frame; a frame whose name is already present is left
        /// where it is.
        /// </summary>
        public void SetLocalPos(IVerticalScrollerFrame item, Vector3 localPos) { AddFrame(item, localPos); }
        public void SetFramePosition(IVerticalScrollerFrame item, Vector3 localPos) { AddFrame(item, localPos); }
        public void aokz(IVerticalScrollerFrame item, Vector3 localPos) { AddFrame(item, localPos); }
        // Drawing the touch area in the editor.
        public void DrawGizmos() { Gizmos(); }
        public void OnDrawGizmos() { Gizmos(); }
        public void DrawRectangle() { Gizmos(); }
        public void DrawDebugLine() { Gizmos(); }
        public void DrawLime() { Gizmos(); }
    }
}
