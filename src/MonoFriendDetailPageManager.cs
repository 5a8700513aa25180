/*
 * Holds the friend shown and the mode the page was opened in, writes the friend's display name,
 * and polls its back button only while no connection, error or exception dialog is up and no
 * request is waiting. SetLevel is optional: it stores a level's settings, which BackCallBack hands
 * to the friend box it rebuilds. BackCallBack maps the mode to a friend box mode, or falls back to
 * the friend top buttons.
 */
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// A friend's or player's detail page, opened from the friend lists, the level's helper choice,
    /// PvP and the community. The mode tells where the back button returns to; a level handed in by
    /// SetLevel is handed back to the helper choice.
    /// </summary>
    public class MonoFriendDetailPageManager : MonoBehaviour
    {
        /// <summary>
        /// Only these four modes lead back to a friend box; any other value, such as 0, takes the
        /// default branch of BackCallBack.
        /// </summary>
        public const int FROM_BOX_ONLY_VIEW = 1;
        public const int FROM_BOX_FIGHT_VIEW = 3;
        public const int PVP_FRIEND_VIEW = 7;
        public const int PVP_COMMUNITY_VIEW = 8;

        private FriendItemV2 _friend;
        private int _mode;
        /// <summary>
        /// Stays null unless SetLevel is called; while null, no level reaches the rebuilt friend
        /// box.
        /// </summary>
        private LevelMetaDataV2 _level;
        private int _levelMode;
        private bool _useStaminaSaved;
        private byte _hardLevel;
        private BackButton _backButton;

        public void Init(FriendItemV2 friend, int mode)
        {
            _friend = friend;
            _mode = mode;
            // Without a BackButton child in the prefab, _backButton stays null, Update polls
            // nothing, and only an outside Destroy closes the page.
            if (transform.Find("BackButton") != null)
            {
                _backButton = new BackButton(transform.Find("BackButton"), BackCallBack);
            }
            // With a null friend, NameText keeps whatever the prefab holds.
            if (_friend != null)
            {
                CommonMenuUIData.SetupText(transform.Find("NameText"), _friend.GetDisplayName(), CommonMenuUIData.TEXT_SIZE_1, true);
            }
        }

        /// <summary>
        /// The values are read only in BackCallBack, so this may be called any time before the page
        /// is left.
        /// </summary>
        public void SetLevel(LevelMetaDataV2 level, int levelMode, bool useStaminaSaved, byte hardLevel)
        {
            _level = level;
            _levelMode = levelMode;
            _useStaminaSaved = useStaminaSaved;
            _hardLevel = hardLevel;
        }

        public void Update()
        {
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null || RequestStatusManager.IsAnyRequestWaiting())
            {
                return;
            }
            if (_backButton != null)
            {
                _backButton.Update();
            }
        }

        /// <summary>
        /// Returns to the friend box in the matching mode; other sources go back to the friend
        /// top buttons.
        /// </summary>
        public void BackCallBack()
        {
            // The fields stay readable after this call, since Destroy only drops the back button
            // and queues the object's removal.
            Destroy();
            int boxMode;
            switch (_mode)
            {
                case FROM_BOX_ONLY_VIEW:
                    boxMode = MonoFriendBoxPageManager.DIRECTLY_VIEW_BOX;
                    break;
                case FROM_BOX_FIGHT_VIEW:
                    boxMode = MonoFriendBoxPageManager.CHOOSE_FIGHT_FRIEND_BOX;
                    break;
                case PVP_FRIEND_VIEW:
                    boxMode = MonoFriendBoxPageManager.PVP_FRIEND_VIEW_BOX;
                    break;
                case PVP_COMMUNITY_VIEW:
                    boxMode = MonoFriendBoxPageManager.PVP_COMMUNITY_VIEW_BOX;
                    break;
                default:
                    // Unknown modes restore the friend top bar, making it only if none is named
                    // FriendTopBtnManager, and skip the friend box code below.
                    if (GameObject.Find("FriendTopBtnManager") == null)
                    {
                        Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Friend/FriendTopBtnManager")).name = "FriendTopBtnManager";
                    }
                    return;
            }
            // An existing friend box is left untouched: neither Init nor SetLevel runs on it, so
            // this page's mode and level are not applied.
            if (GameObject.Find("FriendBoxPageManager") == null)
            {
                Object.Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/Friend/FriendBoxPageManager")).name = "FriendBoxPageManager";
                GameObject.Find("FriendBoxPageManager").GetComponent<MonoFriendBoxPageManager>().Init(boxMode);
                if (_level != null)
                {
                    GameObject.Find("FriendBoxPageManager").GetComponent<MonoFriendBoxPageManager>().SetLevel(_level, _levelMode, _useStaminaSaved, _hardLevel);
                }
            }
        }

        public void Destroy()
        {
            if (_backButton != null)
            {
                _backButton.Destroy();
                _backButton = null;
            }
            // The back button wrapper is released first so it stops reacting before the object
            // goes.
            Object.Destroy(gameObject);
        }
    }
}
