/*
 * Builds and drives the equipment menu's top bar. Awake spawns the scroller prefab if no object is
 * tagged EquipmentTopButtonScroller, and Start fills it with buttons whose callbacks open other
 * pages, then replaces the chat button. Update shows the power-up event timer on its button and,
 * every half second, refreshes the attention marks on the Box and PetBox buttons. Each ChangeTo
 * callback except the empty pet box case calls Destroy, which removes the scroller, the chat
 * button and this object, and then opens its page if no object of that name exists. The static
 * powerupTopButton links Start to Update.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class MonoEquipmentTopButtonManager : MonoBehaviour
    {
        #region Constant
        /// <summary>
        /// Text IDs for the button captions, passed to TopButton.
        /// </summary>
        public const int EDIT_TEAM_TEXT_ID = 10007;
        public const int POWER_UP_TEXT_ID = 10008;
        public const int EVO_UP_TEXT_ID = 10009;
        public const int SELL_EQUIP_TEXT_ID = 10010;
        public const int EQUIP_BOX_TEXT_ID = 10011;
        public const int EXPAND_PACK_TEXT_ID = 12134;
        public const int STORE_TEXT_ID = 14940;

        public const int PET_EVO_UP_TEXT_ID = 10977;
        #endregion

        #region Variables
        /// <summary>
        /// Countdown to the next attention refresh; it starts at 0, so the first unpaused Update
        /// refreshes at once.
        /// </summary>
        private float timer;
        /// <summary>
        /// Same half-second interval that Update resets timer to.
        /// </summary>
        private const float refreshAttentionTimer = 0.5f;
        /// <summary>
        /// Static so Update can reach the button Start created; it is set only when Start finds the
        /// scroller.
        /// </summary>
        private static TopButton powerupTopButton;
        #endregion

        #region MonoBehaviour Functions
        public void Awake()
        {
            // Found by tag but named by name, so the prefab must carry the tag for Start to find
            // it and add buttons.
            if (GameObject.FindWithTag("EquipmentTopButtonScroller") == null)
                GameObject.Instantiate(AssetBundleManager.instance.getObject(
                        "MenusV2/General/EquipmentTopBtnScroller"))
                    .name = "EquipmentTopBtnScroller";
        }

        public void Start()
        {
            if (GameObject.FindWithTag("EquipmentTopButtonScroller") != null)
            {
                MonoTopButtonScroller scroller = GameObject.FindWithTag("EquipmentTopButtonScroller").GetComponent<MonoTopButtonScroller>();
                // Buttons are added in this order, with Store only when SPGeneralLogic reports it
                // available. The names Box and PetBox match the first part of the paths Update
                // looks up under the scroller.
                scroller.AddTopButton(new TopButton(ChangeToEditTeamMenu, "MenusV2/Equipment/TopIcons/EditTeam",
                    EDIT_TEAM_TEXT_ID, "EditTeam", 0));
                powerupTopButton = new TopButton(ChangeToPowerUpMenu, "MenusV2/Equipment/TopIcons/Power",
                    POWER_UP_TEXT_ID, "Power-Up", 0);
                scroller.AddTopButton(powerupTopButton);
                scroller.AddTopButton(new TopButton(ChangeToEvoUpMenu, "MenusV2/Equipment/TopIcons/Evo",
                    EVO_UP_TEXT_ID, "Evo", 0));
                scroller.AddTopButton(new TopButton(ChangeToSellMenu, "MenusV2/Equipment/TopIcons/Sell",
                    SELL_EQUIP_TEXT_ID, "Sell", 0));
                scroller.AddTopButton(new TopButton(ChangeToBoxMenu, "MenusV2/Equipment/TopIcons/Box",
                    EQUIP_BOX_TEXT_ID, "Box", 0));
                scroller.AddTopButton(new TopButton(ChangeToExpandPackMenu, "MenusV2/Equipment/TopIcons/ExpandPack",
                    EXPAND_PACK_TEXT_ID, "ExpandPack", 0));
                if (SPGeneralLogic.IsBHStoreAvailable())
                {
                    scroller.AddTopButton(new TopButton(ChangeToStore, "MenusV2/Machine/TopIcons/BHStore",
                        STORE_TEXT_ID, "Store", 0));
                }
                scroller.AddTopButton(new TopButton(ChangeToPetBoxMenu, "MenusV2/Equipment/TopIcons/PetBox",
                    PET_EVO_UP_TEXT_ID, "PetBox", 0));
            }

            // Any existing chat button is removed, and a new one is made only when chat is
            // available.
            if (GameObject.FindWithTag("ChatButton") != null)
                GameObject.Destroy(GameObject.FindWithTag("ChatButton"));
            if (SPGeneralLogic.IsChatAvailable())
                GameObject.Instantiate(AssetBundleManager.instance.getObject("MenusV2/Map/ChatButton"));
        }

        public void Update()
        {
            // Paused while any of these dialogs is up, including the one ChangeToPetBoxMenu can
            // open.
            if (GameObject.FindWithTag("ConnectionDialog") != null || GameObject.FindWithTag("ErrorDialog") != null || GameObject.FindWithTag("ExceptionAlertDialog") != null || GameObject.FindWithTag("GeneralSingleButtonDialog") != null)
                return;
            if (PowerUpEventGeneralLogic.isPowerupEventAvailable())
            {
                // The timer text is set once when the event starts running and hidden once when it
                // stops, rather than rewritten every frame.
                if (!powerupTopButton.IsTimerTextShown())
                {
                    powerupTopButton.ShowTimerText(PowerUpEventGeneralLogic.getPowerupEventLeftTime());
                }
            }
            else if (!PowerUpEventGeneralLogic.isPowerupEventAvailable())
            {
                if (powerupTopButton.IsTimerTextShown())
                {
                    powerupTopButton.HideTimerText();
                }
            }

            this.timer -= Time.deltaTime;
            // Attention marks refresh at most once every 0.5 s.
            if (this.timer > 0)
                return;
            this.timer = 0.5f;

            var equipmentTopBtnScroller = GameObject.FindWithTag("EquipmentTopButtonScroller");
            if (equipmentTopBtnScroller != null)
            {
                // Free box space for the item types; a positive value shows the mark with
                // AttentionBG visible and AttentionBGBlue hidden.
                int leftSpaceInBox = EquipmentGeneralLogic.GetLeftBoxSpaceFromTypeUnion(EquipmentGeneralLogic.equipTypeArrayInBox);
                if (leftSpaceInBox > 0)
                {
                    equipmentTopBtnScroller.transform.Find("Box/AttentionMark").localScale = Vector3.one;
                    equipmentTopBtnScroller.transform.Find("Box/AttentionMark/AttentionBGBlue").localScale = Vector3.zero;
                    equipmentTopBtnScroller.transform.Find("Box/AttentionMark/AttentionBG").localScale = Vector3.one;
                    // The ternary binds looser than +, so 7 shows "7" and 12 shows "N"; zero or
                    // less hides the mark in the else branch.
                    CommonMenuUIData.UpdateText(equipmentTopBtnScroller.transform.Find("Box/AttentionMark/AttentionText")
                        , leftSpaceInBox >= 10 ? "N" : string.Empty + leftSpaceInBox, CommonMenuUIData.kTitleTextSettings, false);
                }
                else
                {
                    equipmentTopBtnScroller.transform.Find("Box/AttentionMark").localScale = Vector3.zero;
                }

                // Same refresh for the pet box, using the pet type set.
                int leftSpaceInPetBox = EquipmentGeneralLogic.GetLeftBoxSpaceFromTypeUnion(EquipmentGeneralLogic.petTypeArrayInBox);
                if (leftSpaceInPetBox > 0)
                {
                    equipmentTopBtnScroller.transform.Find("PetBox/AttentionMark").localScale = Vector3.one;
                    equipmentTopBtnScroller.transform.Find("PetBox/AttentionMark/AttentionBGBlue").localScale = Vector3.zero;
                    equipmentTopBtnScroller.transform.Find("PetBox/AttentionMark/AttentionBG").localScale = Vector3.one;
                    CommonMenuUIData.UpdateText(equipmentTopBtnScroller.transform.Find("PetBox/AttentionMark/AttentionText")
                        , leftSpaceInPetBox >= 10 ? "N" : string.Empty + leftSpaceInPetBox, CommonMenuUIData.kTitleTextSettings, false);
                }
                else
                {
                    equipmentTopBtnScroller.transform.Find("PetBox/AttentionMark").localScale = Vector3.zero;
                }
            }
        }

        public void ChangeToSellMenu()
        {
            // Each callback tears down the bar first; the rest of the method still runs in this
            // frame.
            Destroy();
            // If a page of this name already exists, nothing new opens, although the bar is
            // already gone.
            if (GameObject.Find("EquipmentBoxPageManager") == null)
            {
                GameObject.Instantiate(AssetBundleManager.instance.getObject(
                    "MenusV2/Equipment/EquipmentBoxPageManager"))
                    .name = "EquipmentBoxPageManager";
                // The sell list is cleared before Init(6); the other box pages skip this step.
                GameObject.Find("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager>().ClearSellList();
                GameObject.Find("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager>().Init(6);
            }
        }

        public void ChangeToEditTeamMenu()
        {
            Destroy();
            if (GameObject.Find("EquipmentEditTeamPageManager") == null)
            {
                GameObject.Instantiate(AssetBundleManager.instance.getObject(
                    "MenusV2/Equipment/EquipmentEditTeamPageManager"))
                    .name = "EquipmentEditTeamPageManager";
                GameObject.Find("EquipmentEditTeamPageManager").GetComponent<MonoEquipmentEditTeamPageManager>().Init(1);
            }
        }

        public void ChangeToEvoUpMenu()
        {
            Destroy();
            if (GameObject.Find("EquipmentBoxPageManager") == null)
            {
                GameObject.Instantiate(AssetBundleManager.instance.getObject(
                    "MenusV2/Equipment/EquipmentBoxPageManager"))
                    .name = "EquipmentBoxPageManager";
                GameObject.Find("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager>().Init(4);
            }
        }

        public void ChangeToPowerUpMenu()
        {
            Destroy();
            if (GameObject.Find("EquipmentBoxPageManager") == null)
            {
                GameObject.Instantiate(AssetBundleManager.instance.getObject(
                    "MenusV2/Equipment/EquipmentBoxPageManager"))
                    .name = "EquipmentBoxPageManager";
                GameObject.Find("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager>().Init(2);
            }
        }

        public void ChangeToBoxMenu()
        {
            Destroy();
            if (GameObject.Find("EquipmentBoxPageManager") == null)
            {
                GameObject.Instantiate(AssetBundleManager.instance.getObject(
                    "MenusV2/Equipment/EquipmentBoxPageManager"))
                    .name = "EquipmentBoxPageManager";
                GameObject.Find("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager>().Init(1);
            }
        }

        public void ChangeToPetBoxMenu()
        {
            // With no item of types 8 or 9 in the box, one dialog opens with text IDs 10470 and
            // 10996, and the method returns before Destroy, so the bar stays.
            if (EquipmentGeneralLogic.GetEquipmentMetaListFromTypeSetInBox(new int[] { 8, 9 }).Count <= 0)
            {
                if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                {
                    GameObject.Instantiate(AssetBundleManager.instance.getObject(
                        "MenusV2/General/GeneralSingleButtonDialog"))
                        .name = "GeneralSingleButtonDialog";
                    GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>().Init(10470, 10996);
                }
                return;
            }

            Destroy();
            if (GameObject.Find("EquipmentBoxPageManager") == null)
            {
                GameObject.Instantiate(AssetBundleManager.instance.getObject(
                    "MenusV2/Equipment/EquipmentBoxPageManager"))
                    .name = "EquipmentBoxPageManager";
                GameObject.Find("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager>().Init(10);
            }
        }

        public void ChangeToExpandPackMenu()
        {
            Destroy();
            if (GameObject.Find("ExpandPackPageManager") == null)
            {
                GameObject.Instantiate(AssetBundleManager.instance.getObject(
                    "MenusV2/Equipment/ExpandPackPageManager"))
                    .name = "ExpandPackPageManager";
                GameObject.Find("ExpandPackPageManager").GetComponent<MonoExpandPackPageManager>().Init(2);
            }
        }

        public void ChangeToStore()
        {
            Destroy();
            if (GameObject.Find("MarketPageManager") == null)
            {
                GameObject.Instantiate(AssetBundleManager.instance.getObject(
                    "MenusV2/Market/MarketPageManager"))
                    .name = "MarketPageManager";
                // Both Init arguments are passed as 0.
                GameObject.Find("MarketPageManager").GetComponent<MonoMarketPageManager>().Init(new Nullable<int>(0), new Nullable<int>(0));
            }
        }

        /// <summary>
        /// Removes what Awake and Start created, then this object.
        /// </summary>
        public void Destroy()
        {
            if (GameObject.FindWithTag("EquipmentTopButtonScroller") != null)
                GameObject.Destroy(GameObject.FindWithTag("EquipmentTopButtonScroller"));
            if (GameObject.FindWithTag("ChatButton") != null)
                GameObject.Destroy(GameObject.FindWithTag("ChatButton"));
            GameObject.Destroy(gameObject);
        }
        #endregion
    }
}
