/*
 * Polls touches for a rectangular button and turns them into press, tap, long-press and release
 * hooks for subclasses. InitComponents stores the size and both faces, and InitAreaBoundary turns
 * the border's position and size into screen-fraction edges, which are recomputed on each Update.
 * Update follows only the last touch: inside the area, a began touch shows the down face, a
 * release taps at most once per 0.3 s, and a hold past 0.5 s takes the long-press path. A touch
 * outside resets the press. _canProcess switches polling off, while _isEnabled keeps polling but
 * routes touches to the refusal hooks.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class SimpleRectButtonBase
    {
        /// <summary>
        /// Minimum seconds between two taps; a second release sooner than this runs OnTouchEnded
        /// but not OnTouchInvoked.
        /// </summary>
        private const float BUTTON_TYPE_CLICK_FREQUENCY = 0.3f;

        public delegate void OnViewEquipment(int equipmentMID, int equipmentLevel, int equipmentUID);

        protected Transform _buttonBorder = null;
        protected Transform _innerRect = null;
        protected float _topBoundaryPercent;
        protected float _bottomBoundaryPercent;
        protected float _leftBoundaryPercent;
        protected float _rightBoundaryPercent;
        /// <summary>
        /// Full width and height of the hit area in design units; the edges use half of each.
        /// </summary>
        protected float _radiusWidth;
        protected float _radiusHeight;
        /// <summary>
        /// Set when the last touch is inside the area and cleared only when a touch falls outside;
        /// GetIsInTouching returns this, not _isInTouching.
        /// </summary>
        protected bool _hasTouch = false;
        /// <summary>
        /// True from an accepted began until the release, the long press or the touch leaving the
        /// area; only a touch that began inside can tap.
        /// </summary>
        protected bool _isInTouching;
        /// <summary>
        /// False stops Update and IsInputInBoundary entirely; the protected parameterless
        /// constructor leaves it false until InitComponents runs.
        /// </summary>
        protected bool _canProcess;
        protected Vector3 _originalScale;
        protected bool _isQTEButton;
        /// <summary>
        /// Time of the last accepted began; the long press and isTap measure from it.
        /// </summary>
        protected DateTime _lastInvokeTime;
        /// <summary>
        /// Seconds a touch must be held inside before the long press takes over; 0.5 after
        /// InitComponents.
        /// </summary>
        protected float _longPressDelayTime;
        protected OnViewEquipment _viewEquipments;
        /// <summary>
        /// Starts at the tap spacing so the first release can tap straight away.
        /// </summary>
        protected float _timeSinceLastClick;
        // A disabled button keeps taking touches, but hands them to the "unable to receive"
        // hooks (for a refusal effect) instead of pressing and tapping.
        protected bool _isEnabled = true;

        // The faces under the names the subclasses use: the up face is the border shown at rest,
        // the down face the inner rect shown while pressed; both rest at the one original scale.
        protected Transform _upButton { get { return _buttonBorder; } }
        protected Transform _downButton { get { return _innerRect; } }
        protected Vector3 _downBaseScale { get { return _originalScale; } }

        public SimpleRectButtonBase(Transform buttonBorder, Transform innerRect, int radiusWidth, int radiusHeight)
        {
            InitComponents(buttonBorder, innerRect, radiusWidth, radiusHeight);
        }

        protected SimpleRectButtonBase()
        {

        }

        protected virtual void InitComponents(Transform buttonBorder, Transform innerRect, int radiusWidth, int radiusHeight)
        {
            // The sizes are stored before SetComponents, because SetComponents computes the edges
            // from them.
            this._radiusWidth = radiusWidth;
            this._radiusHeight = radiusHeight;
            _hasTouch = false;
            _canProcess = true;
            _isInTouching = false;
            _isQTEButton = false;
            _lastInvokeTime = DateTime.Now;
            _longPressDelayTime = 0.5f;
            _viewEquipments = null;
            _timeSinceLastClick = BUTTON_TYPE_CLICK_FREQUENCY;

            this.SetComponents(buttonBorder, innerRect);
        }

        protected void CommonInit(Transform upButton, Transform downButton, int radiusWidth, int radiusHeight)
        {
            InitComponents(upButton, downButton, radiusWidth, radiusHeight);
        }

        protected void Init(Transform upButton, Transform downButton, int radiusWidth, int radiusHeight)
        {
            InitComponents(upButton, downButton, radiusWidth, radiusHeight);
        }

        public void SetComponents(Transform buttonBorder, Transform innerRect)
        {
            _buttonBorder = buttonBorder;
            _innerRect = innerRect;
            if (_buttonBorder != null && _innerRect != null)
            {
                // When the border is at zero scale, the inner rect's scale is used as the shared
                // rest scale instead.
                if (_buttonBorder.localScale != Vector3.zero) //buttonborder一层容器，里面有个inner用来display
                {
                    _originalScale = _buttonBorder.localScale;
                }
                else
                {
                    _originalScale = _innerRect.localScale;
                }
                // Ends with the up face showing.
                UnshowInnerRect();
            }
            else
            {
                // Without both faces, the rest scale is zero and the edges below are all zero.
                _originalScale = Vector3.zero;
            }
            InitAreaBoundary();
        }

        protected void InitAreaBoundary()
        {
            if (_buttonBorder != null && _innerRect != null)
            {
                // Positions are relative to the screen centre in design units. With design height
                // 720, y 100 and height 80, top = (360+140)/720 ≈ 0.694 and bottom = (360+60)/720
                // ≈ 0.583.
                _topBoundaryPercent = (GlobalVars.GetRealHeight() / 2 + (_buttonBorder.position.y + _radiusHeight / 2)) / GlobalVars.GetRealHeight();
                _bottomBoundaryPercent = (GlobalVars.GetRealHeight() / 2 + (_buttonBorder.position.y - _radiusHeight / 2)) / GlobalVars.GetRealHeight();
                _leftBoundaryPercent = (GlobalVars.GetRealWidth() / 2 + (_buttonBorder.position.x - _radiusWidth / 2)) / GlobalVars.GetRealWidth();
                _rightBoundaryPercent = (GlobalVars.GetRealWidth() / 2 + (_buttonBorder.position.x + _radiusWidth / 2)) / GlobalVars.GetRealWidth();

                // Horizontal edges are scaled about the centre: design width 1280, x 0 and width
                // 200 give 0.422 and 0.578, which a scale of 0.75 turns into 0.441 and 0.559.
                _leftBoundaryPercent = (_leftBoundaryPercent - 0.5f) * GlobalVars.GetBgWidthToScreenWidthScale() + 0.5f;
                _rightBoundaryPercent = (_rightBoundaryPercent - 0.5f) * GlobalVars.GetBgWidthToScreenWidthScale() + 0.5f;
            }
            else
            {
                // With a face missing every edge is zero, so only a touch at fraction 0,0 passes
                // the tests.
                _topBoundaryPercent = 0;
                _bottomBoundaryPercent = 0;
                _leftBoundaryPercent = 0;
                _rightBoundaryPercent = 0;
            }
        }

        public bool IsInputInBoundary()
        {
            return IsInputInBoundary(0f, 0f, 0f, 0f);
        }

        /// <summary>
        /// Each margin is subtracted from its edge: a positive l or d pushes the left or bottom
        /// edge outward, while a positive r or u pulls the right or top edge inward. The edges are
        /// those from the last InitAreaBoundary, and a button that cannot process never reports a
        /// touch.
        /// </summary>
        public bool IsInputInBoundary(float l, float r, float d, float u)
        {
            if (!this._canProcess)
            {
                return false;
            }

            if (Input.touchCount != 0)
            {
                // A QTE button uses the raw last touch; other buttons take the position
                // TutorialManager.GetValidTouchPosition() gives.
                Vector2 pos = this._isQTEButton ? Input.GetTouch(Input.touchCount - 1).position : TutorialManager.GetValidTouchPosition();
                float posXInScreenPercent = pos.x / Screen.width;
                float posYInScreenPercent = pos.y / Screen.height;
                if (posXInScreenPercent <= _rightBoundaryPercent - r && posXInScreenPercent >= _leftBoundaryPercent - l
                    && posYInScreenPercent <= _topBoundaryPercent - u && posYInScreenPercent >= _bottomBoundaryPercent - d)
                {
                    return true;
                }
            }

            return false;
        }

        public void DrawGizmos() { DrawDebug(); }

        public void DrawDebug()
        {
            if (this._canProcess)
            {
                if (_buttonBorder != null)
                {
                    Gizmos.color = Color.blue;
                    // Drawn at the border's position, with the hit area's size turned back into
                    // design units.
                    Gizmos.DrawWireCube(_buttonBorder.position, new Vector3((_rightBoundaryPercent - _leftBoundaryPercent) * GlobalVars.GetRealWidth(), (_topBoundaryPercent - _bottomBoundaryPercent) * GlobalVars.GetRealHeight(), 1));
                }
            }
        }

        virtual public void Update()
        {
            if (!this._canProcess)
            {
                return;
            }

            // Recomputed each frame so a moving button carries its hit area with it.
            InitAreaBoundary();
            _timeSinceLastClick += Time.deltaTime;

            if (Input.touchCount != 0)
            {
                Touch lastTouch = Input.GetTouch(Input.touchCount - 1);

                Vector2 pos = this._isQTEButton ? Input.GetTouch(Input.touchCount - 1).position : TutorialManager.GetValidTouchPosition();
                float posXInScreenPercent = pos.x / Screen.width;
                float posYInScreenPercent = pos.y / Screen.height;

                if (posXInScreenPercent <= _rightBoundaryPercent && posXInScreenPercent >= _leftBoundaryPercent
                    && posYInScreenPercent <= _topBoundaryPercent && posYInScreenPercent >= _bottomBoundaryPercent)
                {
                    // Set on every frame the last touch is inside, whatever its phase.
                    _hasTouch = true;
                    if (lastTouch.phase == TouchPhase.Ended || lastTouch.phase == TouchPhase.Canceled)
                    {
                        // A cancelled touch only restores the up face; _isInTouching stays set
                        // until a frame with no touches, or a touch outside, clears it.
                        UnshowInnerRect();
                        // A disabled button that accepted the began sends the release to its
                        // refusal hook and never taps.
                        if (this._isInTouching && lastTouch.phase == TouchPhase.Ended && !this._isEnabled)
                        {
                            onTouchReleasedOnUnableToReceive();
                            _isInTouching = false;
                        }
                        else if (this._isInTouching && lastTouch.phase == TouchPhase.Ended)
                        {
                            OnTouchEnded();
                            // Example: two releases 0.2 s apart both run OnTouchEnded, but only
                            // the first runs OnTouchInvoked.
                            if (_timeSinceLastClick > BUTTON_TYPE_CLICK_FREQUENCY)
                            {
                                OnTouchInvoked();
                                _timeSinceLastClick = 0;
                            }

                            _isInTouching = false;
                            if (!this._isQTEButton)
                            {
                                // Only non-QTE buttons resume the tutorial's full screen after a
                                // tap.
                                TutorialManager.ResumeFullScreenIfStepActive();
                            }
                        }
                    }
                    else if (lastTouch.phase == TouchPhase.Began)
                    {
                        // A began while already pressed is ignored, so one press gives one
                        // OnTouchBegan.
                        if (!_isInTouching && !this._isEnabled)
                        {
                            onTouchBeganOnUnableToReceive();
                            _isInTouching = true;
                        }
                        else if (!_isInTouching)
                        {
                            OnTouchBegan();
                            ShowInnerRect();
                            _isInTouching = true;
                            _lastInvokeTime = DateTime.Now;
                        }
                    }
                    else
                    {
                        // On Moved and Stationary frames, a held press becomes a long press after
                        // _longPressDelayTime. Clearing _isInTouching means the later release
                        // finds no press and does not tap again, though it still restores the up
                        // face.
                        TimeSpan ts = DateTime.Now - _lastInvokeTime;
                        if (_isInTouching && this._isEnabled)
                        {
                            if (ts.TotalSeconds > _longPressDelayTime)
                            {
                                OnTouchEnded();
                                OnLongPressInvoked();
                                _isInTouching = false;
                                if (!this._isQTEButton)
                                {
                                    TutorialManager.ResumeFullScreenIfStepActive();
                                }
                            }
                        }
                    }
                    // Returning here keeps the outside reset below from running.
                    return;
                }

                //try using other touch to set button not touching state when not in this buttons area
                OnTouchEnded();
                UnshowInnerRect();
                _isInTouching = false;
                _hasTouch = false;
            }
            else
            {
                // With no touches, the press ends without any hook; _hasTouch keeps its last
                // value.
                UnshowInnerRect();
                _isInTouching = false;
            }
        }

        // The per-frame poll under the names the screens call it by.
        public void OnTouchUpdate() { Update(); }
        public void OnUpdate() { Update(); }
        public void MyUpdate() { Update(); }
        public void UpdateDisplay() { Update(); }
        public void updateInfo() { Update(); }
        public void DetectDoublePress() { Update(); }
        public void TouchDetection() { Update(); }
        public void CheckButtonDown() { Update(); }
        public void RecalculateIfNeeded() { Update(); }
        public void ManualUpdate() { Update(); }
        public void CheckTouch() { Update(); }
        public void HandleInput() { Update(); }
        public void HandleTouch() { Update(); }
        public void ListenToPressBack() { Update(); }
        public void setRectButtonBaseActive() { Update(); }
        public void CheckButton() { Update(); }
        public void FixedUpdate() { Update(); }
        public void UpdateState() { Update(); }
        public void __n452ba1ddef80246c48be7690() { Update(); }

        /// <summary>
        /// Overridable entry point that runs the same poll.
        /// </summary>
        virtual public void UpdateButton()
        {
            Update();
        }

        virtual public void OnTouchInvoked()
        {
            OnTap();
        }

        /// <summary>
        /// A tap released inside the area; each button sets what it does.
        /// </summary>
        virtual public void OnTap()
        {
        }

        /// <summary>
        /// A touch that began inside the area; the buttons play their press sound here.
        /// </summary>
        virtual public void OnPress()
        {
        }

        /// <summary>
        /// Throws unless a subclass overrides it, so a button given an equipment viewer needs that
        /// override: a long press past the tutorial calls it.
        /// </summary>
        protected virtual void OnViewButtonTypeClick()
        {
            throw new MoleExceptions.AbstractFunctionException();
        }

        /// <summary>
        /// Taken only when an equipment viewer is set and the player is past the tutorial; otherwise
        /// the long press falls back to the normal invoke.
        /// </summary>
        virtual public void OnLongPressInvoked()
        {
            if (this._viewEquipments != null)
            {
                if (TutorialGeneralLogic.BeyongTutor())
                {
                    OnViewButtonTypeClick();
                    return;
                }
            }
            OnTouchInvoked();
        }

        virtual public void OnTouchEnded()
        {}

        virtual public void OnTouchBegan()
        {
            // The default press hook forwards to OnPress, so subclasses can override either one.
            OnPress();
        }

        virtual protected void UnshowInnerRect()
        {
            if (_buttonBorder != null && _innerRect != null)
            {
                this._buttonBorder.localScale = _originalScale;
                this._innerRect.localScale = Vector3.zero;
            }
        }

        virtual protected void ShowInnerRect()
        {
            if (_buttonBorder != null && _innerRect != null)
            {
                this._innerRect.localScale = _originalScale;
                this._buttonBorder.localScale = Vector3.zero;
            }
        }

        virtual public bool GetCanProcess()
        {
            return this._canProcess;
        }

        /// <summary>
        /// Turns polling back on but leaves the faces as they are until the next poll.
        /// </summary>
        virtual public void SetCanProcess()
        {
            this._canProcess = true;
        }

        /// <summary>
        /// The down face is hidden and the press dropped, so a touch held across this call cannot
        /// tap later.
        /// </summary>
        virtual public void SetCantProcess()
        {
            this._canProcess = false;
            UnshowInnerRect();
            _isInTouching = false;
        }

        virtual public bool GetIsInTouching()
        {
            return this._hasTouch;
        }

        virtual public void SetIsQTEButtonTrue()
        {
            this._isQTEButton = true;
        }

        virtual public void SetOnViewEquipment(OnViewEquipment viewEquipments)
        {
            this._viewEquipments = viewEquipments;
        }

        public float GetButtonWidth()
        {
            return this._radiusWidth;
        }

        public float GetButtonHeight()
        {
            return this._radiusHeight;
        }

        /// <summary>
        /// Whether the touch now being released was a tap: held at least minHoldTime and at most
        /// longTapTime seconds since it began. The offset and move bounds are not measured, as
        /// the button follows only the last touch's phase.
        /// </summary>
        protected bool isTap(float minHoldTime, float longTapTime, float overOffset, float moveThreshold)
        {
            // Measured from the last accepted began: with minHoldTime 0 and longTapTime 0.3, a
            // touch released after 0.25 s counts as a tap and one released after 0.4 s does not.
            double held = (DateTime.Now - _lastInvokeTime).TotalSeconds;
            return held >= minHoldTime && held <= longTapTime;
        }

        virtual public void SetBattleSkillButtonEnv()
        {
        }

        virtual public void UpdateUVs()
        {
        }

        virtual public void UpButtonEnableImageEffect()
        {
        }

        virtual public void UpButtonDisableImageEffect()
        {
        }

        /// <summary>
        /// Enabled look: the up face at rest, the down face hidden.
        /// </summary>
        protected virtual void _CommonEnableState()
        {
            UnshowInnerRect();
        }

        /// <summary>
        /// Disabled look: the down face stays shown, as if held.
        /// </summary>
        protected virtual void _CommonDisableState()
        {
            ShowInnerRect();
        }

        public void SwitchButtonToEnableState()
        {
            SetCanProcess();
            _CommonEnableState();
            UpButtonEnableImageEffect();
        }

        public void SwitchButtonToDisableState()
        {
            // Order matters here: SetCantProcess restores the up face, then _CommonDisableState
            // shows the down face. Reversed, the disabled button would show the up face.
            SetCantProcess();
            _CommonDisableState();
            UpButtonDisableImageEffect();
        }

        /// <summary>
        /// Grey look, and no touches are taken, as the look implies.
        /// </summary>
        public void SetButtonToGrayButton()
        {
            // The faces stay as SetCantProcess leaves them, with the up face showing.
            SetCantProcess();
            UpButtonDisableImageEffect();
        }

        /// <summary>
        /// The button comes into play (its page or row is shown) and takes touches again.
        /// </summary>
        virtual public void OnGo()
        {
            SetCanProcess();
        }

        /// <summary>
        /// The button goes out of play and takes no touches until OnGo.
        /// </summary>
        virtual public void OnLeave()
        {
            SetCantProcess();
        }

        /// <summary>
        /// OnEnable and OnDisable switch only _isEnabled; polling, the faces and _canProcess are
        /// untouched.
        /// </summary>
        virtual public void OnEnable()
        {
            this._isEnabled = true;
        }

        virtual public void OnDisable()
        {
            this._isEnabled = false;
        }

        public bool IsEnabled()
        {
            return this._isEnabled;
        }

        protected virtual void onTouchBeganOnUnableToReceive()
        {
        }

        protected virtual void onTouchReleasedOnUnableToReceive()
        {
        }

        /// <summary>
        /// Shorthands for OnGo, OnLeave and HideButton.
        /// </summary>
        public void BecomeVisible() { OnGo(); }
        public void ShowButton() { OnGo(); }
        public void OnActive() { OnGo(); }
        public void BecomeHidden() { OnLeave(); }
        public void setFakeButtonActive() { OnLeave(); }
        public void hideAllButtons() { HideButton(); }

        /// <summary>
        /// Hides both faces and stops taking touches; OnGo brings the button back, and its faces
        /// return with the next poll.
        /// </summary>
        public void HideButton()
        {
            OnLeave();
            if (_buttonBorder != null && _innerRect != null)
            {
                _buttonBorder.localScale = Vector3.zero;
                _innerRect.localScale = Vector3.zero;
            }
        }

        // Enabling and disabling under the names the pages call them by.
        public void Enable() { SwitchButtonToEnableState(); }
        public void SetClickable() { SwitchButtonToEnableState(); }
        public void EnableStatus() { SwitchButtonToEnableState(); }
        public void UpdateEnableText() { SwitchButtonToEnableState(); }
        public void Disable() { SwitchButtonToDisableState(); }
        public void SetClickDisable() { SwitchButtonToDisableState(); }
        public void DisableStatus() { SwitchButtonToDisableState(); }
        public void UpdateDisableText() { SwitchButtonToDisableState(); }
        public void SetDisable() { SwitchButtonToDisableState(); }
        // A button built anew starts enabled.
        public void Init() { SwitchButtonToEnableState(); }
        /// <summary>
        /// Reports _hasTouch through GetIsInTouching.
        /// </summary>
        public bool IsMouseOnButton() { return GetIsInTouching(); }
        /// <summary>
        /// These two run the enable and disable image effects alone, without changing any state.
        /// </summary>
        public void __n2b4c342f5433ebe591a1da77() { UpButtonEnableImageEffect(); }
        public void __n01ba4719c80b6fe911b091a7() { UpButtonDisableImageEffect(); }

        /// <summary>
        /// Removes the button's object; for a tile the border is the tile itself.
        /// </summary>
        virtual public void Destroy()
        {
            if (_buttonBorder != null)
            {
                // Destroying the border's object also removes its children, so the inner rect goes
                // with it only if it is one of them.
                UnityEngine.Object.Destroy(_buttonBorder.gameObject);
            }
        }

        public void DestroySelf() { Destroy(); }
        public void destroy() { Destroy(); }
    }
}
