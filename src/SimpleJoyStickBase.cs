/*
 * A joystick built on SimpleCircleButtonBase. It turns touches near its background into a rotation
 * of the background and foreground transforms, with keyboard axes as a fallback. Each frame Update
 * takes the first touch that drives the stick, records its finger and calls __UpdateTransform;
 * subclasses must override that method, because the base version throws. Keyboard input is read
 * only when there is no touch.
 */
using UnityEngine;

namespace QuavaVan
{
    public class SimpleJoyStickBase : SimpleCircleButtonBase
    {
        /// <summary>
        /// Rotation about z in degrees, set by __Move and by the keyboard mapping: 0 for an upward
        /// direction, -90 for rightward.
        /// </summary>
        private float _angle;
        /// <summary>
        /// Outer radius in UI units: touches between _detectedSize and this radius can keep
        /// steering once the stick is pressed.
        /// </summary>
        private int _fingerDetectedSize;

        public SimpleJoyStickBase(Transform bgTransform, Transform fgTransform, int moveDetectedSize, int fingerDetectedSize)
            : base(bgTransform, fgTransform, moveDetectedSize)
        {
            _angle = 0;
            _fingerDetectedSize = fingerDetectedSize;
        }

        public override void Update()
        {
            bool isTouchAvailable = true;
            int touchCount = Input.touchCount;
            int i;
            for (i = 0; i < touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                // Touch pixels are scaled to UI units with the origin at the screen's bottom-left
                // corner, the frame in which the distance to _bgPos is measured.
                Vector2 touchPosInBG = new Vector2(touch.position.x / Screen.width * GlobalVars.UI_WIDTH, touch.position.y / Screen.height * GlobalVars.UI_HEIGHT);
                float distance = Vector2.Distance(touchPosInBG, _bgPos);
                // Inside the inner radius any held touch starts driving the stick and the loop
                // stops at it; a lifted touch ends it.
                if (distance < _detectedSize)
                {
                    if (touch.phase == TouchPhase.Began
                        || touch.phase == TouchPhase.Moved
                        || touch.phase == TouchPhase.Stationary)
                    {
                        __Start();
                        __Move(touchPosInBG);
                        _fingerId = touch.fingerId;
                        _bTouched = true;
                        __UpdateTransform();
                        break;
                    }
                    else if (touch.phase == TouchPhase.Ended
                            || touch.phase == TouchPhase.Canceled)
                    {
                        __Stop();
                        _fingerId = -1;

                        if (_bTouched)
                        {
                            _bTouched = false;
                        }
                    }
                    else
                    {
                        throw new MoleExceptions.InvalidStateException();
                    }
                }
                else if (distance < _fingerDetectedSize) // 在摇杆范围外滑动
                {
                    // In the outer ring a new press is ignored, and a held touch steers only while
                    // the stick is marked touched, so a finger must first land inside the inner
                    // radius.
                    if (touch.phase == TouchPhase.Began)
                    {
                        // Do Nothing.
                    }
                    else if (touch.phase == TouchPhase.Moved
                            || touch.phase == TouchPhase.Stationary)
                    {
                        if (_bTouched)
                        {
                            __Move(touchPosInBG);
                            _fingerId = touch.fingerId;
                            __UpdateTransform();
                            break;
                        }
                    }
                    else if (touch.phase == TouchPhase.Ended
                            || touch.phase == TouchPhase.Canceled)
                    {
                        __Stop();
                        _fingerId = -1;

                        if (_bTouched)
                        {
                            _bTouched = false;
                        }
                    }
                    else
                    {
                        throw new MoleExceptions.InvalidStateException();
                    }
                }
                else // _fingerId == touch.fingerId 在整个个屏幕范围外移动的情况
                {
                    // Beyond both radii only the followed finger matters: it stops the stick and
                    // clears _fingerId.
                    if (_fingerId == touch.fingerId)
                    {
                        __Stop();
                        _fingerId = -1;
                    }
                }
            }

            // Any touch on screen, even one far from the stick, blocks the keyboard fallback for
            // this frame.
            if (touchCount > 0)
            {
                isTouchAvailable = false;
            }

            if (!isTouchAvailable)
            {
                return;
            }

            float x = Input.GetAxisRaw("Horizontal");
            float y = Input.GetAxisRaw("Vertical");

            // Raw axes map to eight directions in 45° steps, and no input stops the stick. For
            // example, right and up gives -45, and left alone gives -270, the same heading as 90.
            if (x == 0 && y == 0)
            {
                __Stop();
            }
            else
            {
                if (x > 0 && y > 0)
                {
                    _angle = -45;
                }
                else if (x > 0 && y < 0)
                {
                    _angle = -135;
                }
                else if (x > 0 && y == 0)
                {
                    _angle = -90;
                }
                else if (x < 0 && y > 0)
                {
                    _angle = 45;
                }
                else if (x < 0 && y < 0)
                {
                    _angle = -225;
                }
                else if (x < 0 && y == 0)
                {
                    _angle = -270;
                }
                else if (x == 0 && y > 0)
                {
                    _angle = 0;
                }
                else if (x == 0 && y < 0)
                {
                    _angle = -180;
                }

                __Start();
                _bgTransform.SetLocalEulerAnglesAxisZ(_angle);
                _fgTransform.SetLocalEulerAnglesAxisZ(_angle);
                __UpdateTransform();
            }
        }

        protected virtual void __UpdateTransform()
        {
            throw new MoleExceptions.AbstractFunctionException();
        }

        /// <summary>The per-frame update under the name the controller calls.</summary>
        public void __ne77b9a9ae9e30b0dbdb6f510() => Update();

        /// <summary>
        /// Converts to the usual maths angle, 0 along +x: an upward stick (0) becomes 90 and a
        /// rightward one (-90) becomes 0.
        /// </summary>
        protected float __GetModifiedAngle()
        {
            return _angle + 90;
        }

        /// <summary>
        /// Only the direction from _bgPos to the point matters: a point straight above gives atan2
        /// 90, minus 90, so 0.
        /// </summary>
        protected void __Move(Vector2 movePos)
        {
            Vector2 pos = movePos - _bgPos;
            pos = pos.normalized;
            _angle = Mathf.Atan2(pos.y, pos.x) * Mathf.Rad2Deg - 90;

            _bgTransform.SetLocalEulerAnglesAxisZ(_angle);
            _fgTransform.SetLocalEulerAnglesAxisZ(_angle);
        }

        public override void Init()
        {

        }

        public override void Start()
        {

        }

        public override void Stop()
        {

        }
    }
}
