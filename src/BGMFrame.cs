/*
 * Builds and drives one row of a vertically scrolling music menu, either for a single track or,
 * when built for the insert menu, for a batch download of a whole list of tracks. The constructor
 * instantiates the row prefab, reads the initial label scales, and picks a starting state. It
 * chooses play if the audio already loads from a bundle, downloading if a task already exists, and
 * download otherwise. __SetState hides every child, builds the one button for the state and swaps
 * the icon sprite. Update ticks that button, moves the progress bar from playback or download
 * progress, and handles finished downloads and finished playback. The batch task is static, so
 * every row of this type shares it.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace QuavaVan
{
    public class BGMFrame : IVerticalScrollerFrame
    {

        //以下帧见Menu_V2_Other的Other_BGMFrame动画.
        protected const int BGM_01_FRAME_START = 10070;
        protected const int BGM_02_FRAME_START = 10039;
        protected const int BGM_INSERT_FRAME_START = 10642;
        /// <summary>
        /// Passed as the text id for the DownloadingText label, which the constructor sets once.
        /// </summary>
        protected const int BGM_DOWNLOAD_FRAME_START = 19914;

        //底板高度
        protected const int MENU_FRAME_HEIGHT_NORMAL = 138;
        protected const int MENU_FRAME_HEIGHT_NORMAL_AD = 160;
        /// <summary>
        /// Height returned by GetFrameHeight, and through it by the scroller's GetItemHeight.
        /// </summary>
        protected const int MENU_FRAME_HEIGHT_NEW = 135;

        //开始下载按钮的大小
        private const int DOWNLOAD_BUTTON_SIZE = 40;

        /// <summary>
        /// The four states stored in _state and switched on in __SetState. No-file shows the
        /// download button, downloading shows no button, play shows the play button and pause shows
        /// the pause button.
        /// </summary>
        private const int BUTTON_STATE_NO_FILE_DOWNLOAD = 0;
        private const int BUTTON_STATE_DOWNLOADING = 1;
        private const int BUTTON_STATE_PLAY = 2;
        /// <summary>
        /// The pause state is the state while audio plays; StopPlaying acts only in this state.
        /// </summary>
        private const int BUTTON_STATE_PAUSE = 3;


        /// <summary>
        /// Full x scale of ProgressBar/Inner; a progress of 0.5 gives a scale of 9.
        /// </summary>
        private const float PROGRESS_BAR_MAX_WIDTH = 18f;

        protected Transform TargetFrame;


        /// <summary>
        /// 需要在菜单中显示的一首BGM的信息
        /// </summary>
        private FileMeta _bgmData;
        /// <summary>
        /// At most one of these three is non-null at a time, because __SetState nulls all three
        /// before it builds the button for the new state. Update, OnGo and OnLeave forward only to
        /// the non-null one.
        /// </summary>
        protected GeneralFunctionButtonBase _downloadButton;
        protected GeneralFunctionButtonBase _playButton;
        protected GeneralFunctionButtonBase _pauseButton;


        /// <summary>
        /// Last state passed to __SetState; StopPlaying reads it to decide whether anything is
        /// playing.
        /// </summary>
        private int _state;

        /// <summary>
        /// 初始的时候底板和文字的大小
        /// </summary>
        private Vector3 _menuFrameScale;
        private Vector3 _fileSizeTextScale;

        /// <summary>
        /// Set by SetFinishCallBack and invoked at the start of every play click, before playback
        /// begins.
        /// </summary>
        private Action _onFinish;




        /// <summary>
        /// Bundle metadata for the single track. It supplies the size text and the data for a new
        /// download, and it is null when the bundle manager has no entry for the path.
        /// </summary>
        private AssetBundleInfo _audioInBundle;
        /// <summary>
        /// Download for this track, either found in the manager at construction or created by
        /// DownloadFile; Update saves it and clears it once it reports finished.
        /// </summary>
        private DownloadTask _downloadTask;

        /// <summary>
        /// 播放音频的audioSource，下载完成可以用的时候再取它.
        /// </summary>
        private AudioSource _bgmAudioSource;




        public BGMFrame() { }

        /// <summary>
        /// When pFromInsert is true, the row stands for the whole list in datas rather than for
        /// data. Each entry in that list that has bundle metadata becomes a FileInfo for the batch
        /// download.
        /// </summary>
        public BGMFrame(FileMeta data, bool isDownloadAll = false, List<FileMeta> datas = null, bool pFromInsert = false)
        {
            _bgmData = data;
            _fromInsertBGMMenu = pFromInsert;
            // The file list is built whenever datas is given, even for a single-track row, though
            // only the insert-row branches read _fileInfos.
            if (_fromInsertBGMMenu || datas != null)
            {
                _fileInfos = new List<FileInfo>();
                datas.ForEach(AddFileInfo);
            }
            //读取并实例化按钮
            GameObject t_gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Other/BGMFrame")) as GameObject;
            TargetFrame = t_gameObject.transform;

            // Both scales must be read before the first __SetState call below, because that call
            // zeroes them; later states use these values to restore the labels to their prefab
            // size.
            _menuFrameScale = TargetFrame.Find("DownloadingText").localScale;
            _fileSizeTextScale = TargetFrame.Find("FileSizeText").localScale;


            // After this the DownloadingText label is only shown or hidden by scale; its text is
            // not set again.
            CommonMenuUIData.SetLabel
            (
                TargetFrame.Find("DownloadingText"),
                BGM_DOWNLOAD_FRAME_START,
                CommonMenuUIData.TEXT_COLOR_MOUSE_OVER,
                true
            );
            //获取DownloadTask
            if (_fromInsertBGMMenu)
            {
                // The batch task is static, so a row recreated while a batch is running opens
                // straight into the downloading state.
                if (_downloadAllTask == null)
                {
                    __SetState(BUTTON_STATE_NO_FILE_DOWNLOAD);
                }
                else
                {
                    __SetState(BUTTON_STATE_DOWNLOADING);
                }
            }
            else
            {
                // Looks up bundle metadata by path, then a download already registered with the
                // manager under that bundle's file name, so a download that is already running is
                // picked up rather than started again.
                _audioInBundle = AssetBundleManager.GetInstance().GetAssetBundleInfo(data.LocalFilePath);
                if (_audioInBundle != null)
                    _downloadTask = MonoDownloadManager.GetInstance().GetDownloadTask(_audioInBundle.fileName);
                // Loadable audio takes priority: if the asset loads, the row opens in play state
                // even when a download task also exists.
                if (GetBGMInBundle())
                {
                    __SetState(BUTTON_STATE_PLAY);
                }
                else if (_downloadTask == null)
                {
                    __SetState(BUTTON_STATE_NO_FILE_DOWNLOAD);
                }
                else
                {
                    __SetState(BUTTON_STATE_DOWNLOADING);
                }
            }
        }

        /// <summary>
        /// True when loading the track's path from the bundles returns an object; the loaded object
        /// itself is discarded.
        /// </summary>
        private bool GetBGMInBundle()
        {
            UnityEngine.Object t_BGM = AssetBundleManager.GetInstance().LoadAssetInBundle(_bgmData.LocalFilePath);
            if (t_BGM == null)
                return false;
            return true;
        }

        #region Button Callback

        /// <summary>
        /// Starts a download when none exists; otherwise it only switches the row to the
        /// downloading state.
        /// </summary>
        private void OnDownloadButtonClick()
        {
            if (_fromInsertBGMMenu)
            {
                if (_downloadAllTask == null)
                {
                    // On a carrier data network the batch always asks first, with DownloadFile as
                    // the confirm callback. That callback calls only DownloadFile, so __SetState
                    // is not called on that path.
                    if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) // 网络环境的检查
                    {
                        GeneralUIHelper.YesOrNoAlert(DownloadFile, null); //下载确认提示
                    }
                    else
                    {
                        DownloadFile(); //否则直接下载
                        __SetState(BUTTON_STATE_DOWNLOADING);
                    }
                }
                else
                {
                    __SetState(BUTTON_STATE_DOWNLOADING);
                }
            }
            else
            {
                if (_downloadTask == null)
                {
                    // Single tracks ask first only on carrier data and when FileSize exceeds 1 <<
                    // 20 = 1,048,576. For example, a size of 2,000,000 asks first and a size of
                    // 500,000 starts at once.
                    if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork &&
                        _audioInBundle.FileSize > (1 << 20)
                        ) // 网络环境&文件大小的检查
                    {
                        GeneralUIHelper.YesOrNoAlert(DownloadFile, null); //下载确认提示
                    }
                    else
                    {
                        DownloadFile(); //否则直接下载
                        __SetState(BUTTON_STATE_DOWNLOADING);
                    }
                }
                else
                {
                    __SetState(BUTTON_STATE_DOWNLOADING);
                }
            }
        }

        /// <summary>
        /// For insert rows, a new static batch is started over _fileInfos and a notify packet is
        /// sent to the network manager. For single rows, a DownloadTask is built from the bundle
        /// metadata and handed to the download manager; Update then polls it.
        /// </summary>
        private void DownloadFile()
        {
            if (_fromInsertBGMMenu)
            {
                // Assigning the static field is what makes every other insert row treat the batch
                // as running.
                _downloadAllTask = new BatchDownloadTask("DownloadAllBGMTask", _fileInfos);
                _downloadAllTask.StartDownload();

                DownloadAllBGMNotifyPacket t_DownloadAllBGMNotifyPacket = new DownloadAllBGMNotifyPacket();

                MonoNetworkManagerV2.GetInstance().SendPack(t_DownloadAllBGMNotifyPacket);
            }
            else
            {
                // Both size arguments are zero here, while AddFileInfo passes the bundle's
                // compressed and uncompressed sizes.
                FileInfo newFileInfo = new FileInfo(_audioInBundle.Name, _audioInBundle.Crc,
                    0, 0, _audioInBundle.fileName, _audioInBundle.PackageName);
                string fileName = _audioInBundle.fileName;
                // The completion delegate is empty; Update detects completion by polling
                // IsFinished.
                _downloadTask = new DownloadTask(fileName, newFileInfo, null, delegate { });

                MonoDownloadManager.GetInstance().AddDownloadTask(_downloadTask);
            }
        }

        /// <summary>
        /// Shared by download progress and playback progress, with 0..1 mapped onto the bar width.
        /// Playback progress is clamped before it reaches here; download progress is passed as it
        /// is.
        /// </summary>
        private void OnDownloadFileProgress(float progress)
        {
            TargetFrame.Find("ProgressBar/Inner").localScale = new Vector3(progress * PROGRESS_BAR_MAX_WIDTH, 1, 1);
        }

        /// <summary>
        /// Reports 0, 0.01, 0.02 and so on, one value per yielded frame, until the sum reaches 1
        /// after about 100 frames, then calls onFinish. The last value reported is below 1.
        /// </summary>
        private IEnumerator FakeDownloadProgress(DownloadProgressHandler progressHandler, Action onFinish)
        {
            float p = 0;
            while (p < 1f)
            {
                if (progressHandler != null)
                    progressHandler(p);
                p += 0.01f;
                yield return null;
            }

            if (onFinish != null)
                onFinish();
        }

        /// <summary>
        /// Yields each frame while forwarding the request's progress, then calls onFinish once the
        /// request is done.
        /// </summary>
        private IEnumerator DownloadLocalFile(DownloadProgressHandler progressHandler, Action onFinish)
        {
            WWW localFile = new WWW(string.Empty);
            while (!localFile.isDone)
            {
                if (progressHandler != null)
                    progressHandler(localFile.progress);
                yield return null;
            }
            if (localFile.isDone && onFinish != null)
                onFinish();
        }

        /// <summary>
        /// Calls the finish callback first, switches to pause state and pauses the menu's UI audio,
        /// then plays the track. The track plays from its own instantiated object, which is created
        /// on the first play, reused afterwards and destroyed by Close.
        /// </summary>
        private void OnPlayButtonClicked()
        {
            if (_onFinish != null)
            {
                _onFinish();
            }
            __SetState(BUTTON_STATE_PAUSE);
            GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().Pause();
            //如果已经Instantiate过，则使用不同的音乐就在Instantiate出来的播放.
            if (_bgmAudioSource != null)
            {
                // Looping stays off so that Update can see the clip near its end and return the
                // row to play state.
                _bgmAudioSource.loop = false;
                _bgmAudioSource.Play();
                return;
            }

            // Runs on the first play only. If the instantiated asset does not cast to GameObject,
            // nothing plays, but the row is already in pause state.
            var bgm = AssetBundleManager.GetInstance().LoadAssetInBundle(_bgmData.LocalFilePath);
            var bgmGo = UnityEngine.Object.Instantiate(bgm) as GameObject;
            if (bgmGo != null)
            {
                _bgmAudioSource = bgmGo.GetComponent<AudioSource>();
                _bgmAudioSource.loop = false;
                _bgmAudioSource.Play();
            }
        }

        /// <summary>
        /// Returns the row to play state and stops playback rather than pausing it, so the next
        /// play starts from the beginning of the clip.
        /// </summary>
        private void OnPauseButtonClicked()
        {
            __SetState(BUTTON_STATE_PLAY);
            if (_bgmAudioSource != null)
            {
                if (_bgmAudioSource.isPlaying)
                {
                    _bgmAudioSource.Stop();
                }
            }
        }

        #endregion

        //下载完后提示相应的按钮改变是否
        private void OnFileDownloaded()
        {
            // Asks the page manager found by name to refresh; this is how a finished download
            // reaches the rest of the menu. The row's own state is not changed here.
            GameObject.Find("AppreciationPageManager").GetComponent<MonoAppreciationPageManager>().RequireRefresh();
        }

        #region State Control

        /// <summary>
        /// Rebuilds the row for a state. It hides all six children, redraws both labels in the
        /// hover color, then restores the children and the single button the state needs, and
        /// finally picks the icon sprite.
        /// </summary>
        private void __SetState(int state)
        {
            _state = state;

            // Nulling the three buttons drops the previous state's handler, so Update and OnGo
            // stop driving it.
            _downloadButton = null;
            _playButton = null;
            _pauseButton = null;

            //先把所有的按钮都至为不可见
            TargetFrame.Find("DownloadButton").localScale = Vector3.zero;
            TargetFrame.Find("PlayButton").localScale = Vector3.zero;
            TargetFrame.Find("PauseButton").localScale = Vector3.zero;
            TargetFrame.Find("DownloadingText").localScale = Vector3.zero;
            TargetFrame.Find("ProgressBar").localScale = Vector3.zero;
            TargetFrame.Find("FileSizeText").localScale = Vector3.zero;

            //Button上文字的ID
            int t_buttonFrameId;
            // Insert rows use the fixed text id 19990 for their name; single rows use the track's
            // own text id.
            if (_fromInsertBGMMenu)
                t_buttonFrameId = 19990;
            else
                t_buttonFrameId = _bgmData.FileNameTextId;

            string FileSize = GetAudioFileSizeString();
            CommonMenuUIData.SetLabel(TargetFrame.Find("FileSizeText"), FileSize, CommonMenuUIData.TEXT_COLOR_MOUSE_OVER, true);

            // If the localized name contains a line break, FileNameText is shrunk to a scale of
            // 5.5 to leave room for the size text. Nothing here resets that scale for a
            // single-line name.
            CommonMenuUIData.SetLabel(TargetFrame.Find("FileNameText"), t_buttonFrameId, CommonMenuUIData.TEXT_COLOR_MOUSE_OVER, true);
            //当是长文字时自动缩小字体，腾出空间给后面文件大小.
            if (LocalizationGeneralLogicData.GetText(t_buttonFrameId).Contains("\n"))
                TargetFrame.Find("FileNameText").localScale = new Vector3(5.5f, 5.5f, 5.5f);

            // The download and downloading states redraw both labels in the default color, which
            // overrides the hover color set above. The play and pause states keep the hover color
            // and leave the size text hidden.
            switch (state)
            {
                case BUTTON_STATE_NO_FILE_DOWNLOAD:
                    _downloadButton = new GeneralFunctionButtonBase(TargetFrame.Find("DownloadButton"), OnDownloadButtonClick,
                        DOWNLOAD_BUTTON_SIZE, DOWNLOAD_BUTTON_SIZE);
                    TargetFrame.Find("DownloadButton").localScale = Vector3.one;

                    TargetFrame.Find("FileSizeText").localScale = _fileSizeTextScale;
                    CommonMenuUIData.SetLabel(TargetFrame.Find("FileSizeText"), FileSize, CommonMenuUIData.TEXT_COLOR_DEFAULT, true);
                    CommonMenuUIData.SetLabel(TargetFrame.Find("FileNameText"), t_buttonFrameId, CommonMenuUIData.TEXT_COLOR_DEFAULT, true);
                    break;

                case BUTTON_STATE_DOWNLOADING:
                    TargetFrame.Find("ProgressBar").localScale = Vector3.one;

                    TargetFrame.Find("FileSizeText").localScale = _fileSizeTextScale;
                    TargetFrame.Find("DownloadingText").localScale = _menuFrameScale;
                    CommonMenuUIData.SetLabel(TargetFrame.Find("FileSizeText"), FileSize, CommonMenuUIData.TEXT_COLOR_DEFAULT, true);
                    CommonMenuUIData.SetLabel(TargetFrame.Find("FileNameText"), t_buttonFrameId, CommonMenuUIData.TEXT_COLOR_DEFAULT, true);
                    break;

                case BUTTON_STATE_PLAY:
                    _playButton = new GeneralFunctionButtonBase(TargetFrame.Find("PlayButton"), OnPlayButtonClicked,
                        DOWNLOAD_BUTTON_SIZE, DOWNLOAD_BUTTON_SIZE);
                    TargetFrame.Find("PlayButton").localScale = Vector3.one;
                    break;

                case BUTTON_STATE_PAUSE:
                    _pauseButton = new GeneralFunctionButtonBase(TargetFrame.Find("PauseButton"), OnPauseButtonClicked,
                        DOWNLOAD_BUTTON_SIZE, DOWNLOAD_BUTTON_SIZE);
                    TargetFrame.Find("PauseButton").localScale = Vector3.one;

                    // In pause state the bar shows the playback position, which Update feeds from
                    // the audio time.
                    TargetFrame.Find("ProgressBar").localScale = Vector3.one;
                    break;

            }
            // The download and downloading states use sprites 0 and 1, while the play and pause
            // states use sprites 2 and 3. Within each pair the second sprite is for songs, and a
            // null _bgmData takes the first sprite.
            if (state == BUTTON_STATE_NO_FILE_DOWNLOAD || state == BUTTON_STATE_DOWNLOADING)
            {
                //根据是否是song替换图片
                if (_bgmData != null)
                {
                    if (_bgmData.IsSong)
                    {
                        TargetFrame.Find("Icon").GetComponent<SpriteRenderer>().sprite =
                            TargetFrame.Find("Icon").GetComponent<MonoSpriteContainer>().sprites[1];
                    }
                    else
                    {
                        TargetFrame.Find("Icon").GetComponent<SpriteRenderer>().sprite =
                            TargetFrame.Find("Icon").GetComponent<MonoSpriteContainer>().sprites[0];
                    }
                }
                else
                {
                    TargetFrame.Find("Icon").GetComponent<SpriteRenderer>().sprite =
                        TargetFrame.Find("Icon").GetComponent<MonoSpriteContainer>().sprites[0];
                }
            }
            else
            {
                //根据是否是song替换图片
                if (_bgmData != null)
                {
                    if (_bgmData.IsSong)
                    {
                        TargetFrame.Find("Icon").GetComponent<SpriteRenderer>().sprite =
                            TargetFrame.Find("Icon").GetComponent<MonoSpriteContainer>().sprites[3];
                    }
                    else
                    {
                        TargetFrame.Find("Icon").GetComponent<SpriteRenderer>().sprite =
                            TargetFrame.Find("Icon").GetComponent<MonoSpriteContainer>().sprites[2];
                    }
                }
                else
                {
                    TargetFrame.Find("Icon").GetComponent<SpriteRenderer>().sprite =
                        TargetFrame.Find("Icon").GetComponent<MonoSpriteContainer>().sprites[2];
                }

            }
        }

        /// <summary>
        /// Insert rows total the FileSize of every entry into a temporary AssetBundleInfo, so that
        /// its isizestring formats the total. Single rows format their own bundle's size, and with
        /// neither the text is empty.
        /// </summary>
        private string GetAudioFileSizeString()
        {
            if (_fromInsertBGMMenu)
            {
                AssetBundleInfo temp = new AssetBundleInfo("Temp");
                int tempSize = 0;
                // Adds up the sizes as an int; for example, entries of 300 and 700 give 1000.
                _fileInfos.ForEach(e => tempSize += e.FileSize);
                temp.FileSize = tempSize;
                return temp.isizestring;
            }
            if (_audioInBundle != null)
            {
                return _audioInBundle.isizestring;
            }

            return string.Empty;
        }

        #endregion
        #region Localization
        /// <summary>
        /// Pads the id to at least two digits and loads the matching icon prefab, so 7 becomes
        /// StoreICon07 and 12 stays StoreICon12. The icon is placed 338 units left of the frame and
        /// then parented to it.
        /// </summary>
        protected virtual void HandleBGMName(int nameID)
        {
            string nameIDString = string.Empty + nameID;
            while (nameIDString.Length < 2)
                nameIDString = "0" + nameIDString;
            nameIDString = "StoreICon" + nameIDString;
            var bgmTag = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Other/StoreICons/" + nameIDString)) as GameObject;
            var bgmObject = bgmTag.transform;
            bgmObject.position = TargetFrame.transform.position + new Vector3(-338, 1, 1);
            bgmObject.parent = TargetFrame.transform;
        }
        #endregion

        #region IVerticalScrollerFrame 的实现

        /// <summary>
        /// Per-tick work: it forwards to the current button, tracks playback and polls whichever
        /// download this row owns.
        /// </summary>
        public void Update()
        {
            if (_downloadButton != null)
            {
                _downloadButton.Update();
            }
            if (_playButton != null)
            {
                _playButton.Update();
            }
            if (_pauseButton != null)
            {
                _pauseButton.Update();
            }
            if (_bgmAudioSource != null)
            {
                if (_bgmAudioSource.isPlaying)
                {
                    // Playback progress is time divided by clip length, clamped to 0..1; for
                    // example, 30 s into a 120 s clip gives 0.25, a bar scale of 4.5.
                    OnDownloadFileProgress(Mathf.Clamp(_bgmAudioSource.time/_bgmAudioSource.clip.length, 0.0f, 1.0f));
                    //检查播放是否已经结束
                    if (_bgmAudioSource.clip.length - _bgmAudioSource.time < 0.1f)
                    {
                        // Within 0.1 s of the end, playback counts as finished, and the pause
                        // handler stops the clip and returns the row to play state.
                        OnPauseButtonClicked();
                    }
                }
            }
            if (_fromInsertBGMMenu)
            {
                if (_downloadAllTask != null)
                {
                    // The first insert row whose Update sees the finished batch refreshes the page
                    // and clears the static field. After that, other rows see no batch at all.
                    if (_downloadAllTask.IsFinished)
                    {
                        OnFileDownloaded();
                        _downloadAllTask = null;
                    }
                    else
                    {
                        // Progress is bytes so far over total bytes; for example, 3,000 of 12,000
                        // gives 0.25.
                        OnDownloadFileProgress((float)_downloadAllTask.currFileSize / _downloadAllTask.TotalBytesToDownload);
                    }
                }
            }
            else
            {
                if (_downloadTask != null)
                {
                    if (_downloadTask.IsFinished)
                    {
                        // The finished task is saved before the page refresh and then dropped, so
                        // the save runs once per task.
                        _downloadTask.Save2BigBundle();
                        OnFileDownloaded();
                        _downloadTask = null;
                    }
                    else if(_downloadTask.WWW != null)
                    {
                        // The bar moves only once the task has a request to read progress from.
                        OnDownloadFileProgress(_downloadTask.WWW.progress);
                    }
                }
            }
        }

        public void SetFinishCallBack(Action finishCallBack)
        {
            _onFinish = finishCallBack;
        }

        /// <summary>
        /// Acts only in pause state, that is while a track plays, so calling it on an idle row
        /// leaves that row's state untouched.
        /// </summary>
        public void StopPlaying()
        {
            if (_state == BUTTON_STATE_PAUSE)
            {
                OnPauseButtonClicked();
            }
        }

        /// <summary>
        /// All insert rows share one fixed id; single rows are identified by their track path.
        /// </summary>
        public string GetFrameId()
        {
            if (_fromInsertBGMMenu)
            {
                return "DownloadAllBGM";
            }
            return _bgmData.LocalFilePath;
        }

        /// <summary>
        /// Stops playback first, then destroys the row. If a track was ever played, it also
        /// destroys the instantiated audio object, which was never parented to the row.
        /// </summary>
        public virtual void Close()
        {

            StopPlaying();
            //调用GameObject的销毁行为，即是把自己销毁.
            UnityEngine.Object.Destroy(TargetFrame.gameObject);
            //由于播放的时候会Instantiate出一份，因此结束的时候需要删掉.
            if (_bgmAudioSource != null)
            {
                UnityEngine.Object.Destroy(_bgmAudioSource.gameObject);
            }
        }

        public virtual Transform GetFrame()
        {
            return TargetFrame;
        }

        public virtual int GetFrameHeight()
        {
            return MENU_FRAME_HEIGHT_NEW;
        }

        #endregion

        public virtual void HideIcon()
        {
            TargetFrame.Find("BG").localScale=Vector3.zero;
        }

        /// <summary>
        /// Forwards to whichever buttons exist; since at most one is built at a time, at most one
        /// receives the call.
        /// </summary>
        public void OnGo()
        {
            if (_downloadButton != null)
            {
                _downloadButton.OnGo();
            }
            if (_pauseButton != null)
            {
                _pauseButton.OnGo();
            }
            if (_playButton != null)
            {
                _playButton.OnGo();
            }
        }

        public void OnLeave()
        {
            if (_downloadButton != null)
            {
                _downloadButton.OnLeave();
            }
            if (_pauseButton != null)
            {
                _pauseButton.OnLeave();
            }
            if (_playButton != null)
            {
                _playButton.OnLeave();
            }
        }

        #region 处理播放全部的逻辑

        /// <summary>
        /// Set once in the constructor; it selects between the batch paths and the single-track
        /// paths throughout the class.
        /// </summary>
        private bool _fromInsertBGMMenu;

        /// <summary>
        /// 用于批量下载全部BGM
        /// </summary>
        private static BatchDownloadTask _downloadAllTask;

        /// <summary>
        /// 为批量下载全部bgm准备
        /// </summary>
        private List<FileInfo> _fileInfos;

        /// <summary>
        /// Entries without bundle metadata are skipped, so both the batch and its size total cover
        /// only known bundles.
        /// </summary>
        private void AddFileInfo(FileMeta file)
        {
            var bundleInfo = AssetBundleManager.GetInstance().GetAssetBundleInfo(file.LocalFilePath);
            if (bundleInfo != null)
            {
                _fileInfos.Add(new FileInfo(bundleInfo.Name, bundleInfo.Crc, bundleInfo.FileSize,
                    bundleInfo.UncompressedFileSize, bundleInfo.fileName, bundleInfo.PackageName));
            }
        }

        #endregion

        /// <summary>
        /// Callback shape for the two coroutines, which report progress as a value between 0 and 1.
        /// </summary>
        private delegate void DownloadProgressHandler(float progress);

        // The scroller's frame contract, answered by this frame's own name, root and height.
        string IVerticalScrollerFrame.GetName() { return GetFrameId(); }
        Transform IVerticalScrollerFrame.GetTransform() { return GetFrame(); }
        int IVerticalScrollerFrame.GetItemHeight() { return GetFrameHeight(); }
    }
}
