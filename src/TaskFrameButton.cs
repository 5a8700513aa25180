using System;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// One task of the task box: its name and icon, and a mark while it is new; the list keeps
    /// the frames in the order of their names, the task ids.
    /// </summary>
    public class TaskFrameButton : SimpleRectButtonBase, IVerticalScrollerFrame
    {
        private const int FRAME_WIDTH = 560;
        private const int FRAME_HEIGHT = 120;
        private const int ROW_HEIGHT = 0x87;
        private const int STATUS_NEW = 0;
        private const int STATUS_DONE = 2;

        private GameObject _frame;
        private TaskItem _task;

        public TaskFrameButton(TaskItem task)
        {
            this._task = task;
            this._frame = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Task/TaskFrame")) as GameObject;
            base.CommonInit(this._frame.transform, this._frame.transform, FRAME_WIDTH, FRAME_HEIGHT);
            Refresh();
        }

        protected override void ShowInnerRect()
        {
        }

        protected override void UnshowInnerRect()
        {
        }

        public int GetTaskId()
        {
            return this._task.GetId();
        }

        /// <summary>
        /// Shows the task's name, and the new mark only while the task is new.
        /// </summary>
        public void Refresh()
        {
            CommonMenuUIData.SetLabelText(this._frame.transform.Find("TitleText"), this._task.GetNameId(), CommonMenuUIData.FontTitle, true);
            this._frame.transform.Find("NewMark").localScale = this._task.GetStatus() == STATUS_NEW ? Vector3.one : Vector3.zero;
        }

        /// <summary>
        /// A tap on a done task takes its award; the task box drops the task once the reply marks it
        /// taken.
        /// </summary>
        public override void OnTap()
        {
            if (this._task.GetStatus() == STATUS_DONE)
            {
                RequestStatusManager.GetTaskAwardRequest(this._task.GetId());
            }
        }

        public void SetIcon(int iconId)
        {
            Transform icon = this._frame.transform.Find("Icon");
            int width = icon.renderer.material.mainTexture.width;
            int height = icon.renderer.material.mainTexture.height;
            icon.GetComponent<MeshFilter>().mesh.uv = TaskGeneralLogicData.GetIconUV(iconId, width, height);
        }

        /// <summary>
        /// Task ids padded to one width, so the list's name order is the id order.
        /// </summary>
        public string GetName()
        {
            return this._task.GetId().ToString("D8");
        }

        public Transform GetTransform()
        {
            return this._frame.transform;
        }

        public int GetItemHeight()
        {
            return ROW_HEIGHT;
        }

        public override void Destroy()
        {
            UnityEngine.Object.Destroy(this._frame);
        }
    }
}
