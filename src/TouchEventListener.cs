/*
 * Reports touches that begin or end relative to one fixed rectangle, through began and ended
 * callbacks that say whether the touch was inside. The constructor turns the rectangle into
 * screen-fraction edges once, in the same way as the rect buttons. CheckTouchUpdate must run each
 * frame and looks only at the last touch, and DrawDebug outlines the same edges in design units.
 */
using UnityEngine;
using QuavaVan;

namespace QuavaVan
{
    public class TouchEventListener
    {
        /// <summary>
        /// Called for every began or ended touch, inside or not; inRange says which, and the
        /// listener is passed in so one handler can serve several areas.
        /// </summary>
        public delegate void OnTouchCallBack(bool inRange, TouchEventListener touchListener);

        private Transform _touchArea = null;
        private float _topBoundaryPercent;
        private float _bottomBoundaryPercent;
        private float _leftBoundaryPercent;
        private float _rightBoundaryPercent;
        private float _radiusWidth;
        private float _radiusHeight;
        private OnTouchCallBack _onTouchBegan;
        private OnTouchCallBack _onTouchEnd;
        /// <summary>
        /// Once set, positions come from the raw last touch instead of
        /// TutorialManager.ScreenPointToTouchPoint; nothing here turns it back off.
        /// </summary>
        private bool _touchDownByPass;

        public TouchEventListener(Transform touchArea, int width, int height, OnTouchCallBack onTouchBegan, OnTouchCallBack onTouchEnd)
        {
            this._touchArea = touchArea;
            this._radiusWidth = width;
            this._radiusHeight = height;

            // The edges are fixed here, so moving the area afterwards does not move where touches
            // are counted.
            this.InitAreaBoundary();

            this._onTouchBegan = onTouchBegan;
            this._onTouchEnd = onTouchEnd;
            this._touchDownByPass = false;
        }

        private void InitAreaBoundary()
        {
            // Edges are fractions of the design size, computed from positions relative to the
            // screen centre: design height 720, y 0 and height 360 give a top of 0.75 and a bottom
            // of 0.25.
            this._topBoundaryPercent = (GlobalVars.GetRealHeight() / 2 + (_touchArea.position.y + _radiusHeight / 2)) / GlobalVars.GetRealHeight();
            this._bottomBoundaryPercent = (GlobalVars.GetRealHeight() / 2 + (_touchArea.position.y - _radiusHeight / 2)) / GlobalVars.GetRealHeight();
            this._leftBoundaryPercent = (GlobalVars.GetRealWidth() / 2 + (_touchArea.position.x - _radiusWidth / 2)) / GlobalVars.GetRealWidth();
            this._rightBoundaryPercent = (GlobalVars.GetRealWidth() / 2 + (_touchArea.position.x + _radiusWidth / 2)) / GlobalVars.GetRealWidth();

            // Horizontal edges are scaled about the centre by the background-to-screen ratio: a
            // left edge of 0.4 becomes 0.45 with a ratio of 0.5.
            this._leftBoundaryPercent = (this._leftBoundaryPercent - 0.5f) * GlobalVars.GetBgWidthToScreenWidthScale() + 0.5f;
            this._rightBoundaryPercent = (this._rightBoundaryPercent - 0.5f) * GlobalVars.GetBgWidthToScreenWidthScale() + 0.5f;
        }

        /// <summary>
        /// Replaces the callback; null stops began reports.
        /// </summary>
        public void SetOnTouchBeganEvent(OnTouchCallBack onTouchBegan)
        {
            this._onTouchBegan = onTouchBegan;
        }

        public void SetOnTouchEndEvent(OnTouchCallBack onTouchEnd)
        {
            this._onTouchEnd = onTouchEnd;
        }

