/*
 * Builds one scrollable gallery entry for a CG image described by a FileMeta. It instantiates the
 * frame prefab, fills the name and size texts, and binds the button to one of three actions: a
 * locked hint, opening the full image, or starting a download. RefreshState picks one of four
 * display states, and SetState shows or hides child objects by setting their scale to zero or back
 * to a saved scale. While a download task is held, amzw drives the button and the progress bar
 * each call. When the task finishes, amzw saves the result, drops the task and rebinds the button
 * to open the image.
 */
using UnityEngine;

namespace QuavaVan {
public class CGFrame : IVerticalScrollerFrame {
    // Constants
    protected const int IMAGE_WIDTH_PIXELS = 10070;
    protected const int IMAGE_HEIGHT_PIXELS = 10039;
    protected const int IMAGE_WIDTH_PIXELS_1136x640 = 10642;
    protected const int CONTENT_OFFSET_X = 138;
    protected const int CONTENT_OFFSET_Y = 160;
    protected const int FRAME_HEIGHT = 280;
    protected const int FULL_IMAGE_WIDTH = 1136;
    protected const int FULL_IMAGE_HEIGHT = 640;
    protected const int THUMBNAIL_WIDTH = 336;
    protected const int THUMBNAIL_HEIGHT = 200;
    private const int BUTTON_WIDTH = 400;
    private const int BUTTON_HEIGHT = 250;
    /// <summary>
    /// SetState is the only place these four values are compared; RefreshState and StartDownload
    /// decide which one to pass.
    /// </summary>
    private const int STATE_LOCKED = 0;
    private const int STATE_READY = 1;
    private const int STATE_NOT_DOWNLOADED = 2;
    private const int STATE_DOWNLOADING = 3;
    /// <summary>
    /// Added to the left cap's x so the bar's start point sits past it; at progress 0,
    /// UpdateProgressBar places Right exactly at progressLeftX.
    /// </summary>
    private const float PROGRESS_BAR_LEFT_OFFSET = 4.7206f;

    protected Transform root;
    private FileMeta meta;
    protected GeneralFunctionButtonBase button;
    /// <summary>
    /// Saved from the prefab because SetState zeroes both masks first and must restore their
    /// original sizes, not Vector3.one.
    /// </summary>
    private Vector3 lightMaskScale;
    private Vector3 darkMaskScale;
    /// <summary>
    /// The bar's full-length values, read before any progress update changes the children;
    /// UpdateProgressBar interpolates between them.
    /// </summary>
    private float progressMiddleScaleX;
    private float progressRightX;
    private float progressLeftX;
    private AssetBundleInfo bundleInfo;
    /// <summary>
    /// Set when a task for this bundle was already running at construction, or when BeginDownload
    /// creates one; amzw clears it on completion.
    /// </summary>
    private DownloadTask downloadTask;

    /// <summary>
    /// Leaves every field unset, so members that read root or meta can only work on frames built by
    /// the FileMeta constructor.
    /// </summary>
    public CGFrame() {
    }
    
