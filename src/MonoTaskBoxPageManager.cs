/*
 * Shows the player's tasks as a vertically scrolling list of frame buttons and keeps that list in
 * step with the task logic. Awake builds the scroller from the screen size and creates the empty
 * frame list. Init then fills the list through Refresh and restores the scroll position saved by
 * the previous instance. Refresh adds, refreshes or removes frames by task id and sends a single
 * accept packet for newly shown tasks. Destroy saves the scroll position into a static field
 * shared across instances, destroys the frames and the manager, and removes the TaskContent
 * object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan {
public class MonoTaskBoxPageManager : MonoBehaviour {
    private const int FRAME_HEIGHT = 0x87;
    private AniVerticalScroller scroller;
    private List<TaskFrameButton> frames;
    public const int TOP_RESTRICT = 0x122;
    public const int TOP_RESTRICT_IPAD = 0x122;
    public const int TOP_RESTRICT_IPHONE_5 = 0x122;
    public const float MOVE_RATIO = 1f;
    private const int VIEW_TOP = 200;
    private const int VIEW_TOP_IPAD = 0xD0;
    private const int VIEW_TOP_IPHONE_5 = 200;
    private const int BOTTOM_RESTRICT = 20;
    private const int BOTTOM_RESTRICT_IPAD = 20;
    private const int BOTTOM_RESTRICT_IPHONE_5 = 20;
    private const int TITLE_TEXT_ID = 10291;
    /// <summary>
    /// Scroll position kept between instances: Destroy writes it, and Init reads it and then
    /// overwrites it.
    /// </summary>
    private static int cameraRevolve = 0;
    public void Awake() {
        if (GlobalVars.GetDeviceType() == 2) {
            // With a 640 by 960 screen the scroller gets 480 - 290 = 190, left and right edges of
            // -320 and 320, and 480 - 208 = 272 on device type 2 (280 otherwise). It also gets a
            // lower bound of -480 + 20 = -460, a move ratio of 1 and a frame height of 135.
            this.scroller = new AniVerticalScroller(this.transform, GlobalVars.GetScreenHeight() / 2 - 0x122, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - 0xD0, -GlobalVars.GetScreenHeight() / 2 + 20, 1f, (float)0x87);
        } else if (GlobalVars.GetDeviceType() == 3) {
            this.scroller = new AniVerticalScroller(this.transform, GlobalVars.GetScreenHeight() / 2 - 0x122, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - 200, -GlobalVars.GetScreenHeight() / 2 + 20, 1f, (float)0x87);
        } else {
            this.scroller = new AniVerticalScroller(this.transform, GlobalVars.GetScreenHeight() / 2 - 0x122, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - 200, -GlobalVars.GetScreenHeight() / 2 + 20, 1f, (float)0x87);
        }
        this.frames = new List<TaskFrameButton>();
    }
    public void Init() {
        this.Refresh();
        this.RevolveCamera();
    }
    public void Refresh() {
        List<int> list = new List<int>();
        List<TaskItem> list2 = TaskGeneralLogic.GetTaskList();
        // Each task is matched against the existing frames by id. The inner loop ends with index
        // equal to frames.Count only when no frame matched.
        for (int i = 0; i < list2.Count; i++) {
            int index = 0;
            while (index < this.frames.Count) {
                if (this.frames[index].GetTaskId() == list2[i].GetId()) {
                    this.frames[index].Refresh();
                    if (list2[i].GetStatus() == 3) {
                        this.scroller.RemoveFrame(this.frames[index]);
                        this.frames.RemoveAt(index);
                        // After a status 3 frame is removed, the decrement keeps index below the
                        // shrunken count. With two frames and a match at index 1, the count
                        // becomes 1 and index becomes 0, so the task is not treated as unmatched
                        // below.
                        index--;
                    }
                    break;
                }
                index++;
            }
            if (index == this.frames.Count) {
                // Unmatched tasks with status 3 get no frame. Status 0 tasks go through
                // InsertFrame and are queued for acceptance, and all other tasks are appended.
                if (list2[i].GetStatus() != 3) {
                    TaskFrameButton item = new TaskFrameButton(list2[i]);
                    item.SetIcon(list2[i].GetIconId());
                    if (list2[i].GetStatus() == 0) {
                        this.scroller.InsertFrame(item);
                        list.Add(list2[i].GetId());
                    } else {
                        this.scroller.AppendFrame(item);
                    }
                    this.frames.Add(item);
                }
            }
        }
        // All newly seen status 0 tasks are accepted in one packet, with their ids narrowed to
        // short.
        if (list.Count != 0) {
            AcceptTaskPacket packet = new AcceptTaskPacket();
            for (int j = 0; j < list.Count; j++) {
                packet.AddTaskId((short) list[j]);
                global::SuperDebug.Log(1, "Accept Task " + list[j]);
            }
            bool flag = MonoNetworkManagerV2.GetInstance().SendPack(packet);
        }
    }
    public void Update() {
        // Nothing updates while a blocking dialog exists or a request is running. Frames receive
        // input only when the scroller is touched and not scrolling.
        if ((GameObject.FindWithTag("ConnectionDialog") == null) && ((GameObject.FindWithTag("ErrorDialog") == null) && ((GameObject.FindWithTag("ExceptionAlertDialog") == null) && ((GameObject.FindWithTag("GeneralSingleButtonDialog") == null) && ((GameObject.FindWithTag("ViewEmblemDetailDialog") == null) && !RequestStatusManager.IsRequesting()))))) {
            if (this.scroller != null) {
                this.scroller.Update();
                if (!this.scroller.IsScrolling()) {
                    if (this.scroller.IsTouched()) {
                        for (int i = 0; i < this.frames.Count; i++) {
                            this.frames[i].Update();
                        }
                    }
                } else {
                    return;
                }
            }
        }
    }
    public void OnDrawGizmos() {
        if (this.scroller != null) {
            this.scroller.DrawGizmos();
        }
    }
    public void Destroy() {
        this.StoreCameraRevolve();
        for (int i = 0; i < this.frames.Count; i++) {
            this.frames[i].Destroy();
        }
        Destroy(base.gameObject);
        if (GameObject.Find("TaskContent")) {
            Destroy(GameObject.Find("TaskContent"));
        }
    }
    /// <summary>
    /// Saves the current scroll offset, truncated to an int.
    /// </summary>
    private void StoreCameraRevolve() {
        cameraRevolve = (int) this.scroller.GetScrollPosition();
    }
    /// <summary>
    /// Applies the saved offset and then stores back whatever value SetScrollPosition returns.
    /// </summary>
    private void RevolveCamera() {
        cameraRevolve = (int) this.scroller.SetScrollPosition((float) cameraRevolve);
    }
}

 
}