        public void CheckTouchUpdate()
        {
            if (Input.touchCount != 0)
            {
                Touch lastTouch = Input.GetTouch(Input.touchCount - 1);

                Vector2 pos = !this._touchDownByPass ? TutorialManager.ScreenPointToTouchPoint() : Input.GetTouch(Input.touchCount - 1).position;
                float posXInScreenPercent = pos.x / Screen.width;
                float posYInScreenPercent = pos.y / Screen.height;
                // Edges are inclusive on all four sides.
                bool inRange = posXInScreenPercent <= _rightBoundaryPercent && posXInScreenPercent >= _leftBoundaryPercent
                               && posYInScreenPercent <= _topBoundaryPercent && posYInScreenPercent >= _bottomBoundaryPercent;

                // The two checks are separate, but the last touch has one phase per frame, so at
                // most one callback runs.
                if (lastTouch.phase == TouchPhase.Began && this._onTouchBegan != null)
                {
                    this._onTouchBegan(inRange, this);
                }
                if (lastTouch.phase == TouchPhase.Ended && this._onTouchEnd != null)
                {
                    this._onTouchEnd(inRange, this);
                }
            }
        }

        public void SetTouchDownByPass()
        {
            this._touchDownByPass = true;
        }

        public void DrawDebug()
        {
            if (GlobalVars.IS_DEBUG)
            {
                Gizmos.color = Color.red;
                // Undoes the horizontal scaling and recentres each edge to draw the bottom, top,
                // left and right sides in design units. A left-edge fraction of 0.45 with ratio
                // 0.5 and design width 1280 maps back to -0.05*1280/0.5 = -128.
                Gizmos.DrawLine(new Vector3((_leftBoundaryPercent - 0.5f) * GlobalVars.GetRealWidth() / GlobalVars.GetBgWidthToScreenWidthScale(), (_bottomBoundaryPercent - 0.5f) * GlobalVars.GetRealHeight(), 0), new Vector3((_rightBoundaryPercent - 0.5f) * GlobalVars.GetRealWidth() / GlobalVars.GetBgWidthToScreenWidthScale(), (_bottomBoundaryPercent - 0.5f) * GlobalVars.GetRealHeight(), 0));
                Gizmos.DrawLine(new Vector3((_leftBoundaryPercent - 0.5f) * GlobalVars.GetRealWidth() / GlobalVars.GetBgWidthToScreenWidthScale(), (_topBoundaryPercent - 0.5f) * GlobalVars.GetRealHeight(), 0), new Vector3((_rightBoundaryPercent - 0.5f) * GlobalVars.GetRealWidth() / GlobalVars.GetBgWidthToScreenWidthScale(), (_topBoundaryPercent - 0.5f) * GlobalVars.GetRealHeight(), 0));
                Gizmos.DrawLine(new Vector3((_leftBoundaryPercent - 0.5f) * GlobalVars.GetRealWidth() / GlobalVars.GetBgWidthToScreenWidthScale(), (_topBoundaryPercent - 0.5f) * GlobalVars.GetRealHeight(), 0), new Vector3((_leftBoundaryPercent - 0.5f) * GlobalVars.GetRealWidth() / GlobalVars.GetBgWidthToScreenWidthScale(), (_bottomBoundaryPercent - 0.5f) * GlobalVars.GetRealHeight(), 0));
                Gizmos.DrawLine(new Vector3((_rightBoundaryPercent - 0.5f) * GlobalVars.GetRealWidth() / GlobalVars.GetBgWidthToScreenWidthScale(), (_topBoundaryPercent - 0.5f) * GlobalVars.GetRealHeight(), 0), new Vector3((_rightBoundaryPercent - 0.5f) * GlobalVars.GetRealWidth() / GlobalVars.GetBgWidthToScreenWidthScale(), (_bottomBoundaryPercent - 0.5f) * GlobalVars.GetRealHeight(), 0));
            }
        }

        // The per-frame check and the debug drawing under the names the panels call them by.
        public void Update() { CheckTouchUpdate(); }
        public void OnUpdate() { CheckTouchUpdate(); }
        public void MyUpdate() { CheckTouchUpdate(); }
        public void UpdateNGUIButton() { CheckTouchUpdate(); }
        public void DrawGizmos() { DrawDebug(); }

        /// <summary>
        /// The area's transform as passed to the constructor.
        /// </summary>
        public Transform GetTransform()
        {
            return _touchArea;
        }
    }
}