    public CGFrame(FileMeta fileMeta) {
        meta = fileMeta;
        // bundleInfo may be null, so the download manager is queried only when it exists; an
        // already running task is adopted and shown as progress instead of being offered again.
        bundleInfo = AssetBundleManager.abl().abl(meta.LocalFilePath);
        if (bundleInfo != null) {
            downloadTask = MonoDownloadManager.GetInstance().GetDownloadTask(bundleInfo.aoyg);
        }
        root = (Object.Instantiate(
            AssetBundleManager.abl().apbh("MenusV2/Other/CGFrame"))
            as GameObject).transform;
        Transform lightMask = root.Find("LightMask");
        lightMaskScale = lightMask.localScale;
        lightMask.GetComponent<MeshRenderer>().material.shader = Shader.Find(
            "lanraRa/Both Side Vertex Lit UI With Color Effect");
        lightMask.GetComponent<MeshRenderer>().material.SetColor("_Color",
            new Color(0.76953125f, 0.6953125f, 0.6953125f, 0.48046875f));
        lightMask.GetComponent<MeshRenderer>().material.SetColor("_Emission",
            new Color(1f, 1f, 1f, 1f));
        Transform darkMask = root.Find("DarkMask");
        darkMaskScale = darkMask.localScale;
        CommonMenuUIData.jkq(root.Find("NamePannel/FileNameText"), meta.FileNameTextId, 
            CommonMenuUIData.jjp, true);
        CommonMenuUIData.jkq(root.Find("InfoPannel/FileSizeText"), 
            GetFileSizeText(), CommonMenuUIData.jjp, false);
        progressMiddleScaleX = root.Find("ProgressBar/Inner/Middle").localScale.x;
        progressRightX = root.Find("ProgressBar/Inner/Right").localPosition.x;
        progressLeftX = root.Find("ProgressBar/Inner/Left").localPosition.x + PROGRESS_BAR_LEFT_OFFSET;
        // Order matters: a locked entry always gets the hint, an entry with both image and
        // thumbnail opens the image, and only when no task runs does a tap start a download; with
        // a running task no button is made, so amzw, amzx and amzy skip it.
        if (IsLocked()) {
            button = new GeneralFunctionButtonBase(root.Find("Button"), 
                new System.Action(ShowLockedHint), BUTTON_WIDTH, BUTTON_HEIGHT);
        } else if (HasImage() && HasThumbnail()) {
            button = new GeneralFunctionButtonBase(root.Find("Button"), 
                new System.Action(ShowImage), BUTTON_WIDTH, BUTTON_HEIGHT);
        } else if (downloadTask == null) {
            button = new GeneralFunctionButtonBase(root.Find("Button"), 
                new System.Action(StartDownload), BUTTON_WIDTH, BUTTON_HEIGHT);
        }
        // Hidden here; only SetState(STATE_DOWNLOADING) shows it.
        root.Find("ProgressBar").localScale = Vector3.zero;

        RefreshState();
    }
    
    private string GetFileSizeText() {
        if (bundleInfo != null) {
            return bundleInfo.aoyh;
        }
        // With no bundle info the size text is empty.
        return string.Empty;
    }
    
    private void ShowLockedHint() {
        // A new dialog is created only when no object tagged GeneralSingleButtonDialog exists, so
        // repeated taps do not stack dialogs.
        if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null) {
            GameObject dialog = Object.Instantiate(
                AssetBundleManager.abl().apbh("MenusV2/General/GeneralSingleButtonDialog")) as GameObject;
            dialog.GetComponent<MonoGeneralSingleButtonDialog>().Init(19992, meta.HintTextId, null);
            dialog.name = "GeneralSingleButtonDialog";
            dialog.transform.aops(-2f);
        }
    }
    
    private void ShowImage() {
        // Creates a full-screen overlay on the HUD layer whose touch listener covers Screen.width
        // by Screen.height; any touch calls OnImageTouched, which destroys it.
        GameObject appreciationFrame = new GameObject();
        appreciationFrame.name = "CGAppreciation";
        appreciationFrame.layer = LayerMask.NameToLayer("HUDLayer");
        appreciationFrame.tag = "CGAppreciation";
        appreciationFrame.transform.aops(-0.9f);
        TouchEventListener touchEL = new TouchEventListener(appreciationFrame.transform, 
            Screen.width, Screen.height, null, new TouchEventListener.OnTouchCallBack(OnImageTouched));
        GameObject.Find("AppreciationPageManager").GetComponent<MonoAppreciationPageManager>().SetCGTouchEventListener(touchEL);
        Texture2D image = AssetBundleManager.abl().apbi(meta.LocalFilePath) as Texture2D;
        // If the texture cannot be loaded, the overlay is still created, stays empty, and still
        // closes on touch.
        if (image != null) {
            GeneralUIHelper.CreateRect(appreciationFrame, image, 
                FULL_IMAGE_WIDTH, FULL_IMAGE_HEIGHT);
        }
        appreciationFrame.transform.localScale = GlobalVars.GetBgScaleVector();
    }
    
