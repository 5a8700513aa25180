/*
 * Moves a tilted camera transform as a touch-scrolled map view. The constructor turns the
 * background bounds into the range the camera's x and y may take. Update, called once per frame,
 * turns a one-finger drag inside the HUD rectangle into movement and, on release, starts a glide;
 * TargetTo can also start one. Clamping goes through __UpdateCameraPosX and __UpdateCameraPosY,
 * and z is kept at _leftTopDiff times y plus _farClipPlane so that depth follows height.
 */
using UnityEngine;

namespace QuavaVan
{
    public class MoveScrollerBase_V4
    {
        /// <summary>
        /// Sentinel meaning no position recorded; the anchor is tested against it.
        /// </summary>
        protected static readonly Vector2 DEFAULT_POS = new Vector2(-100000000, -100000000);
        /// <summary>
        /// Distance in UI units a finger must move from its anchor before a touch becomes a drag.
        /// </summary>
        protected const float TOUCH_DELETE_MIN_LENGTH = 20;
        /// <summary>
        /// A glide's target lies this many velocity steps ahead, and the glide velocity is the
        /// offset to the target divided by it.
        /// </summary>
        protected const float SCROLLER_VELOCITY = 15;
        protected const float CAMERA_NEAR = 1;
        protected float _farClipPlane = 1000;

        protected Transform _transform;
        protected float _gridWidth;
        protected float _gridHeight;
        protected float _leftTopDiff;
        protected float _hudLeft;
        protected float _hudRight;
        protected float _hudBottom;
        protected float _hudTop;
        protected float _bgLeft;
        protected float _bgRight;
        protected float _bgBottom;
        protected float _bgTop;
        protected float _colliderLeft;
        protected float _colliderRight;
        protected float _colliderBottom;
        protected float _colliderTop;
        /// <summary>
        /// Slack in UI units: it narrows the camera range, and it lets a drag overshoot that range
        /// by the same amount.
        /// </summary>
        protected float _safeArea = 10;

        protected Vector2 _touchCurrPos;
        protected Vector2 _touchPrevPos;
        protected Vector2 _touchAnchorPos;
        protected Vector2 _scrollerReplyVelocity;
        protected bool _bScrolling;
        protected bool _bInertia;
        protected Vector2 _targetPos;
        /// <summary>
        /// Distance to _targetPos when the glide began; glide speed shrinks with the share of it
        /// already covered.
        /// </summary>
        protected float _targetDist;
        protected int _fingerId;
        protected float _scale;

        public MoveScrollerBase_V4(Transform trans, float gridWidth, float gridHeight, float hudLeft, float hudRight, float hudTop, float hudBottom, float bgLeft, float bgRight, float bgTop, float bgBottom, float scale)
        {
            _transform = trans;
            _gridWidth = gridWidth;
            // Grid height is foreshortened by the sine of the x tilt; _leftTopDiff, the tangent of
            // that tilt, is the factor that ties z to y.
            _gridHeight = gridHeight * Mathf.Sin(trans.localEulerAngles.x * Mathf.Deg2Rad);
            _leftTopDiff = Mathf.Tan(trans.localEulerAngles.x * Mathf.Deg2Rad);
            _hudLeft = hudLeft;
            _hudRight = hudRight;
            _hudBottom = hudBottom;
            _hudTop = hudTop;

            int uiWidth = GlobalVars.UI_WIDTH;
            int uiHEIGHT = GlobalVars.UI_HEIGHT;

            if (bgLeft < -_gridWidth / 2)
            {
                _bgLeft = -_gridWidth / 2;
            }
            else
            {
                _bgLeft = bgLeft;
            }

            if (bgRight > _gridWidth / 2)
            {
                _bgRight = _gridWidth / 2;
            }
            else
            {
                _bgRight = bgRight;
            }

            if (bgTop > _gridHeight / 2)
            {
                _bgTop = _gridHeight / 2;
            }
            else
            {
                _bgTop = bgTop;
            }

            if (bgBottom < -_gridHeight / 2)
            {
                _bgBottom = -_gridHeight / 2;
            }
            else
            {
                _bgBottom = bgBottom;
            }

            // The camera range is the negated background bounds, pulled in by the safe area and
            // half the UI size. For example, bgLeft -500, bgRight 500, safe area 10 and UI width
            // 960 give -(500-10-480) = -10 and 10. The halving is integer division.
            _colliderLeft = -(_bgRight - _safeArea - uiWidth / 2);
            _colliderRight = -(_bgLeft + _safeArea + uiWidth / 2);
            _colliderTop = -(_bgBottom + _safeArea + uiHEIGHT / 2);
            _colliderBottom = -(_bgTop - _safeArea - uiHEIGHT / 2);

            // A background narrower than the screen inverts the range: bgLeft -200 and bgRight 200
            // give 290 and -290. Both edges then collapse to the midpoint, 0, and the camera
            // cannot move on that axis.
            if (_colliderLeft > _colliderRight)
            {
                _colliderRight = (_colliderLeft + _colliderRight) / 2f;
                _colliderLeft = _colliderRight;
            }

            if (_colliderTop < _colliderBottom)
            {
                _colliderTop = (_colliderBottom + _colliderTop) / 2f;
                _colliderBottom = _colliderTop;
            }

            _transform.SetPosX((_colliderLeft + _colliderRight) / 2);
            _transform.SetPosY((_colliderBottom + _colliderTop) / 2);
            _transform.SetPosZ(_leftTopDiff * _transform.position.y + _farClipPlane);
            _touchCurrPos = DEFAULT_POS;
            _touchPrevPos = DEFAULT_POS;
            _touchAnchorPos = DEFAULT_POS;
            _scrollerReplyVelocity = DEFAULT_POS;
            _bScrolling = false;
            _bInertia = false;

            _targetPos = new Vector2(_transform.position.x, _transform.position.y);
            _fingerId = -1;
            _scale = scale;
        }

