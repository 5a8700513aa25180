/*
 * Scrolls a container vertically by touch drags and, after release, coasts to a clamped end
 * position. Frames are virtualised: only frames in the visible index range get a pooled
 * GameObject, and frames leaving it return theirs to the pool. ProceedDeltaTranslation is meant to
 * run once per frame. It reads the latest touch in centred logic coordinates, updates the swipe
 * state, recomputes the visible range, moves the container and ticks the visible frames. AddFrame
 * deduplicates by identifier and sets the content end that AdjustY uses as the scroll limit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class VerticalScrollerBaseV2
    {
        /// <summary>
        /// A touch must travel more than 20 logic units from where it began before it scrolls, so
        /// taps don't move the list.
        /// </summary>
        protected const float SWIPE_DIS_FILTER = 20;
        /// <summary>
        /// On release, the last per-frame delta is projected 10 frames ahead to pick the coasting
        /// target.
        /// </summary>
        protected const float DECELERATION_MULTIPLIER = ((float)10);
        protected const float DEFAULT_SPEED_FACTOR = ((float)1);
        protected static readonly Vector2 INVALID_POINT = new Vector2(-100000000, -100000000);
        protected int m_centerY;
        protected int m_frameGap;
        protected int m_leftEnd;
        protected int m_rightEnd;
        protected int m_topEnd;
        protected int m_bottomEnd;
        protected int m_centerOffset;
        protected int m_itemsNotInStage;
        protected int m_gapY;
        protected int m_columeCount;
        protected int m_upperResIdx;
        protected int m_lowerResIdx;
        protected List<GameObject> m_resourcePool;
        protected List<IVerticalScrollerFrameV2> m_frames;
        protected HashSet<string> m_contained;
        protected Transform m_container;
        protected Vector2 m_startPoint;
        protected Vector2 m_endPoint;
        protected Vector2 m_startPointBuff;
        protected Vector2 m_deltaTranslation;
        protected bool m_bSwiping;
        protected bool m_bDecelerating;
        protected Vector2 m_endDeceleratingPos;
        protected float m_endDeceleratingDis;
        protected int m_currentFingerId;
        protected float m_speedFactor;
        protected int m_endIdx;

        /// <summary>
        /// True while the latest touch is inside the bounds, even before the swipe threshold.
        /// m_bSwiping is true only once the threshold is passed.
        /// </summary>
        protected bool m_isSwiping;

        public VerticalScrollerBaseV2(Transform container, int centerY, int frameGap, int left, int right, int top, int bottom, float speedFactor, int centerOffset, int itemsNotInStage, int frameHeight, int frameWidth)
        {
            this.m_container = container;
            this.m_centerY = centerY;
            this.m_frameGap = frameGap;
            this.m_leftEnd = left;
            this.m_rightEnd = right;
            this.m_topEnd = top;
            this.m_bottomEnd = bottom;
            this.m_centerOffset = centerOffset;
            this.m_itemsNotInStage = itemsNotInStage;
            this.m_gapY = frameHeight;
            this.m_columeCount = frameWidth;
            this.m_resourcePool = new List<GameObject>();
            this.m_frames = new List<IVerticalScrollerFrameV2>();
            this.m_contained = new HashSet<string>();
            // -999 differs from any clamped index, so the first update always recomputes the
            // range.
            this.m_lowerResIdx = -999;
            this.m_upperResIdx = -999;
            // The container starts at centerY, the lowest y that AdjustY allows.
            this.m_container.position = new Vector3(0f, this.m_centerY, 0f);
            this.m_startPoint = INVALID_POINT;
            this.m_endPoint = INVALID_POINT;
            this.m_startPointBuff = INVALID_POINT;
            this.m_deltaTranslation = INVALID_POINT;
            this.m_bSwiping = false;
            this.m_bDecelerating = false;
            this.m_endDeceleratingPos = new Vector2(this.m_container.position.x, this.m_container.position.y);
            this.m_currentFingerId = -1;
            this.m_speedFactor = speedFactor;
            this.m_isSwiping = false;
        }

        public void ProceedDeltaTranslation()
        {
            int inStageInvisibleCount = 0;
            if (Input.touchCount != 0)
            {
                Touch nowTouch = Input.GetTouch(Input.touchCount - 1);
                // A new finger restarts detection, so it cannot continue another finger's swipe.
                if (this.m_currentFingerId != nowTouch.fingerId)
                {
                    this.m_currentFingerId = nowTouch.fingerId;
                    this.m_bSwiping = false;
                    this.m_startPointBuff = INVALID_POINT;
                }

                Vector2 correctMousePosition = TutorialManager.GetValidTouchPosition();
                // Maps pixels to centred logic units. On a 1080-pixel-wide screen with logic width
                // 640, x 810 becomes 810/1080 × 640 - 320 = 160.
                float screenX = correctMousePosition.x / ((float)Screen.width) * GlobalVars.GetLogicWidth() - ((float)GlobalVars.GetLogicWidth() / 2);
                float screenY = correctMousePosition.y / ((float)Screen.height) * GlobalVars.GetLogicHeight() - ((float)GlobalVars.GetLogicHeight() / 2);
                if (screenX <= this.m_rightEnd && screenX >= this.m_leftEnd && screenY <= this.m_topEnd && screenY >= this.m_bottomEnd)
                {
                    this.m_isSwiping = true;
                    this.m_endPoint = new Vector2(screenX, screenY);
                    // A new touch stops any coasting and records where the swipe threshold is
                    // measured from.
                    if (nowTouch.phase == TouchPhase.Began)
                    {
                        this.m_bDecelerating = false;
                        if (!this.m_bSwiping)
                        {
                            this.m_startPointBuff = this.m_endPoint;
                        }
                    }
                    else if (nowTouch.phase == TouchPhase.Moved || nowTouch.phase == TouchPhase.Stationary)
                    {
                        if (!this.m_bSwiping)
                        {
                            // Once past the threshold, the start point resets to the current
                            // point, so the first 20 units are not applied as movement.
                            if (Vector2.Distance(this.m_endPoint, this.m_startPointBuff) > SWIPE_DIS_FILTER)
                            {
                                this.m_bSwiping = true;
                                this.m_startPoint = this.m_endPoint;
                            }
                        }
                    }
                    else if (nowTouch.phase == TouchPhase.Ended || nowTouch.phase == TouchPhase.Canceled)
                    {
                        if (this.m_bSwiping)
                        {
                            this.m_bSwiping = false;
                            this.m_startPointBuff = INVALID_POINT;
                            EndSwipe();
                        }
                    }
                }
                else
                {
                    this.m_isSwiping = false;
                    if (this.m_bSwiping)
                    {
                        this.m_bSwiping = false;
                        this.m_startPointBuff = INVALID_POINT;
                        EndSwipe();
                    }
                }
            }
            else
            {
                this.m_isSwiping = false;
            }
            // With gapY 100, centerOffset 0 and itemsNotInStage 3, a container y of 250 gives
            // Floor(2.5) × 3 = 6. The lower bound uses Ceil and adds itemsNotInStage - 1. Both are
            // clamped to the frame list.
            int newUpperResIdx = (int)Mathf.Clamp(Mathf.Floor((GetYPosition() - m_centerOffset) / m_gapY) * m_itemsNotInStage, 0, this.m_frames.Count - 1);
            int newLowerResIdx = (int)Mathf.Clamp(Mathf.Ceil((GetYPosition() - m_centerOffset + m_columeCount) / m_gapY) * m_itemsNotInStage + m_itemsNotInStage - 1, 0, this.m_frames.Count - 1);
            if (newUpperResIdx != this.m_upperResIdx || newLowerResIdx != this.m_lowerResIdx)
            {
                // Frames before and after the range give up their objects. Frames whose
                // ShouldDisplay is true are skipped in all three loops.
                for (inStageInvisibleCount = 0; inStageInvisibleCount < newUpperResIdx; ++inStageInvisibleCount)
                {
                    if (0 <= inStageInvisibleCount && inStageInvisibleCount < this.m_frames.Count)
                    {
                        if (!this.m_frames[inStageInvisibleCount].ShouldDisplay())
                        {
                            OnFrameInvisible(this.m_frames[inStageInvisibleCount]);
                        }
                    }
                }
                for (inStageInvisibleCount = newLowerResIdx + 1; inStageInvisibleCount < this.m_frames.Count; ++inStageInvisibleCount)
                {
                    if (0 <= inStageInvisibleCount && inStageInvisibleCount < this.m_frames.Count)
                    {
                        if (!this.m_frames[inStageInvisibleCount].ShouldDisplay())
                        {
                            OnFrameInvisible(this.m_frames[inStageInvisibleCount]);
                        }
                    }
                }
                // OnFrameVisible returns early for a frame that already holds an object, so
                // repeating frames is harmless.
                for (inStageInvisibleCount = newUpperResIdx; inStageInvisibleCount <= newLowerResIdx; ++inStageInvisibleCount)
                {
                    if (inStageInvisibleCount < 0 || inStageInvisibleCount >= this.m_frames.Count)
                    {
                        continue;
                    }
                    if (!this.m_frames[inStageInvisibleCount].ShouldDisplay())
                    {
                        OnFrameVisible(this.m_frames[inStageInvisibleCount]);
                    }
                }
                this.m_upperResIdx = newUpperResIdx;
                this.m_lowerResIdx = newLowerResIdx;
            }
            if (this.m_bSwiping)
            {
                // Applies only the movement since last frame, times the speed factor. The delta is
                // kept so that EndSwipe can coast from it.
                this.m_container.AddWorldY((this.m_endPoint.y - this.m_startPoint.y) * this.m_speedFactor);
                m_deltaTranslation = (this.m_endPoint - this.m_startPoint);
                this.m_startPoint = this.m_endPoint;
            }
            if (this.m_bDecelerating)
            {
                float distance = Vector2.Distance(this.m_endDeceleratingPos, new Vector2(this.m_container.position.x, this.m_container.position.y));
                // Speed fades with remaining distance. At the start, t is 0 and the full last
                // delta applies; with half the distance left, half applies.
                Vector2 velocity = Vector2.Lerp(m_deltaTranslation, new Vector2(0, 0), (1 - distance / this.m_endDeceleratingDis)) * this.m_speedFactor;
                this.m_container.AddWorldY(velocity.y);
                // Within one speedFactor of the target, it snaps there and stops coasting.
                if (distance < DEFAULT_SPEED_FACTOR * this.m_speedFactor)
                {
                    this.m_container.SetWorldY(this.m_endDeceleratingPos.y);
                    this.m_bDecelerating = false;
                }
            }
            for (inStageInvisibleCount = this.m_upperResIdx; inStageInvisibleCount <= this.m_lowerResIdx; ++inStageInvisibleCount)
            {
                if (inStageInvisibleCount >= 0 && inStageInvisibleCount < this.m_frames.Count)
                {
                    // A touch inside the bounds that is neither swiping nor coasting counts as a
                    // press on every visible frame.
                    if (!this.m_bSwiping && !this.m_bDecelerating && this.m_isSwiping)
                    {
                        this.m_frames[inStageInvisibleCount].OnFramePressing();
                    }
                    else
                    {
                        this.m_frames[inStageInvisibleCount].OnFrameActive();
                    }
                }
            }
        }

        private void EndSwipe()
        {
            // With a last delta of 8 and y 300, the target is 380 before clamping. The delta is
            // then recomputed from the clamped target, divided by 10, so coasting stops at the
            // limit.
            this.m_endDeceleratingPos = new Vector2(this.m_container.position.x, this.m_container.position.y + this.m_deltaTranslation.y * DECELERATION_MULTIPLIER);
            this.m_endDeceleratingPos.y = AdjustY((int)this.m_endDeceleratingPos.y);
            this.m_deltaTranslation = this.m_endDeceleratingPos - new Vector2(this.m_container.position.x, this.m_container.position.y);
            this.m_deltaTranslation /= DECELERATION_MULTIPLIER;
            this.m_endDeceleratingDis = Vector2.Distance(this.m_endDeceleratingPos, new Vector2(this.m_container.position.x, this.m_container.position.y));
            // If the clamp leaves the target equal to the current y, as when already at a limit,
            // no coasting starts.
            if (this.m_endDeceleratingDis == 0)
            {
                this.m_bDecelerating = false;
            }
            else
            {
                this.m_bDecelerating = true;
            }
        }

        public void AddFrame(IVerticalScrollerFrameV2 frame, Vector3 relativePosition)
        {
            // A duplicate identifier is ignored, including its position.
            if (Contains(frame.GetIdentifier()))
            {
                return;
            }
            frame.SetRelativePos(relativePosition);
            this.m_frames.Add(frame);
            bool contained = this.m_contained.Add(frame.GetIdentifier());
            // Overwritten by each added frame. A frame at y 400 with height 120 and frameGap 10
            // sets 530.
            this.m_endIdx = (int)relativePosition.y + frame.GetHeight() + m_frameGap;
        }

        public bool IsInEffect()
        {
            return this.m_bDecelerating || this.m_bSwiping;
        }

        public bool HasPressed()
        {
            return this.m_isSwiping;
        }

        public void DrawGizmos()
        {
            if (GlobalVars.DEBUG_MODE == true)
            {
                Gizmos.color = Color.red;
                Gizmos.DrawLine(new Vector3(-GlobalVars.GetLogicWidth() / 2, this.m_centerY, 0f), new Vector3(GlobalVars.GetLogicWidth() / 2, this.m_centerY, 0f));
                Gizmos.color = Color.green;
                Gizmos.DrawLine(new Vector3(this.m_leftEnd, this.m_topEnd, 0f), new Vector3(this.m_leftEnd, this.m_bottomEnd, 0f));
                Gizmos.DrawLine(new Vector3(this.m_rightEnd, this.m_topEnd, 0f), new Vector3(this.m_rightEnd, this.m_bottomEnd, 0f));
                Gizmos.DrawLine(new Vector3(this.m_leftEnd, this.m_topEnd, 0f), new Vector3(this.m_rightEnd, this.m_topEnd, 0f));
                Gizmos.DrawLine(new Vector3(this.m_leftEnd, this.m_bottomEnd, 0f), new Vector3(this.m_rightEnd, this.m_bottomEnd, 0f));
            }
        }

        /// <summary>
        /// Pooled objects are destroyed, and frames still holding an object are disposed. Resetting
        /// the range to -999 makes the next update re-evaluate visibility.
        /// </summary>
        public void Clear()
        {
            for (int idx = 0; idx < this.m_resourcePool.Count; idx++)
            {
                GameObject.Destroy(this.m_resourcePool[idx]);
            }
            for (int idx = 0; idx < this.m_frames.Count; idx++)
            {
                if (this.m_frames[idx].GetTransform() != null)
                {
                    this.m_frames[idx].Dispose();
                }
            }
            this.m_resourcePool.Clear();
            this.m_frames.Clear();
            this.m_contained.Clear();
            this.m_lowerResIdx = -999;
            this.m_upperResIdx = -999;
        }

        public float GetYPosition()
        {
            return this.m_container.position.y;
        }

        /// <summary>
        /// The container gets the clamped value, and the coasting target follows it so an active
        /// coast doesn't pull back. The requested y is returned, not the clamped one.
        /// </summary>
        public float SetYPosition(float y)
        {
            this.m_container.SetWorldY(AdjustY((int)y));
            this.m_endDeceleratingPos.y = this.m_container.position.y;
            return y;
        }

        public bool Contains(string identifier)
        {
            return this.m_contained.Contains(identifier);
        }

        /// <summary>
        /// Clamps y to [centerY, centerY + content - viewport]. With top 200, bottom -200, m_endIdx
        /// 1000 and centerY 150, the limit is 750: 900 gives 750 and 100 gives 150. Content no
        /// taller than the viewport pins y to centerY.
        /// </summary>
        private float AdjustY(int y)
        {
            float relativeBottomEnd = m_topEnd - m_bottomEnd;
            if (this.m_endIdx > relativeBottomEnd)
            {
                y = (int)Mathf.Min(y, this.m_centerY + this.m_endIdx - relativeBottomEnd);
            }
            else
            {
                y = (int)Mathf.Min(y, this.m_centerY - this.m_endIdx);
            }
            return Mathf.Max(y, this.m_centerY);
        }

        private void OnFrameVisible(IVerticalScrollerFrameV2 frame)
        {
            Transform objTransform = frame.GetTransform();
            if (objTransform != null)
            {
                return;
            }
            GameObject newResourceObj;
            // A new instance is created only when the pool is empty; otherwise the first pooled
            // object is reused.
            if (this.m_resourcePool.Count < 1)
            {
                newResourceObj = frame.CreateNewInstance();
                newResourceObj.transform.parent = this.m_container;
                this.m_resourcePool.Add(newResourceObj);
            }
            GameObject resourceObj = this.m_resourcePool[0];
            resourceObj.transform.SetX(frame.GetRelativePos().x);
            // Frame y is measured downward, so the object is placed at the negated value.
            resourceObj.transform.SetY(-frame.GetRelativePos().y);
            this.m_resourcePool.RemoveAt(0);
            resourceObj.SetActive(true);
            frame.SetTransform(resourceObj.transform);
        }

        private void OnFrameInvisible(IVerticalScrollerFrameV2 frame)
        {
            Transform objTransform = frame.GetTransform();
            if (objTransform == null)
            {
                return;
            }
            // The object is deactivated and pooled, and the frame's reference is cleared so
            // OnFrameVisible can give it one again.
            objTransform.gameObject.SetActive(false);
            this.m_resourcePool.Add(objTransform.gameObject);
            frame.SetTransform(null);
        }

        public void SetBottomEnd(float bottomEnd)
        {
            // Truncated to int. This moves both the touch area's bottom edge and the viewport
            // height that AdjustY uses.
            this.m_bottomEnd = (int)bottomEnd;
        }

        // The calls under the names the equipment box uses.
        public void TouchAllChildFrame() { ProceedDeltaTranslation(); }
        public void Reset() { Clear(); }
        public bool IsExistingFrameInScroller(string identifier) { return Contains(identifier); }
        public void AddChildFrame(IVerticalScrollerFrameV2 frame, Vector3 relativePosition) { AddFrame(frame, relativePosition); }
        public void DrawScrollerActiveRange() { DrawGizmos(); }
        public void SetActiveAreaBottom(float bottomEnd) { SetBottomEnd(bottomEnd); }
        public float GetCurrentScrollerThrottlePulledOffset() { return GetYPosition(); }
        public float SetCurrentScrollerThrottlePulledOffsetAndAdjust(float y) { return SetYPosition(y); }
    }
}
