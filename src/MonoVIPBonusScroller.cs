/*
 * Lists one VIP level's bonuses as rows in a vertical scroller. Init must run first: it builds the
 * scroller, then places each VIPBonusFrame at the sum of the heights of the rows before it. Each
 * frame, Update moves the scroller and lets the rows recalculate. Destroy frees each row, then the
 * object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The VIP page's list of one VIP level's bonuses, a VIPBonusFrame a row in a vertical
    /// scroller; the rows take taps only while the list is not being dragged.
    /// </summary>
    public class MonoVIPBonusScroller : MonoBehaviour
    {
        private const int SCROLLER_TOP_Y = 150;
        private const int SCROLLER_LEFT = -300;
        private const int SCROLLER_RIGHT = 300;
        private const int SCROLLER_TOP = 200;
        private const int SCROLLER_BOTTOM = -300;

        private VerticalScrollerBase _scroller;
        private List<VIPBonusFrame> _frames = new List<VIPBonusFrame>();

        public void Init(int vipLevel)
        {
            this._scroller = new VerticalScrollerBase(base.transform, SCROLLER_TOP_Y, SCROLLER_LEFT, SCROLLER_RIGHT, SCROLLER_TOP, SCROLLER_BOTTOM, 1f);
            List<VIPBonusItem> items = VIPGeneralLogic.GetBonusItemsByLevel(vipLevel);
            // Running offset: with row heights 100 and 120, the rows sit at y 0 and 100.
            int y = 0;
            for (int i = 0; i < items.Count; i++)
            {
                VIPBonusFrame frame = new VIPBonusFrame(items[i], null);
                this._scroller.AddFrame(frame, new Vector3(0f, y, 0f));
                y += frame.GetHeight();
                this._frames.Add(frame);
            }
        }

        public void Update()
        {
            // Until Init runs there is no scroller, so nothing moves or recalculates.
            if (this._scroller == null)
            {
                return;
            }
            this._scroller.Tick();
            // Rows recalculate only while the scroller is not revising and can revise.
            if (!this._scroller.IfRevised() && this._scroller.CanRevise())
            {
                for (int i = 0; i < this._frames.Count; i++)
                {
                    this._frames[i].RecalculateIfNeeded();
                }
            }
        }

        public void GizmosCore()
        {
            if (this._scroller != null)
            {
                this._scroller.Gizmos();
            }
        }

        public void Destroy()
        {
            for (int i = 0; i < this._frames.Count; i++)
            {
                this._frames[i].Destroy();
            }
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
}