        /// <summary>
        /// Jumps without gliding; the inputs are truncated to whole units before clamping.
        /// </summary>
        public void UpdateCameraPos(float x, float y)
        {
            x = __UpdateCameraPosX((int)x);
            y = __UpdateCameraPosY((int)y);
            _transform.SetPosX(x);
            _transform.SetPosY(y);
            _transform.SetPosZ(_leftTopDiff * y + _farClipPlane);
        }

        /// <summary>
        /// The glide only starts for a nonzero distance, which keeps a zero _targetDist out of the
        /// speed fraction in Update.
        /// </summary>
        public void TargetTo(float x, float y)
        {
            _targetPos = new Vector2(x, y);

            _targetPos.x = __UpdateCameraPosX((int)_targetPos.x);
            _targetPos.y = __UpdateCameraPosY((int)_targetPos.y);

            _scrollerReplyVelocity = _targetPos - new Vector2(_transform.position.x, _transform.position.y);
            _scrollerReplyVelocity /= SCROLLER_VELOCITY;
            _targetDist = Vector2.Distance(_targetPos, new Vector2(_transform.position.x, _transform.position.y));
            if (_targetDist == 0)
            {
                _bInertia = false;
            }
            else
            {
                _bInertia = true;
            }
        }

        public void Update()
        {
            float currX = 0;
            float currY = 0;

            if (Input.touchCount != 0)
            {
                // Only the last listed touch is followed; a new finger id drops the drag, so a
                // fresh anchor is needed.
                Touch touch = Input.GetTouch(Input.touchCount - 1);

                if (_fingerId != touch.fingerId)
                {
                    _fingerId = touch.fingerId;
                    _bScrolling = false;
                    _touchAnchorPos = DEFAULT_POS;
                }

                Vector2 touchPos = TutorialManager.GetValidTouchPosition();
                // Pixels become UI units centred on the screen, the frame the HUD bounds use: x 0
                // on a 1920-pixel screen with UI width 960 gives -480.
                currX = touchPos.x / Screen.width * GlobalVars.UI_WIDTH - GlobalVars.UI_WIDTH / 2f;
                currY = touchPos.y / Screen.height * GlobalVars.UI_HEIGHT - GlobalVars.UI_HEIGHT / 2f;

                // A touch outside the HUD rectangle ends a drag just as a release does.
                if (currX <= _hudRight && currX >= _hudLeft && currY <= _hudTop && currY >= _hudBottom)
                {
                    _touchCurrPos = new Vector2(currX, currY);
                    if (touch.phase == TouchPhase.Began)
                    {
                        _bInertia = false;
                        if (!_bScrolling)
                        {
                            if (_touchAnchorPos == DEFAULT_POS)
                            {
                                _touchAnchorPos = _touchCurrPos;
                            }
                        }
                    }
                    else if (touch.phase == TouchPhase.Moved
                            || touch.phase == TouchPhase.Stationary)
                    {
                        // _touchPrevPos is set when the threshold is crossed, so the first applied
                        // move is measured from there and not from the anchor.
                        if (!_bScrolling && _touchAnchorPos != DEFAULT_POS)
                        {
                            if (Vector2.Distance(_touchCurrPos, _touchAnchorPos) > TOUCH_DELETE_MIN_LENGTH)
                            {
                                _bScrolling = true;
                                _touchPrevPos = _touchCurrPos;
                            }
                        }
                    }
                    else if (touch.phase == TouchPhase.Ended
                        || touch.phase == TouchPhase.Canceled)
                    {
                        // A drag turns its last per-frame delta into a glide; a tap that stayed
                        // under the threshold only clears the anchor.
                        if (_bScrolling)
                        {
                            _bScrolling = false;
                            __FakeInertia();
                        }

                        _touchAnchorPos = DEFAULT_POS;
                    }
                }
                else
                {
                    if (_bScrolling)
                    {
                        _bScrolling = false;
                        __FakeInertia();
                    }

                    _touchAnchorPos = DEFAULT_POS;
                }
            }

            if (_bScrolling)
            {
                _touchCurrPos = new Vector2(currX, currY);
                // The camera moves with the finger times _scale and is clamped with safe-area
                // slack: with _colliderRight 10 and slack 10, x 17 stays and x 25 becomes 20. The
                // delta becomes the velocity a release glides with.
                _transform.IncPosX((_touchCurrPos.x - _touchPrevPos.x) * _scale);
                _transform.IncPosY((_touchCurrPos.y - _touchPrevPos.y) * _scale);
                _transform.SetPosX(__UpdateCameraPosX((int)_transform.position.x, (int)_safeArea));
                _transform.SetPosY(__UpdateCameraPosY((int)_transform.position.y, (int)_safeArea));
                _transform.SetPosZ(_transform.position.y * _leftTopDiff + _farClipPlane);
                _scrollerReplyVelocity = _touchCurrPos - _touchPrevPos;
                _touchPrevPos = _touchCurrPos;
            }

            if (_bInertia)
            {
                // Speed is the start velocity times _scale, reduced by the share of the distance
                // already covered: with _targetDist 150 it is full at 150 away and half at 75.
                float currentTargetDist = Vector2.Distance(_targetPos, new Vector2(_transform.position.x, _transform.position.y)) ;
                Vector2 _currentResultResultantVelocity = Vector2.Lerp(_scrollerReplyVelocity, new Vector2(0, 0), 1 - currentTargetDist / _targetDist) * _scale;
                _transform.IncPosX(_currentResultResultantVelocity.x);
                _transform.IncPosY(_currentResultResultantVelocity.y);
                // z steps by the tilt factor times the y step, so it stays on the same line as y.
                _transform.IncPosZ(_leftTopDiff * _currentResultResultantVelocity.y);

                // Within one scaled unit the camera snaps onto the target and the glide ends.
                if (currentTargetDist < 1 * _scale)
                {
                    _transform.SetPosX(_targetPos.x);
                    _transform.SetPosY(_targetPos.y);
                    _transform.SetPosZ(_leftTopDiff * _targetPos.y + _farClipPlane);
                    _bInertia = false;
                }
            }
        }

