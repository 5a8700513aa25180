/*
 * Turns the raw touch stream into slide, tap and multi-tap callbacks for one set of listeners.
 * CheckUpdate must run once per frame. It first runs the multi-tap check on raw touch positions,
 * then follows the last touch, recording where it began and ended in the positions
 * TutorialManager.ScreenPointToTouchPoint gives. While a touch is held it reports signed offsets
 * from the start; on release it reports a slide in the dominant direction, with whether the slide
 * passed the ignore range, then clears both positions. Slide and began/ended callbacks run only
 * while TutorialGeneralLogic.IsInTraining() is true.
 */
using UnityEngine;

namespace QuavaVan
{
    public class Gesture
    {
        public const int DEFAULT_RANGE = 200;

        /// <summary>
        /// Latest converted position of the followed touch; GetTouchPos and IsTouchPosInside read
        /// it.
        /// </summary>
        Vector2 _touchPos;
        Vector2 _beginPos;
        Vector2 _endPos;
        /// <summary>
        /// True between the began phase and the ended or cancelled phase of the followed touch;
        /// SetTouchEnded can clear it early.
        /// </summary>
        bool _isBegan;
        /// <summary>
        /// -1 until a touch is seen; a different id in the last slot restarts tracking.
        /// </summary>
        int _fingerID;
        System.Action<bool> _onLeftSlide;
        System.Action<bool> _onRightSlide;
        System.Action<float> _onHorizontalSliding;
        /// <summary>
        /// A released slide longer than this in x is reported as having passed the range; the
        /// constructor sets 1.
        /// </summary>
        float _ignoreHorizontalRange;
        System.Action<bool> _onDownSlide;
        System.Action<bool> _onUpSlide;
        System.Action<float> _onVerticalSliding;
        float _ignoreVerticalRange;
        System.Action _onTouchBegan;
        System.Action _onTouchEnded;
        System.Action _onMultiTap;
        System.Action _onMultiTapEnded;
        System.Action _onTap;
        /// <summary>
        /// Raw pixel distance allowed between the first two touches for a multi-tap; 0 until
        /// InitMutiTapFrame runs.
        /// </summary>
        float _multiTapRange;
        /// <summary>
        /// Keeps the multi-tap callback to one call per press and blocks the single-tap callback
        /// until every finger is lifted.
        /// </summary>
        bool _isMultiTapping;

        /// <summary>
        /// Multi-tap callbacks and range keep their defaults here (null callbacks, range 0), so two
        /// touches count as a multi-tap only at the same pixel.
        /// </summary>
        public Gesture()
        {
            this._touchPos = Vector2.zero;
            this._beginPos = Vector2.zero;
            this._endPos = Vector2.zero;
            this._isBegan = false;
            this._fingerID = -1;
            this._onLeftSlide = null;
            this._onRightSlide = null;
            this._onHorizontalSliding = null;
            this._ignoreHorizontalRange = 1;
            this._onDownSlide = null;
            this._onUpSlide = null;
            this._onVerticalSliding = null;
            this._ignoreVerticalRange = 1;

            this._onTouchBegan = null;
            this._onTouchEnded = null;
        }

        /// <summary>
        /// Each call replaces the earlier horizontal listeners and range; there is one slot per
        /// direction.
        /// </summary>
        public void AddSlideHorizontalListener(float ignoreRange, System.Action<bool> onLeftSlide, System.Action<bool> onRightSlide, System.Action<float> onHorizontalSliding = null)
        {
            this._onLeftSlide = onLeftSlide;
            this._onRightSlide = onRightSlide;
            this._onHorizontalSliding = onHorizontalSliding;
            this._ignoreHorizontalRange = ignoreRange;
        }

        public void AddSlideVerticalListener(float ignoreRange, System.Action<bool> onDownSlide, System.Action<bool> onUpSlide, System.Action<float> onVerticalSliding = null)
        {
            this._onDownSlide = onDownSlide;
            this._onUpSlide = onUpSlide;
            this._onVerticalSliding = onVerticalSliding;
            this._ignoreVerticalRange = ignoreRange;
        }

        public void AddTouchBeganListener(System.Action onTouchBegan)
        {
            this._onTouchBegan = onTouchBegan;
        }

