/*
 * Tracks touches over a round button and swaps its resting face for its pressed face while a
 * finger is on it. Update must run each frame. It maps every touch into the same design-unit space
 * as the centre computed in the constructor, then calls OnTouchBegan, OnTouchEnded or
 * OnTouchCancelled, which subclasses must override. The second block of members exposes the same
 * state under the joystick's names.
 */
using UnityEngine;
using QuavaVan;

namespace QuavaVan
{
    public class SimpleCircleButtonBase
    {
        protected Transform _buttonBorder = null;
        protected Transform _innerCircle = null;
        protected Vector2 _buttonCenter;
        protected int _radius;
        protected bool _hasTouch = false;
        protected int _touchFingerID; //当第一次记录了之后，表示当前只会影响同一个finger id;
        /// <summary>
        /// The border's scale at construction; the pressed inner circle is shown at this same
        /// scale.
        /// </summary>
        protected Vector3 _originalScale;

        public SimpleCircleButtonBase(Transform buttonBorder, Transform innerCircle, int radius)
        {
            this._buttonBorder = buttonBorder;
            this._innerCircle = innerCircle;
            _originalScale = _buttonBorder.localScale;
            // The inner circle starts hidden, so the border is the resting face.
            _innerCircle.localScale = Vector3.zero;

            // Moves the origin from the screen centre to the bottom-left in design units, dividing
            // the half width by the background scale as the touch mapping does. Example: with a
            // design size of 1280x720, scale 1 and the border at (0,0), the centre is (640,360).
            this._buttonCenter = new Vector2(_buttonBorder.position.x + GlobalVars.GetRealWidth() / 2 / GlobalVars.GetBgWidthToScreenWidthScale(), _buttonBorder.position.y + GlobalVars.GetRealHeight() / 2);
            this._radius = radius;
            this._hasTouch = false;
            this._touchFingerID = -1;
        }

        virtual public void Update()
        {
            int touchCount = Input.touchCount;
            for (int i = 0; i < touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                Vector2 tmpPos = touch.position;
                // A touch is mapped the same way: on a 640-pixel-wide screen with design width
                // 1280 and scale 1, pixel x 320 becomes 640.
                Vector2 pos = new Vector2(tmpPos.x / Screen.width * (GlobalVars.GetRealWidth() / GlobalVars.GetBgWidthToScreenWidthScale()), tmpPos.y / Screen.height * GlobalVars.GetRealHeight());
                float dist = Vector2.Distance(pos, _buttonCenter);

                // The test is strict, so a touch exactly one radius away counts as outside.
                if (dist < _radius)
                {
                    // Any finger released inside ends the press, not only the finger that began
                    // it.
                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                    {
                        this._touchFingerID = -1;

                        this.UnshowInnerCircle();
                        _hasTouch = false;
                        if (touch.phase == TouchPhase.Ended)
                            OnTouchEnded();
                        else
                            OnTouchCancelled();
                    }
                    else if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
                    {
                        this.ShowInnerCircle();
                        _hasTouch = true;
                        // OnTouchBegan runs once per finger, and a finger moving in from outside
                        // counts as a new press.
                        if (_touchFingerID != touch.fingerId)
                        {
                            _touchFingerID = touch.fingerId;
                            OnTouchBegan();
                        }
                    }
                    else
                    {
                        throw new MoleExceptions.InvalidStateException();
                    }
                }
                else if (_touchFingerID == touch.fingerId) //只对正在记录的touch发这个判断，比如这个button被覆盖其他长按按钮，然后turnbutton也覆盖touch，canceled重复
                {
                    // Only the followed finger cancels the press when it leaves the circle; other
                    // fingers outside are ignored.
                    this._touchFingerID = -1;

                    this.UnshowInnerCircle();
                    _hasTouch = false;
                    OnTouchCancelled();
                }
            }
        }

        /// <summary>
        /// The three hooks throw unless a subclass overrides them, and Update calls them.
        /// </summary>
        virtual public void OnTouchBegan()
        {
            throw new MoleExceptions.AbstractFunctionException();
        }

        virtual public void OnTouchEnded()
        {
            throw new MoleExceptions.AbstractFunctionException();
        }

        virtual public void OnTouchCancelled()
        {
            throw new MoleExceptions.AbstractFunctionException();
        }

        protected void ShowInnerCircle()
        {
            // The border and the inner circle trade scales, so exactly one of them is visible at a
            // time.
            this._innerCircle.localScale = _originalScale;
            this._buttonBorder.localScale = Vector3.zero;
        }

        protected void UnshowInnerCircle()
        {
            this._buttonBorder.localScale = _originalScale;
            this._innerCircle.localScale = Vector3.zero;
        }

        public bool GetHasTouch()
        {
            return this._hasTouch;
        }

        // The same parts under the names the joystick (SimpleJoyStickBase) uses: its background
        // and pressed panels, centre, radius, finger and touch flag, showing and hiding the
        // pressed panel, and its set-up, start and stop hooks.
        protected Transform _bgTransform => _buttonBorder;
        protected Transform _fgTransform => _innerCircle;
        protected Vector2 _bgPos => _buttonCenter;
        protected int _detectedSize => _radius;
        protected int _fingerId { get => _touchFingerID; set => _touchFingerID = value; }
        protected bool _bTouched { get => _hasTouch; set => _hasTouch = value; }
        protected void __Start() => ShowInnerCircle();
        protected void __Stop() => UnshowInnerCircle();
        public virtual void Init() { }
        public virtual void Start() { }
        public virtual void Stop() { }
    }
}
