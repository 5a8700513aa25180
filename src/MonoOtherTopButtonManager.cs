/*
 * Builds the "other" tab's row of top buttons and opens the page that is picked. Awake makes sure
 * a scroller tagged OtherTopButtonScroller exists, loading one from the asset bundle when none is
 * found. Start fills that scroller with seven buttons, each tied to one of the ChangeTo handlers.
 * Each handler first calls Destroy, which removes the scroller and this object, and then opens its
 * page under a fixed name. Awake has to run before Start, or Start finds no scroller to fill.
 */
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The "other" tab's top button bar, built as the equipment bar builds its own: a scroller with
    /// one top button a page (emblems, VIP, the store's item box, the handbook, the account, the
    /// appreciation and the settings pages). Each button tears down this bar before opening its page, whose back
    /// restores the bar; the tab and the account screens close it.
    /// </summary>
    public class MonoOtherTopButtonManager : MonoBehaviour
    {
        /// <summary>
        /// Text ids handed to the TopButton made for each page in Start.
        /// </summary>
        public const int EMBLEM_TEXT_ID = 10877;
        public const int VIP_TEXT_ID = 10655;
        public const int STORE_ITEM_BOX_TEXT_ID = 10430;
        public const int HANDBOOK_TEXT_ID = 10146;
        public const int ACCOUNT_TEXT_ID = 10520;
        public const int APPRECIATION_TEXT_ID = 10990;
        public const int SETUP_TEXT_ID = 10521;
        // The VIP page and the item box reached from this bar go back to it.
        private const int FROM_OTHER_TOP = 5;

        public void Awake()
        {
            // Checking the tag first keeps a second scroller from being made when one is already
            // in the scene. Start finds the new one by its tag, which Instantiate copies from the
            // loaded asset, not by the name set here.
            if (GameObject.FindWithTag("OtherTopButtonScroller") == null)
                GameObject.Instantiate(AssetBundleManager.instance.getObject("MenusV2/General/OtherTopBtnScroller")).name = "OtherTopBtnScroller";
        }

        public void Start()
        {
            // If no scroller is found, no buttons are added and the bar stays empty without an
            // error.
            if (GameObject.FindWithTag("OtherTopButtonScroller") != null)
            {
                MonoTopButtonScroller scroller = GameObject.FindWithTag("OtherTopButtonScroller").GetComponent<MonoTopButtonScroller>();
                // Every button passes 0 as its last argument. The buttons are added in the order
                // of these calls.
                scroller.AddTopButton(new TopButton(ChangeToEmblemMenu, "MenusV2/Other/TopIcons/Emblem", EMBLEM_TEXT_ID, "Emblem", 0));
                scroller.AddTopButton(new TopButton(ChangeToVIPMenu, "MenusV2/Other/TopIcons/VIP", VIP_TEXT_ID, "VIP", 0));
                scroller.AddTopButton(new TopButton(ChangeToStoreItemBoxMenu, "MenusV2/Other/TopIcons/StoreItemBox", STORE_ITEM_BOX_TEXT_ID, "StoreItemBox", 0));
                scroller.AddTopButton(new TopButton(ChangeToHandbookMenu, "MenusV2/Other/TopIcons/Handbook", HANDBOOK_TEXT_ID, "Handbook", 0));
                scroller.AddTopButton(new TopButton(ChangeToAccountMenu, "MenusV2/Other/TopIcons/Account", ACCOUNT_TEXT_ID, "Account", 0));
                scroller.AddTopButton(new TopButton(ChangeToAppreciationMenu, "MenusV2/Other/TopIcons/Appreciation", APPRECIATION_TEXT_ID, "Appreciation", 0));
                scroller.AddTopButton(new TopButton(ChangeToSetupMenu, "MenusV2/Other/TopIcons/Setup", SETUP_TEXT_ID, "Setup", 0));
            }
        }

        public void ChangeToEmblemMenu()
        {
            // Object.Destroy only takes effect at the end of the frame, so the rest of this method
            // still runs after the bar is torn down.
            Destroy();
            // The name check stops a second copy of the page from being made. If the page is
            // already open, the bar is still destroyed and nothing new opens.
            if (GameObject.Find("EmblemBoxPageManager") == null)
            {
                GameObject.Instantiate(AssetBundleManager.instance.getObject("MenusV2/Emblem/EmblemBoxPageManager")).name = "EmblemBoxPageManager";
                // Find by name reaches the new instance because its name was set on the line
                // above, before anything else could look for it.
                GameObject.Find("EmblemBoxPageManager").GetComponent<MonoEmblemBoxPageManager>().Init(MonoEmblemBoxPageManager.FROM_TOP_TO_EMBLEM);
            }
        }

        public void ChangeToVIPMenu()
        {
            Destroy();
            if (GameObject.Find("VIPDetailPageManager") == null)
            {
                GameObject.Instantiate(AssetBundleManager.instance.getObject("MenusV2/Other/VIPDetailPageManager")).name = "VIPDetailPageManager";
                GameObject.Find("VIPDetailPageManager").GetComponent<MonoVIPDetailPageManager>().Init(FROM_OTHER_TOP);
            }
        }

        public void ChangeToStoreItemBoxMenu()
        {
            Destroy();
            if (GameObject.Find("StoreItemBoxPageManager") == null)
            {
                GameObject.Instantiate(AssetBundleManager.instance.getObject("MenusV2/Other/StoreItemBoxPageManager")).name = "StoreItemBoxPageManager";
                // The item box gets the same origin value as the VIP page, so both go back to this
                // bar.
                GameObject.Find("StoreItemBoxPageManager").GetComponent<MonoStoreItemBoxPageManager>().Init(FROM_OTHER_TOP);
            }
        }

        /// <summary>
        /// The handbook is the equipment box page in its handbook mode.
        /// </summary>
        public void ChangeToHandbookMenu()
        {
            Destroy();
            if (GameObject.Find("EquipmentBoxPageManager") == null)
            {
                GameObject.Instantiate(AssetBundleManager.instance.getObject("MenusV2/Equipment/EquipmentBoxPageManager")).name = "EquipmentBoxPageManager";
                GameObject.Find("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager>().Init(MonoEquipmentBoxPageManager.VIEW_HANDBOOK);
            }
        }

        public void ChangeToAccountMenu()
        {
            Destroy();
            if (GameObject.Find("AccountPageManager") == null)
            {
                GameObject.Instantiate(AssetBundleManager.instance.getObject("MenusV2/Account/AccountPageManager")).name = "AccountPageManager";
                // The account page's Init takes no origin.
                GameObject.Find("AccountPageManager").GetComponent<MonoAccountPageManager>().Init();
            }
        }

        public void ChangeToAppreciationMenu()
        {
            Destroy();
            if (GameObject.Find("AppreciationPageManager") == null)
            {
                GameObject.Instantiate(AssetBundleManager.instance.getObject("MenusV2/Other/AppreciationPageManager")).name = "AppreciationPageManager";
                GameObject.Find("AppreciationPageManager").GetComponent<MonoAppreciationPageManager>().Init();
            }
        }

        public void ChangeToSetupMenu()
        {
            Destroy();
            if (GameObject.Find("SetupPageManager") == null)
            {
                // Unlike the other pages, the setup page gets no Init call after it is made.
                GameObject.Instantiate(AssetBundleManager.instance.getObject("MenusV2/Other/SetupPageManager")).name = "SetupPageManager";
            }
        }

        /// <summary>
        /// Only objects that are found are removed, so calling this more than once does no harm.
        /// </summary>
        public void Destroy()
        {
            // When no scroller is found, only this object is removed.
            if (GameObject.FindWithTag("OtherTopButtonScroller") != null)
                GameObject.Destroy(GameObject.FindWithTag("OtherTopButtonScroller"));
            // Removing the game object also removes this component with it.
            GameObject.Destroy(gameObject);
        }
    }
}
