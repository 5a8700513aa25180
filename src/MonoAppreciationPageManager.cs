using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The appreciation page (CG gallery and music) of the "other" tab: the music frames, the frame
    /// that downloads every track first, then one frame a track of the music list (MiscData's
    /// BGMList), each downloading, playing or pausing its track, one playing at a time. A CG frame
    /// shown full screen hands its touch listener here so the page feeds it touches instead of its
    /// own scrolling; a music frame asks for a refresh when a download ends, and the page builds its
    /// frames again. The back button returns to the other top menu.
    /// </summary>
    public class MonoAppreciationPageManager : MonoBehaviour
    {
        private TouchEventListener _cgTouchEventListener;
        private bool _refreshRequired;
        private BackButton _backButton;
        private VerticalScrollerBase _scroller;
        private List<BGMFrame> _frames = new List<BGMFrame>();

        public void Awake()
        {
            GameObject buttonObject = UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset<GameObject>("MenusV2/General/BackButton")) as GameObject;
            _backButton = new BackButton(buttonObject.transform, new Action(BackCallBack));
            _scroller = new VerticalScrollerBase(transform.Find("ItemList"), GlobalVars.GetScreenHeight() / 2 - 230, -GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenWidth() / 2, GlobalVars.GetScreenHeight() / 2 - 140, -GlobalVars.GetScreenHeight() / 2 + 20, 1f);
        }

        public void Init()
        {
            Refresh();
        }

        /// <summary>
        /// Builds the music frames again from the music list, in its order.
        /// </summary>
        public void Refresh()
        {
            ClearFrames();
            if (MiscData.BGMList == null)
            {
                return;
            }
            List<FileMeta> tracks = new List<FileMeta>(MiscData.BGMList);
            tracks.Sort();
            AddFrame(new BGMFrame(null, true, tracks, true));
            foreach (FileMeta track in tracks)
            {
                AddFrame(new BGMFrame(track));
            }
        }

        private void AddFrame(BGMFrame frame)
        {
            BGMFrame playing = frame;
            frame.SetFinishCallBack(delegate { StopOthers(playing); });
            _scroller.AddFrame(frame, new Vector3(0f, _frames.Count * frame.GetFrameHeight(), 0f));
            _frames.Add(frame);
        }

        /// <summary>
        /// A track that starts playing stops the one that played.
        /// </summary>
        private void StopOthers(BGMFrame playing)
        {
            foreach (BGMFrame frame in _frames)
            {
                if (frame != playing)
                {
                    frame.StopPlaying();
                }
            }
        }

        private void ClearFrames()
        {
            foreach (BGMFrame frame in _frames)
            {
                frame.Close();
            }
            _frames.Clear();
            _scroller.Reset();
        }

        public void SetCGTouchEventListener(TouchEventListener listener)
        {
            _cgTouchEventListener = listener;
        }

        public void RequireRefresh()
        {
            _refreshRequired = true;
        }

        public void Update()
        {
            if (_cgTouchEventListener != null)
            {
                _cgTouchEventListener.CheckTouchUpdate();
                return;
            }
            if (_refreshRequired)
            {
                _refreshRequired = false;
                Refresh();
            }
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null || GameObject.FindWithTag("GeneralDoubleButtonDialog") != null)
            {
                return;
            }
            _backButton.TouchDetection();
            _scroller.Tick();
            // The frames take no taps while the list is dragged.
            if (!_scroller.IfRevised())
            {
                foreach (BGMFrame frame in _frames.ToArray())
                {
                    frame.Update();
                }
            }
        }

        public void BackCallBack()
        {
            Destroy();
            if (GameObject.Find("OtherTopBtnManager") == null)
            {
                UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Other/OtherTopBtnManager")).name = "OtherTopBtnManager";
            }
        }

        /// <summary>
        /// Stops a track that plays and lets the menu's music play again.
        /// </summary>
        public void Destroy()
        {
            ClearFrames();
            if (_backButton != null)
            {
                _backButton.DestroyBackButton();
                _backButton = null;
            }
            if (GameObject.FindWithTag("MainMenuTab") != null && GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager() != null)
            {
                GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().ReloadMuteSettings();
            }
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