    private void OnImageTouched(bool downOrMove, TouchEventListener touchListener) {
        // Closes on any touch, whether down or move, and unregisters the listener from the page
        // manager.
        Object.Destroy(touchListener.GetTransform().gameObject);
        GameObject.Find("AppreciationPageManager").GetComponent<MonoAppreciationPageManager>().SetCGTouchEventListener(null);
    }

    /// <summary>
    /// Called by amzw after the task is saved and set to null, so RefreshState now chooses READY or
    /// NOT_DOWNLOADED instead of DOWNLOADING.
    /// </summary>
    private void OnDownloadFinished() {
        root.Find("ProgressBar").localScale = Vector3.zero;
        button = new GeneralFunctionButtonBase(root.Find("Button"), 
            new System.Action(ShowImage), BUTTON_WIDTH, BUTTON_HEIGHT);
        RefreshState();
    }

    private void StartDownload() {
        if (downloadTask == null) {
            // On a carrier data network, files over 1048576 bytes go through a confirmation dialog
            // that calls BeginDownload on accept; this path returns before the state change and
            // before the button is cleared.
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
                if (bundleInfo.FileSize > 1048576) {
                    GeneralUIHelper.ShowUsingCarrierNetworkDialog(new System.Action(BeginDownload), null);
                    return;
                }
            }
            BeginDownload();
            SetState(STATE_DOWNLOADING);
            // With the button cleared, taps do nothing until OnDownloadFinished makes a new one.
            button = null;
        } else {
            SetState(STATE_DOWNLOADING);
            button = null;
        }
    }

    private void BeginDownload() {
        // Reads bundleInfo without a null check. bundleInfo.aoyg is passed both inside FileInfo
        // and as the download path.
        FileInfo fileInfo = new FileInfo(bundleInfo.Name, bundleInfo.Crc, 0, 0, 
            bundleInfo.aoyg, bundleInfo.PackageName);
        string fullPath = bundleInfo.aoyg;
        downloadTask = new DownloadTask(fullPath, fileInfo, null, 
            new OnDownloadFinish(A.o.agy));
        // Once queued, the task is polled by amzw for progress and completion.
        MonoDownloadManager.GetInstance().AddDownloadTask(downloadTask);
    }

    /// <summary>
    /// progress runs from 0 to 1: Middle's x scale is progress times the saved scale, and Right
    /// moves linearly. For example, with left 0, right 100 and progress 0.25, Middle gets a quarter
    /// of its scale and Right sits at 25.
    /// </summary>
    private void UpdateProgressBar(float progress) {
        root.Find("ProgressBar/Inner/Middle").aoqi(progress * progressMiddleScaleX);
        root.Find("ProgressBar/Inner/Right").aopz(progressLeftX + (progressRightX - progressLeftX) * progress);
    }

    /// <summary>
    /// Hides the thumbnail, unknown mark and both masks, then shows what the chosen state needs.
    /// InfoPannel is only ever hidden here, so it stays visible only for NOT_DOWNLOADED.
    /// ProgressBar is only shown here and is hidden elsewhere.
    /// </summary>
    private void SetState(int buttonState) {
        root.Find("UnknownMark").localScale = Vector3.zero;
        root.Find("CGThumbnail").localScale = Vector3.zero;
        root.Find("LightMask").localScale = Vector3.zero;
        root.Find("DarkMask").localScale = Vector3.zero;
        if (buttonState == STATE_LOCKED) {
            root.Find("UnknownMark").localScale = Vector3.one;
            root.Find("InfoPannel").localScale = Vector3.zero;
        } else if (buttonState == STATE_READY) {
            root.Find("CGThumbnail").localScale = Vector3.one;
            root.Find("InfoPannel").localScale = Vector3.zero;
        } else if (buttonState == STATE_NOT_DOWNLOADED) {
            root.Find("CGThumbnail").localScale = Vector3.one;
            root.Find("LightMask").localScale = lightMaskScale;
        } else if (buttonState == STATE_DOWNLOADING) {
            root.Find("CGThumbnail").localScale = Vector3.one;
            root.Find("DarkMask").localScale = darkMaskScale;
            root.Find("InfoPannel").localScale = Vector3.zero;
            root.Find("ProgressBar").localScale = Vector3.one;
        }
    }

    /// <summary>
    /// A locked entry or a missing thumbnail both end in STATE_LOCKED. Otherwise the thumbnail is
    /// drawn and the state is chosen by priority: a running task, then a present image, else not
    /// downloaded.
    /// </summary>
    private void RefreshState() {
        if (!IsLocked()) {
            if (HasThumbnail()) {
                Texture2D thumbnail = 
                    AssetBundleManager.abl().apbh(meta.
                        LocalFilePathForThumbnail) as Texture2D;
                Transform thumbnailFrame = root.Find("CGThumbnail");
                GeneralUIHelper.CreateRect(thumbnailFrame.gameObject, 
                    thumbnail, THUMBNAIL_WIDTH, THUMBNAIL_HEIGHT);
                if (downloadTask != null) {
                    SetState(STATE_DOWNLOADING);
                } else if (HasImage()) {
                    SetState(STATE_READY);
                } else {
                    SetState(STATE_NOT_DOWNLOADED);
                }
                return;
            }
        }
        SetState(STATE_LOCKED);
    }

    private bool IsLocked() {
        // Queried with meta.Id on every call rather than cached, so each RefreshState sees the
        // current unlock status.
        return !A.bx.aprh(meta.Id);
    }

    /// <summary>
    /// Loads through apbi on each call; an asset that is not a Texture2D counts as missing.
    /// </summary>
    private bool HasThumbnail() {
        Texture2D thumbnail = 
            AssetBundleManager.abl().apbi(meta.LocalFilePathForThumbnail) as Texture2D;

        if (thumbnail != null) {
            return true;
        }
        return false;
    }

    private bool HasImage() {
        Texture2D image = 
            AssetBundleManager.abl().apbi(meta.LocalFilePath) as Texture2D;

        if (image != null) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The scroller name is the image's local file path.
    /// </summary>
    public string __n1f18d650d205d71d934c3646() {
        return meta.LocalFilePath;
    }

    public void amzw() {
        if (button != null) {
            button.__n452ba1ddef80246c48be7690();
        }
        if (downloadTask != null) {
            if (downloadTask.IsFinished) {
                downloadTask.Save2BigBundle();
                downloadTask = null;
                OnDownloadFinished();
            } else if (downloadTask.WWW != null) {
                UpdateProgressBar(downloadTask.WWW.progress);
            }
        }
    }

    /// <summary>
    /// Destroys the instantiated prefab; after this, every member that uses root fails.
    /// </summary>
    public virtual void __n7cb7c4547cf2653590d7a9ac() {
        Object.Destroy(root.gameObject);
    }

    public virtual Transform __ndbc1b4c900ffe48d575b5da5() {
        return root.transform;
    }

    /// <summary>
    /// The 280 row height exceeds the 250 button height, leaving margin between entries.
    /// </summary>
    public virtual int __ne7cf46a078fed4fafd0b5e3a() {
        return FRAME_HEIGHT;
    }

    /// <summary>
    /// amzx and amzy act only while a button exists, which is not the case during a download.
    /// </summary>
    public void amzx() {
        if (button != null) {
            button.__n2b4c342f5433ebe591a1da77();
        }
    }

    public void amzy() {
        if (button != null) {
            button.__n01ba4719c80b6fe911b091a7();
        }
    }

    // The scroller's frame contract, answered by this frame's own name, root and height.
    string IVerticalScrollerFrame.GetName() { return __n1f18d650d205d71d934c3646(); }
    Transform IVerticalScrollerFrame.GetTransform() { return __ndbc1b4c900ffe48d575b5da5(); }
    int IVerticalScrollerFrame.GetItemHeight() { return __ne7cf46a078fed4fafd0b5e3a(); }
}
}
