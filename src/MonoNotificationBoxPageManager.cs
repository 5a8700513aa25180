/*
 * Lists notifications in a vertical scroller. Init pulls the items from
 * FriendGeneralLogicV2.aqeg(), skips any the scroller already holds, and stacks new frames 135
 * units apart. When the list is empty, it shows a hint dialog that leads back. The scroll position
 * is kept in a static field, so it survives Refresh and the page being destroyed and opened again.
 * Update polls the back button and the scroller, and polls the frames only while the scroller
 * allows it and no blocking dialog is open.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class MonoNotificationBoxPageManager : MonoBehaviour
    {
        public const int EMPTY_TITLE_TEXT_ID = 10093;

        public const int EMPTY_CONTENT_TEXT_ID = 10113;

        /// <summary>
        /// Vertical step between notification frames; AddNotificationFrame uses the same 135 as a
        /// literal.
        /// </summary>
        private const int FRAME_INTERVAL = 135;

        private const int FRAME_OFFSET_X = 0;

        private const int FRAME_OFFSET_Y = 0;

        public const int TOP_RESTRICT = 230;

        public const int TOP_RESTRICT_IPAD = 230;

        public const int TOP_RESTRICT_IPHONE_5 = 230;

        public const float MOVE_RATIO = 1f;

        private const int TOP_LIMIT = 140;

        private const int TOP_LIMIT_IPAD = 148;

        private const int TOP_LIMIT_IPHONE_5 = 140;

        private const int BOTTOM_LIMIT = 20;

        private const int BOTTOM_LIMIT_IPAD = 20;

        private const int BOTTOM_LIMIT_IPHONE_5 = 20;

        private VerticalScrollerBase _scroller;

        private List<NotificationFrame> _frames;

        private BackButton _backButton;

        /// <summary>
        /// Static, so the last scroll position outlives this instance and is restored when the page
        /// is next created or refreshed.
        /// </summary>
        private static float s_scrollPosition;

        public void Awake()
        {
            // When aut() is 2, the scroller gets 148 where the other branches pass 140. The other
            // two branches pass identical arguments. With a screen height of 640 the values are
            // 90, then 180 or 172, then -300.
            if (GlobalVars.aut() == 2)
            {
                this._scroller = new VerticalScrollerBase(base.transform, GlobalVars.GetScreenHeight() / 2 - 230, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - 148, -GlobalVars.GetScreenHeight() / 2 + 20, 1f);
            }
            else if (GlobalVars.aut() == 3)
            {
                this._scroller = new VerticalScrollerBase(base.transform, GlobalVars.GetScreenHeight() / 2 - 230, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - 140, -GlobalVars.GetScreenHeight() / 2 + 20, 1f);
            }
            else
            {
                this._scroller = new VerticalScrollerBase(base.transform, GlobalVars.GetScreenHeight() / 2 - 230, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - 140, -GlobalVars.GetScreenHeight() / 2 + 20, 1f);
            }
            this._frames = new List<NotificationFrame>();
            GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/BackButton")) as GameObject;
            this._backButton = new BackButton(gameObject.transform, new Action(this.BackCallBack));
        }

        public void Init()
        {
            this.Init(true);
        }

        /// <summary>
        /// Adding is idempotent per item: calling it again only adds notifications the scroller
        /// does not yet know about.
        /// </summary>
        public void Init(bool withHint)
        {
            List<NotificationItemV2> list = FriendGeneralLogicV2.aqeg();
            for (int i = 0; i < list.Count; i++)
            {
                // The scroller is keyed by the concatenation of GetId() and GetType(), and an item
                // is skipped when aokz reports that key as present.
                if (!this._scroller.aokz(string.Empty + list[i].GetId() + list[i].GetType()))
                {
                    NotificationFrame notificationFrame = new NotificationFrame(list[i]);
                    notificationFrame.loadIconTexture(list[i].aqed());
                    this.AddNotificationFrame(notificationFrame);
                }
            }
            // The empty-list hint appears only when asked for and no single-button dialog is
            // already open, and closing it runs BackCallBack.
            if (withHint && list.Count == 0 && GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/General/GeneralSingleButtonDialog")).name = "GeneralSingleButtonDialog";
                GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>().Init(10093, 10113, new Action(this.BackCallBack));
            }
            // The position is restored after the frames are added, so the scroller already holds
            // the content it scrolls over.
            this.RestoreScrollPosition();
        }

        public void Refresh()
        {
            this.Refresh(true);
        }

        /// <summary>
        /// The position is saved before the frames are destroyed and the scroller is reset. The
        /// reset clears the known keys, so Init rebuilds every frame, and the restore puts the view
        /// back where it was.
        /// </summary>
        public void Refresh(bool withHint)
        {
            this.SaveScrollPosition();
            for (int i = 0; i < this._frames.Count; i++)
            {
                this._frames[i].destroyNotificationFrame();
            }
            this._frames.Clear();
            this._scroller.Reset();
            this.Init(withHint);
        }

        public void Start()
        {
        }

        public void Update()
        {
            // This also waits for the friend detail dialog, which the other pages do not check.
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null || GameObject.FindWithTag("GeneralSingleButtonDialog") != null || GameObject.FindWithTag("ViewFriendDetailDialog") != null)
            {
                return;
            }
            this._backButton.__n452ba1ddef80246c48be7690();
            if (this._scroller != null)
            {
                this._scroller.__nbd4fc42a21f1f860a1030e6e();
                // Frames receive input only when IfRevised() is false and CanRevise() is true for
                // the scroller.
                if (!this._scroller.IfRevised() && this._scroller.CanRevise())
                {
                    for (int i = 0; i < this._frames.Count; i++)
                    {
                        this._frames[i].__n452ba1ddef80246c48be7690();
                    }
                }
            }
        }

        public void OnDrawGizmos()
        {
            if (this._scroller != null)
            {
                this._scroller.Gizmos();
            }
        }

        public void Destroy()
        {
            // The position is saved first, while the scroller still reflects the current view.
            this.SaveScrollPosition();
            for (int i = 0; i < this._frames.Count; i++)
            {
                this._frames[i].destroyNotificationFrame();
            }
            this._backButton.ahqy();
            // A failure in Object.Destroy is logged with its stack trace and not rethrown, so
            // BackCallBack still reopens the top menu.
            try
            {
                UnityEngine.Object.Destroy(base.gameObject);
            }
            catch (Exception ex)
            {
                SuperDebug.LogError(9, "Destroy Error: " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        public void AddNotificationFrame(NotificationFrame notificationFrame)
        {
            this._frames.Add(notificationFrame);
            int num = this._frames.Count - 1;
            // Frame n is placed at y = n * 135, so the first three sit at 0, 135 and 270 in the
            // scroller.
            Vector3 value = new Vector3(0f, (float)(num * 135), 0f);
            this._scroller.aokz(notificationFrame, value);
        }

        public void BackCallBack()
        {
            this.Destroy();
            if (GameObject.Find("FriendTopBtnManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("MenusV2/Friend/FriendTopBtnManager")).name = "FriendTopBtnManager";
            }
        }

        private void SaveScrollPosition()
        {
            MonoNotificationBoxPageManager.s_scrollPosition = this._scroller.GetCurTouchPos();
        }

        private void RestoreScrollPosition()
        {
            // Zero counts as "nothing saved" and is skipped; otherwise the value returned by aokz
            // replaces the stored one.
            if (MonoNotificationBoxPageManager.s_scrollPosition != 0f)
            {
                MonoNotificationBoxPageManager.s_scrollPosition = this._scroller.aokz(MonoNotificationBoxPageManager.s_scrollPosition);
            }
        }
    }
}
