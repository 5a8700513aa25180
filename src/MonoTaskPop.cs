/*
 * Shows a queue of task-finished banners one at a time. Add appends a task to a static queue and
 * spawns a TaskPop object that persists across scene loads, if none is tagged. Each pop's Awake
 * takes the first queued task, and OnDestroy spawns the next pop while tasks remain. Update runs a
 * timed three-state animation: slide from Y 430 to the target over 1.5 seconds, stay for 3
 * seconds, then slide back and destroy itself. The static isAnimating flag reports whether a pop
 * is on screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan {
public class MonoTaskPop : MonoBehaviour {
    private const int FINISHED_TEXT_ID = 22505;
    private const int START_Y = 430;
    private const int TARGET_Y = 0x10A;
    private const int TARGET_Y_IPAD = 330;
    private const float MOVE_TIME = 1.5f;
    private const float STAY_TIME = 3f;
    private const int STATE_MOVE_IN = 1;
    private const int STATE_STAY = 2;
    private const int STATE_MOVE_OUT = 3;
    private int targetY;
    private float timer;
    private int animState;
    /// <summary>
    /// Queue shared by all pops. Add creates it on first use, and Awake consumes it from the front.
    /// </summary>
    private static List<TaskItem> pendingTasks;
    private static bool isAnimating;
    public void Awake() {
        if (pendingTasks.Count > 0) {
            this.SetupTaskAndAct(pendingTasks[0]);
            pendingTasks.RemoveAt(0);
        } else {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
    public void Update() {
        if (this.animState == 1) {
            if (this.timer == 1.5f) {
                // At the very start of moving in, the pop waits while the achievement pop and the
                // explorer pop both report that they are animating.
                if (MonoAchievementPop.IsAnimation() && MonoPetExplorerPop.IsAnimation()) {
                    return;
                }
            }
        }
        isAnimating = true;
        this.timer -= Time.deltaTime;
        int state = this.animState;
        if (state == 1) {
            if (this.timer > 0f) {
                // Each frame lerps from the current Y rather than the start Y, with t rising from
                // 0 toward 1, so the motion slows as it nears the target. After 0.75 seconds t is
                // 0.5. The last frame snaps to targetY.
                this.transform.SetPositionY(Mathf.Lerp(this.transform.position.y, (float) this.targetY, 1f - (this.timer / 1.5f)));
            } else {
                this.transform.SetPositionY((float) this.targetY);
                this.timer = 3f;
                this.animState = 2;
            }
        } else if (state == 2) {
            if (this.timer <= 0f) {
                this.timer = 1.5f;
                this.animState = 3;
            } else {
                return;
            }
        } else if (state == 3) {
            if (this.timer > 0f) {
                this.transform.SetPositionY(Mathf.Lerp(this.transform.position.y, 430f, 1f - (this.timer / 1.5f)));
            } else {
                // isAnimating is cleared only when the move-out finishes.
                isAnimating = false;
                UnityEngine.Object.Destroy(base.gameObject);
            }
        }
    }
    /// <summary>
    /// Chains the next banner: a fresh pop is created, and its Awake pulls the next queued task.
    /// </summary>
    public void OnDestroy() {
        if (pendingTasks.Count > 0) {
            GameObject obj2 = Instantiate(AssetBundleManager.GetSharedInstance().LoadAsset("MenusV2/Task/TaskPop")) as GameObject;
            obj2.name = "TaskPop";
            DontDestroyOnLoad(obj2);
        }
    }
    public void SetupTaskAndAct(TaskItem task) {
        CommonMenuUIData.SetInstanceFontTextByID(base.transform.Find("TitleText"), task.GetNameId(), CommonMenuUIData.FONT_TITLE, true, new object[0]);
        CommonMenuUIData.SetInstanceFontTextByID(base.transform.Find("FinishedText"), FINISHED_TEXT_ID, CommonMenuUIData.FONT_NORMAL, true, new object[0]);
        this.animState = 1;
        this.timer = 1.5f;
        if (GlobalVars.GetDeviceType() == 2) {
            this.transform.SetPositionY(430f);
            // Device type 2 stops at 330 and other devices at 266 (0x10A). Every pop starts at
            // 430.
            this.targetY = 0x14A;
        } else {
            this.transform.SetPositionY(430f);
            this.targetY = 0x10A;
        }
        int width = base.transform.Find("Icon").renderer.material.mainTexture.width;
        int height = base.transform.Find("Icon").renderer.material.mainTexture.height;
        // Icon UVs are computed from the task's icon id and the size of the material's texture.
        base.transform.Find("Icon").GetComponent<MeshFilter>().mesh.uv = TaskGeneralLogicData.GetIconUV(task.GetIconId(), width, height);
    }
    public static void Add(TaskItem task) {
        if (pendingTasks == null) {
            pendingTasks = new List<TaskItem>();
        }
        pendingTasks.Add(task);
        // A pop is spawned only if none exists. An existing pop's OnDestroy picks up the added
        // task later.
        if (GameObject.FindWithTag("TaskPop") == null) {
            GameObject obj2 = Instantiate(AssetBundleManager.GetSharedInstance().LoadAsset("MenusV2/Task/TaskPop")) as GameObject;
            obj2.name = "TaskPop";
            DontDestroyOnLoad(obj2);
        }
    }
    public static bool IsAnimation() {
        return isAnimating;
    }
}

 
}