        public void AddTouchEndedListener(System.Action onTouchEnded)
        {
            this._onTouchEnded = onTouchEnded;
        }

        public void CheckUpdate()
        {
            // Multi-tap runs before tracking, so on a frame where a lone finger lifts, onTap runs
            // before the ended callback.
            UpdateMultiTap();
            if (Input.touchCount != 0)
            {
                // Slides follow only the last touch in the list.
                Touch touch = Input.GetTouch(Input.touchCount - 1);

                // A new finger in the last slot drops the old start and end, so a slide never
                // mixes two fingers.
                if (this._fingerID != touch.fingerId)
                {
                    this._fingerID = touch.fingerId;
                    this._isBegan = false;
                    this._beginPos = Vector2.zero;
                    this._endPos = Vector2.zero;
                }

                _touchPos = TutorialManager.ScreenPointToTouchPoint();

                if (touch.phase == TouchPhase.Began)
                {
                    // A repeated began keeps the first start position.
                    if (!this._isBegan)
                    {
                        this._isBegan = true;
                        this._beginPos = this._touchPos;
                        this._endPos = this._beginPos;
                    }

                    if (this._onTouchBegan != null)
                    {
                        if (TutorialGeneralLogic.IsInTraining())
                        {
                            this._onTouchBegan();
                        }
                    }
                }
                else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    // A cancel also closes the slide, so a cancelled touch can still be reported
                    // as a slide in the pass below; only Ended runs the ended callback.
                    if (this._isBegan)
                    {
                        this._isBegan = false;
                        this._endPos = this._touchPos;
                    }

                    if (touch.phase == TouchPhase.Ended)
                    {
                        if (this._onTouchEnded != null)
                        {
                            if (TutorialGeneralLogic.IsInTraining())
                            {
                                this._onTouchEnded();
                            }
                        }
                    }
                }
            }

            // This block also runs on frames with no touch; with begin and end both zero, every
            // difference is 0 and the strict > 0 and < 0 tests call nothing.
            if (!this._isBegan)
            {
                if (TutorialGeneralLogic.IsInTraining())
                {
                    float xDistance = Mathf.Abs(this._endPos.x - this._beginPos.x);
                    float yDistance = Mathf.Abs(this._endPos.y - this._beginPos.y);
                    // Example: begin (100,100) and end (400,150) give an x distance of 300 against
                    // a y distance of 50. Only the right slide fires, with true when 300 exceeds
                    // the horizontal ignore range. When the x and y distances are equal, both a
                    // horizontal and a vertical callback can fire.
                    if (xDistance >= yDistance && this._endPos.x - this._beginPos.x > 0 && this._onRightSlide != null)
                    {
                        this._onRightSlide(this._endPos.x - this._beginPos.x > this._ignoreHorizontalRange);
                    }
                    if (xDistance >= yDistance && this._endPos.x - this._beginPos.x < 0 && this._onLeftSlide != null)
                    {
                        this._onLeftSlide(this._endPos.x - this._beginPos.x < -this._ignoreHorizontalRange);
                    }
                    // A positive y difference goes to the down listener and a negative one to the
                    // up listener.
                    if (yDistance >= xDistance && this._endPos.y - this._beginPos.y > 0 && this._onDownSlide != null)
                    {
                        this._onDownSlide(this._endPos.y - this._beginPos.y > this._ignoreVerticalRange);
                    }
                    if (yDistance >= xDistance && this._endPos.y - this._beginPos.y < 0 && this._onUpSlide != null)
                    {
                        this._onUpSlide(this._endPos.y - this._beginPos.y < -this._ignoreVerticalRange);
                    }
                    // Clearing happens only inside the training check, so outside training a
                    // finished slide stays stored until a new touch or finger resets it.
                    this._beginPos = Vector2.zero;
                    this._endPos = Vector2.zero;
                }
            }
            else
            {
                if (TutorialGeneralLogic.IsInTraining())
                {
                    // While a touch is held, signed offsets from the start to the current position
                    // are sent on each frame they are non-zero.
                    float xDistance = Mathf.Abs(this._touchPos.x - this._beginPos.x);
                    float yDistance = Mathf.Abs(this._touchPos.y - this._beginPos.y);
                    if (xDistance > 0 && this._onHorizontalSliding != null)
                    {
                        this._onHorizontalSliding(this._touchPos.x - this._beginPos.x);
                    }
                    if (yDistance > 0 && this._onVerticalSliding != null)
                    {
                        this._onVerticalSliding(this._touchPos.y - this._beginPos.y);
                    }
                }
            }
        }