        /// <summary>
        /// Aims SCROLLER_VELOCITY steps of the last delta ahead, clamps the target, then recomputes
        /// velocity from the clamped offset. For example, delta (4,0) at x 0 aims at 60; with
        /// _colliderRight 40 the target becomes 40 and velocity about 2.67.
        /// </summary>
        private void __FakeInertia()
        {
            _targetPos = new Vector2(_transform.position.x + _scrollerReplyVelocity.x * SCROLLER_VELOCITY, _transform.position.y + _scrollerReplyVelocity.y * SCROLLER_VELOCITY);
            _targetPos.x = __UpdateCameraPosX((int)_targetPos.x);
            _targetPos.y = __UpdateCameraPosY((int)_targetPos.y);

            _scrollerReplyVelocity = _targetPos - new Vector2(_transform.position.x, _transform.position.y);
            _scrollerReplyVelocity /= SCROLLER_VELOCITY;
            _targetDist = Vector2.Distance(_targetPos, new Vector2(_transform.position.x, _transform.position.y));
            if (_targetDist == 0)
            {
                _bInertia = false;
            }
            else
            {
                _bInertia = true;
            }
        }

        /// <summary>
        /// Truncates x to an int and clamps it to the collider range, widened by safeArea on each
        /// side.
        /// </summary>
        public float __UpdateCameraPosX(int x, int safeArea = 0)
        {
            if (x > _colliderRight + safeArea)
            {
                x = (int)_colliderRight + safeArea;
            }
            else if (x < _colliderLeft - safeArea)
            {
                x = (int)_colliderLeft - safeArea;
            }
            return x;
        }

        public float __UpdateCameraPosY(int y, int safeArea = 0)
        {
            if (y > _colliderTop + safeArea)
            {
                y = (int)_colliderTop + safeArea;
            }
            else if (y < _colliderBottom - safeArea)
            {
                y = (int)_colliderBottom - safeArea;
            }
            return y;
        }

        public bool IsNeedUpdateFocalObstacleTransparent()
        {
            return _bInertia || _bScrolling;
        }

        public Vector2 GetScrollerCurrPos()
        {
            Vector3 pos = _transform.position;
            return new Vector2(pos.x, _transform.position.y);
        }
    }
}
