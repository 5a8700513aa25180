/*
 * Builds and runs a three-tab menu bar that switches among task, achievement and explorer page
 * managers, and adds a back button and a background created from asset bundles. Awake places the
 * bar vertically from the screen height. Init, optionally given a starting page, wires the tab
 * buttons and attention marks, labels them, spawns the back button and background, selects the
 * current tab and creates that page's manager if none exists. Each tab callback changes
 * currentPage, swaps the button selection, destroys the other page managers and creates its own.
 * Update drives the buttons and badge counts only while no blocking dialog or request is active,
 * and the back callback tears everything down and opens the map page.
 */
using UnityEngine;

namespace QuavaVan {
public class MonoTaskAchiBoxPageMenuBar : MonoBehaviour {
    private GameObject background;
    private BackButton backButton;
    private TabbedShortFunctionButton taskButton;
    private TabbedShortFunctionButton achievementButton;
    private TabbedShortFunctionButton explorerButton;
    private Transform taskAttentionMark;
    private Transform achievementAttentionMark;
    private Transform explorerAttentionMark;
    /// <summary>
    /// Selected tab, one of the VIEW_* values. Init reads it to pick the starting page, the
    /// callbacks use it to ignore a tap on the tab already selected, and Destroy uses it to choose
    /// which page manager to remove.
    /// </summary>
    private int currentPage = 0;
    public const int VIEW_TASK_PAGE = 0;
    public const int VIEW_ACHIEVEMENT_PAGE = 1;
    public const int VIEW_EXPLORER_PAGE = 2;
    private const int TASK_TEXT_ID = 22503;
    private const int ACHIEVEMENT_TEXT_ID = 10288;
    private const int EXPLORER_TEXT_ID = 14265;
    private const int TOP_OFFSET = 175;
    private const int TOP_OFFSET_IPAD = 182;
    private const int TOP_OFFSET_IPHONE_5 = 175;
    /// <summary>
    /// Places the bar a fixed offset below the top of the screen. With a screen height of 960 the Y
    /// is 960 / 2 - 175 = 305, or 480 - 182 = 298 when the device type is 2. The halving is integer
    /// division done before the cast to float.
    /// </summary>
    public void Awake() {
        if (GlobalVars.GetDeviceType() == 2) {
            this.transform.SetPositionY((float)(GlobalVars.GetScreenHeight() / 2 - 182));
        } else if (GlobalVars.GetDeviceType() == 3) {
            this.transform.SetPositionY((float)(GlobalVars.GetScreenHeight() / 2 - 175));
        } else {
            this.transform.SetPositionY((float)(GlobalVars.GetScreenHeight() / 2 - 175));
        }
    }
    /// <summary>
    /// Sets the starting tab before the full setup, so call this overload instead of the
    /// parameterless Init to open on a page other than the default 0.
    /// </summary>
    public void Init(int page) {
        this.currentPage = page;
        this.Init();
    }
    public void Init() {
        this.taskButton = new TabbedShortFunctionButton(this.transform.Find("TaskButton"), this.TaskPageCallBack);
        this.achievementButton = new TabbedShortFunctionButton(this.transform.Find("AchievementButton"), this.AchiPageCallBack);
        this.explorerButton = new TabbedShortFunctionButton(this.transform.Find("PetExplorerButton"), this.ExplPageCallBack);
        // Sets the button object's name to PetExplorerButton, which is the name the attention-mark
        // and label lookups below search for.
        this.explorerButton.GetGameObject().name = "PetExplorerButton";
        this.taskAttentionMark = this.transform.Find("TaskButton/AttentionMark");
        this.achievementAttentionMark = this.transform.Find("AchievementButton/AttentionMark");
        this.explorerAttentionMark = this.transform.Find("PetExplorerButton/AttentionMark");
        CommonMenuUIData.SetInstanceFontTextByID(this.transform.Find("TaskButton/ButtonText"), TASK_TEXT_ID, CommonMenuUIData.FONT_TAB, true, new object[0]);
        CommonMenuUIData.SetInstanceFontTextByID(this.transform.Find("AchievementButton/ButtonText"), ACHIEVEMENT_TEXT_ID, CommonMenuUIData.FONT_TAB, true, new object[0]);
        CommonMenuUIData.SetInstanceFontTextByID(this.transform.Find("PetExplorerButton/ButtonText"), EXPLORER_TEXT_ID, CommonMenuUIData.FONT_TAB, true, new object[0]);
        // The back button and background are instantiated as separate root objects rather than as
        // children of this bar, so Destroy has to remove them explicitly.
        GameObject obj2 = Instantiate(AssetBundleManager.GetSharedInstance().LoadAsset("MenusV2/General/BackButton")) as GameObject;
        this.backButton = new BackButton(obj2.transform, this.BackCallBack);
        this.background = Instantiate(AssetBundleManager.GetSharedInstance().LoadAsset("MenusV2/General/TaskAchiBoxPageBG")) as GameObject;
        if (GlobalVars.GetDeviceType() == 2) {
            // On device type 2 the background is enlarged by 20 percent.
            this.background.transform.localScale = Vector3.one * 1.2f;
        }
        // Only the starting tab is selected here. Its page manager is created only when no object
        // with that name exists, so calling Init again does not duplicate it.
        if (this.currentPage == 0) {
            this.taskButton.Select();
            if (GameObject.Find("TaskBoxPageManager") == null) {
                // The new object is renamed before the Find call so that the name lookup on the
                // next line returns it and Init runs on its manager component.
                Instantiate(AssetBundleManager.GetSharedInstance().LoadAsset("MenusV2/Other/TaskBoxPageManager")).name = "TaskBoxPageManager";
                GameObject.Find("TaskBoxPageManager").GetComponent<MonoTaskBoxPageManager>().Init();
            }
        } else if (this.currentPage == 1) {
            this.achievementButton.Select();
            if (GameObject.Find("AchievementBoxPageManager") == null) {
                Instantiate(AssetBundleManager.GetSharedInstance().LoadAsset("MenusV2/Other/AchievementBoxPageManager")).name = "AchievementBoxPageManager";
                GameObject.Find("AchievementBoxPageManager").GetComponent<MonoAchievementBoxPageManager>().Init();
            }
        } else if (this.currentPage == 2) {
            this.explorerButton.Select();
            if (GameObject.Find("PetExplorerBoxPageManager") == null) {
                Instantiate(AssetBundleManager.GetSharedInstance().LoadAsset("MenusV2/PetExplorer/PetExplorerBoxPageManager")).name = "PetExplorerBoxPageManager";
                GameObject.Find("PetExplorerBoxPageManager").GetComponent<MonoPetExplorerBoxPageManager>().Init();
            }
        }
    }
    /// <summary>
    /// Switches to the task tab, and a tap on the tab already selected does nothing. The other two
    /// page managers are destroyed before the task manager is created, so only one page is active
    /// at a time.
    /// </summary>
    public void TaskPageCallBack() {
        if (this.currentPage != 0) {
            this.currentPage = 0;
            this.taskButton.Select();
            this.achievementButton.Deselect();
            this.explorerButton.Deselect();
            if (GameObject.Find("AchievementBoxPageManager")) {
                GameObject.Find("AchievementBoxPageManager").GetComponent<MonoAchievementBoxPageManager>().Destroy();
            }
            if (GameObject.Find("PetExplorerBoxPageManager")) {
                GameObject.Find("PetExplorerBoxPageManager").GetComponent<MonoPetExplorerBoxPageManager>().Destroy();
            }
            if (GameObject.Find("TaskBoxPageManager") == null) {
                Instantiate(AssetBundleManager.GetSharedInstance().LoadAsset("MenusV2/Other/TaskBoxPageManager")).name = "TaskBoxPageManager";
                GameObject.Find("TaskBoxPageManager").GetComponent<MonoTaskBoxPageManager>().Init();
            }
        }
    }
    public void AchiPageCallBack() {
        if (this.currentPage != 1) {
            this.currentPage = 1;
            this.achievementButton.Select();
            this.taskButton.Deselect();
            this.explorerButton.Deselect();
            // Managers are looked up by tag here, so each page manager prefab must carry a tag
            // equal to its name. The name assigned after Instantiate has no effect on tag lookup.
            if (GameObject.FindWithTag("TaskBoxPageManager")) {
                GameObject.FindWithTag("TaskBoxPageManager").GetComponent<MonoTaskBoxPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("PetExplorerBoxPageManager")) {
                GameObject.FindWithTag("PetExplorerBoxPageManager").GetComponent<MonoPetExplorerBoxPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("AchievementBoxPageManager") == null) {
                Instantiate(AssetBundleManager.GetSharedInstance().LoadAsset("MenusV2/Other/AchievementBoxPageManager")).name = "AchievementBoxPageManager";
                GameObject.FindWithTag("AchievementBoxPageManager").GetComponent<MonoAchievementBoxPageManager>().Init();
            }
        }
    }
    /// <summary>
    /// Switches to the explorer tab in the same order: select its button, deselect the others,
    /// destroy the task and achievement managers, then create the explorer manager if none is
    /// tagged.
    /// </summary>
    public void ExplPageCallBack() {
        if (this.currentPage != 2) {
            this.currentPage = 2;
            this.explorerButton.Select();
            this.taskButton.Deselect();
            this.achievementButton.Deselect();
            if (GameObject.FindWithTag("TaskBoxPageManager")) {
                GameObject.FindWithTag("TaskBoxPageManager").GetComponent<MonoTaskBoxPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("AchievementBoxPageManager")) {
                GameObject.FindWithTag("AchievementBoxPageManager").GetComponent<MonoAchievementBoxPageManager>().Destroy();
            }
            if (GameObject.FindWithTag("PetExplorerBoxPageManager") == null) {
                Instantiate(AssetBundleManager.GetSharedInstance().LoadAsset("MenusV2/PetExplorer/PetExplorerBoxPageManager")).name = "PetExplorerBoxPageManager";
                GameObject.FindWithTag("PetExplorerBoxPageManager").GetComponent<MonoPetExplorerBoxPageManager>().Init();
            }
        }
    }
    /// <summary>
    /// Removes only the page manager that matches currentPage, then the back button, this bar and
    /// the separately instantiated background.
    /// </summary>
    public void Destroy() {
        if (this.currentPage == 0) {
            if (GameObject.FindWithTag("TaskBoxPageManager")) {
                GameObject.FindWithTag("TaskBoxPageManager").GetComponent<MonoTaskBoxPageManager>().Destroy();
            }
        } else if (this.currentPage == 1) {
            if (GameObject.FindWithTag("AchievementBoxPageManager")) {
                GameObject.FindWithTag("AchievementBoxPageManager").GetComponent<MonoAchievementBoxPageManager>().Destroy();
            }
        } else if (this.currentPage == 2 && GameObject.FindWithTag("PetExplorerBoxPageManager")) {
            GameObject.FindWithTag("PetExplorerBoxPageManager").GetComponent<MonoPetExplorerBoxPageManager>().Destroy();
        }
        this.backButton.Destroy();
        Destroy(this.gameObject);
        Destroy(this.background);
    }
    public void Update() {
        // All input and badge refreshes are skipped while any of these tagged dialogs or the
        // explorer finish page exists, or while a request is running, so taps cannot reach the bar
        // through an open dialog.
        if ((GameObject.FindWithTag("ConnectionDialog") == null) && ((GameObject.FindWithTag("ErrorDialog") == null) && ((GameObject.FindWithTag("ExceptionAlertDialog") == null) && ((GameObject.FindWithTag("GeneralSingleButtonDialog") == null) && ((GameObject.FindWithTag("ViewEmblemDetailDialog") == null) && ((GameObject.FindWithTag("PetExplorerFinishPageManager") == null) && !RequestStatusManager.IsRequesting())))))) {
            this.backButton.Update();
            this.taskButton.Update();
            this.achievementButton.Update();
            this.explorerButton.Update();
            int num = TaskGeneralLogic.GetNewTaskCount();
            // A badge is hidden by scaling it to zero rather than by deactivating it. Counts below
            // 10 show as digits and larger ones as N: a count of 3 shows 3, and a count of 12
            // shows N.
            if (num != 0) {
                this.taskAttentionMark.localScale = Vector3.one;
                CommonMenuUIData.SetInstanceFontTextByID(this.taskAttentionMark.Find("AttentionText"), (num < 10) ? (string.Empty + num) : "N", CommonMenuUIData.FONT_NORMAL, false);
            } else {
                this.taskAttentionMark.localScale = Vector3.zero;
            }
            int num2 = AchievementGeneralLogic.GetUnclaimedCount();
            if (num2 != 0) {
                this.achievementAttentionMark.localScale = Vector3.one;
                CommonMenuUIData.SetInstanceFontTextByID(this.achievementAttentionMark.Find("AttentionText"), (num2 < 10) ? (string.Empty + num2) : "N", CommonMenuUIData.FONT_NORMAL, false);
            } else {
                this.achievementAttentionMark.localScale = Vector3.zero;
            }
            // The explorer badge adds finished and available explorations together, so 2 finished
            // plus 1 available shows 3.
            int num3 = PetExplorerGeneralLogic.GetFinishedExplorationCount() + PetExplorerGeneralLogic.GetAvailableExplorationCount();
            if (num3 != 0) {
                this.explorerAttentionMark.localScale = Vector3.one;
                CommonMenuUIData.SetInstanceFontTextByID(this.explorerAttentionMark.Find("AttentionText"), (num3 < 10) ? (string.Empty + num3) : "N", CommonMenuUIData.FONT_NORMAL, false);
            } else {
                this.explorerAttentionMark.localScale = Vector3.zero;
            }
        }
    }
    /// <summary>
    /// Tears the whole menu down first. It then reuses an existing map page manager or creates one,
    /// and initialises it with the value from MapGeneralLogicV2.aqlu.
    /// </summary>
    public void BackCallBack() {
        this.Destroy();
        if (GameObject.Find("MapPageManager") == null) {
            Instantiate(AssetBundleManager.GetSharedInstance().LoadAsset("MenusV2/Map/MapPageManager")).name = "MapPageManager";
        }
        GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Init(MapGeneralLogicV2.aqlu());
    }
}

 
}