        /// <summary>
        /// Listens for two fingers down within range of each other (a multi-tap); the ended
        /// callback follows once every finger is lifted, and a lone finger lifted calls onTap.
        /// </summary>
        public void InitMutiTapFrame(float range, System.Action onMultiTap, System.Action onMultiTapEnded, System.Action onTap)
        {
            this._multiTapRange = range;
            this._onMultiTap = onMultiTap;
            this._onMultiTapEnded = onMultiTapEnded;
            this._onTap = onTap;
            this._isMultiTapping = false;
        }

        private void UpdateMultiTap()
        {
            // Uses the first two touches' raw pixel positions, unlike the converted position used
            // for slides.
            if (Input.touchCount >= 2)
            {
                if (!this._isMultiTapping && Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position) <= this._multiTapRange)
                {
                    this._isMultiTapping = true;
                    if (this._onMultiTap != null)
                    {
                        this._onMultiTap();
                    }
                }
            }
            else if (Input.touchCount == 1)
            {
                // After a multi-tap, lifting one finger leaves one touch with _isMultiTapping
                // still true, so no tap is sent.
                if (!this._isMultiTapping && Input.GetTouch(0).phase == TouchPhase.Ended && this._onTap != null)
                {
                    this._onTap();
                }
            }
            else if (this._isMultiTapping)
            {
                // With no touches left, the multi-tap ends once and its ended callback runs.
                this._isMultiTapping = false;
                if (this._onMultiTapEnded != null)
                {
                    this._onMultiTapEnded();
                }
            }
        }

        public Vector2 GetTouchPos()
        {
            return this._touchPos;
        }

        //锚点左下角
        public bool IsTouchPosInside(Vector2 anchor_left_bottom, float sizeX, float sizeY)
        {
            // The rectangle is given in design units from the bottom-left, and each edge becomes a
            // fraction of the design size. With a design width of 1280, x 640 and width 128 give a
            // left edge of 0.5 and a right edge of 0.6.
            float leftBoundary = anchor_left_bottom.x / GlobalVars.GetRealWidth();
            float rightBoundary = (anchor_left_bottom.x + sizeX) / GlobalVars.GetRealWidth();
            float bottomBoundary = anchor_left_bottom.y / GlobalVars.GetRealHeight();
            float topBoundary = (anchor_left_bottom.y + sizeY) / GlobalVars.GetRealHeight();

            // Horizontal edges are scaled about the screen centre: with a scale of 0.8, the right
            // edge of 0.6 becomes 0.1*0.8+0.5 = 0.58.
            leftBoundary = (leftBoundary - 0.5f) * GlobalVars.GetBgWidthToScreenWidthScale() + 0.5f;
            rightBoundary = (rightBoundary - 0.5f) * GlobalVars.GetBgWidthToScreenWidthScale() + 0.5f;

            // The touch's y is flipped against the screen height before it is compared with the
            // edges as a fraction of the screen.
            Vector2 posInScreenPercent = new Vector2(this._touchPos.x, Screen.height - this._touchPos.y);
            // Edges are inclusive, so a touch exactly on one counts as inside.
            if (posInScreenPercent.x / Screen.width < leftBoundary 
                || posInScreenPercent.x / Screen.width > rightBoundary 
                || posInScreenPercent.y / Screen.height < bottomBoundary
                || posInScreenPercent.y / Screen.height > topBoundary)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears the held state. The end position is stored only at release, so the next
        /// CheckUpdate sees zero movement, reports no slide and (in training) clears the stored
        /// positions.
        /// </summary>
        public void SetTouchEnded()
        {
            this._isBegan = false;
        }

        /// <summary>
        /// Nothing here turns recognition off, so a gesture always recognises and enabling it
        /// leaves it as it is.
        /// </summary>
        public void EnableGestureRecognize()
        {
        }
    }
}
