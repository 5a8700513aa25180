/*
 * Builds and runs the team-editing screen: the costume, three weapon, three skill and pet slots of
 * one of six team pages, with a count-up of the team's figures and a preview figure. Init is
 * called with one of the three entry constants after Awake has built the back button. Init creates
 * the scene objects and calls SetupTexts, which computes the shown numbers and rebuilds the eight
 * slot frames. Update polls every button and animation, and each callback calls Destroy before
 * opening the next page. The chosen item travels onward through the static equipmentToChange, and
 * a pending server update is sent on leaving through the back button.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class MonoEquipmentEditTeamPageManager : MonoBehaviour
    {
        #region Local Consts

        public const int    EQUIPMENT_FRAME_WIDTH                        = 139;

        /// <summary>
        /// Localization ids for the three attribute labels, looked up through
        /// LocalizationGeneralLogicData when the attribute text is built.
        /// </summary>
        public const int    COST_TEXT_ID                                 = 10032;
        public const int    POWER_TEXT_ID                                = 10033;
        public const int    HP_TEXT_ID                                   = 10034;

        /// <summary>
        /// The three entry scenarios passed to Init and stored in fromPage; each callback branches
        /// on them and throws InvalidStateException for any other value.
        /// </summary>
        public const int    FROM_TOP_TO_EDIT_TEAM                        = 1;
        public const int    FROM_LEVEL_DETAIL_TO_EDIT_TEAM               = 2;
        public const int    FROM_INSIDE_PANEL_TO_EDIT_TEAM               = 3;
        // The equipment box returns here under the names of its own scenarios (5, 8 and 9).
        public const int    SELECT_EQUIP_TO_EQUIP                        = FROM_TOP_TO_EDIT_TEAM;
        public const int    INSIDE_INFINITE_SELECT_EQUIP_TO_EQUIP        = FROM_LEVEL_DETAIL_TO_EDIT_TEAM;
        public const int    INSIDE_INFINITE_MAP_SELECT_EQUIP_TO_EQUIP    = FROM_INSIDE_PANEL_TO_EDIT_TEAM;

        #endregion

        #region Private Consts

        /// <summary>
        /// Scale set on the attribute text just before each count-up starts.
        /// </summary>
        private const float TEXT_UP_SCALE                                = 5.4f;
        /// <summary>
        /// Seconds of the number count-up, also used as the duration of the page slide in the arrow
        /// callbacks.
        /// </summary>
        private const float TEXT_INCREASE_TIME                           = 0.5f;

        #endregion

        #region Private Fields

        /// <summary>
        /// Entry scenario from Init, kept so that Reopen and every navigation callback can route
        /// back to the right caller.
        /// </summary>
        private int                     fromPage;

        /// <summary>
        /// Eight frames in a fixed order: costume, three weapons, three skills, then the pet.
        /// </summary>
        private EquipmentFrame[]        equipmentFrame;

        private BackButton              backButton;
        /// <summary>
        /// Stays null unless Init created it, so Update and Destroy check it before use.
        /// </summary>
        private RoleButton              roleButton;

        private GameObject              attributeTextGameObject;
        private GameObject              equipmentGroupGameObject;
        private GameObject              leftArrowButtonGameObject;
        private GameObject              rightArrowButtonGameObject;
        private GeneralArrowFunctionButton
                                        leftArrowButton;
        private GeneralArrowFunctionButton
                                        rightArrowButton;
        private GameObject              pageTextGameObject;

        /// <summary>
        /// Built only while null; Destroy releases it and sets it back to null.
        /// </summary>
        private PlayerFigureV2          playerFigure;

        /// <summary>
        /// Slides the slot groups when the page changes; the arrow callbacks ignore taps while it
        /// is still moving.
        /// </summary>
        private Porter                  porter;
        private TextNumIncrement        textNumIncrement;

        #endregion

        #region Local Static Fields

        /// <summary>
        /// Static so that it outlives this page's Destroy and stays reachable through
        /// GetEquipmentToChange after the equipment box opens.
        /// </summary>
        private static EquipmentMetaBase equipmentToChange;

        #endregion

        /// <summary>
        /// Set outside this class; SendEquipmentChangePacketIfNeeded sends one update while it is
        /// true and then clears it.
        /// </summary>
        public static bool               EQUIPMENT_HAVE_CHANGED                   = false  ;

        #region Methods

        /// <summary>
        /// Unity runs Awake during Instantiate, before Init is called, so backButton exists by the
        /// time Init reads its position.
        /// </summary>
        public void Awake()
        {
            GameObject BackButtonGameObject                                     =
                (GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/General/BackButton") as GameObject) as GameObject);

            backButton                                                          =
                new BackButton(BackButtonGameObject.transform, BackCallBack);
        }

        /// <summary>
        /// Every navigation callback checks scanior, which must be one of the three entry
        /// constants; any other value throws there.
        /// </summary>
        public void Init(int scanior)
        {
            fromPage                                                            = scanior;

            equipmentGroupGameObject                                            =
                (GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/Equipment/EditTeamFrameGroup") as GameObject) as GameObject);
            equipmentGroupGameObject.transform.position                         =
                backButton.GetGameObject().transform.position;
            // Z, X and Y are each set after the copy from the back button, so the group ends up at
            // the screen position given here.
            equipmentGroupGameObject.transform.SetZ(90f);
            equipmentGroupGameObject.transform.SetX(GlobalVars.GUI_WIDTH / 2 - 550);
            equipmentGroupGameObject.transform.SetY(20f  );

            attributeTextGameObject                                             =
                (GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/General/GeneralSmallText") as GameObject) as GameObject);
            attributeTextGameObject.transform.SetX(equipmentGroupGameObject.transform.position.x + 100f);
            attributeTextGameObject.transform.SetY(equipmentGroupGameObject.transform.position.y - 330f);
            attributeTextGameObject.transform.SetZ(150f);

            GameObject bGGameObject                                             =
                (GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/General/GeneralLongBG") as GameObject) as GameObject);
            // Parented to this object, so the background goes away with the GameObject.Destroy in
            // Destroy; the other pieces are not parented and are destroyed one by one.
            bGGameObject.transform.parent                                       = base.transform     ;
            bGGameObject.transform.position                                     =
                attributeTextGameObject.transform.position + new Vector3(207f,0f,1f);


            leftArrowButtonGameObject                                           =
                (GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/General/LeftArrowButton") as GameObject) as GameObject);
            // Left arrow sits 85 units left of the group and 333 below it; the right arrow below
            // it sits 45 units right of the group, so the page text at their midpoint is 20 units
            // left of the group.
            leftArrowButtonGameObject.transform.SetX(equipmentGroupGameObject.transform.position.x-110f+25f);
            leftArrowButtonGameObject.transform.SetY(equipmentGroupGameObject.transform.position.y - 153f - 180f);

            leftArrowButton                                                     =
                new GeneralArrowFunctionButton(leftArrowButtonGameObject.transform, LeftArrowCallBack);


            rightArrowButtonGameObject                                          =
                (GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/General/RightArrowButton") as GameObject) as GameObject);
            rightArrowButtonGameObject.transform.SetX(equipmentGroupGameObject.transform.position.x - 110f+130f+25f);
            rightArrowButtonGameObject.transform.SetY(equipmentGroupGameObject.transform.position.y - 153f - 180f);

            rightArrowButton                                                    =
                new GeneralArrowFunctionButton(rightArrowButtonGameObject.transform, RightArrowCallBack);


            pageTextGameObject                                                  =
                (GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/Equipment/PageText") as GameObject) as GameObject);
            pageTextGameObject.transform.SetY(rightArrowButtonGameObject.transform.position.y);
            pageTextGameObject.transform.SetX((rightArrowButtonGameObject.transform.position.x + leftArrowButtonGameObject.transform.position.x)/2);

            // On a reopened instance the field starts null, so the figure is built again from the
            // team currently selected.
            if (playerFigure                                             == null)
            {
                int       currentRoleUID                                = EquipmentGeneralLogic.GetCostumeMID(PlayerGeneralLogicV2.aabn());
                int[]     currentWeaponsUIDs                            = EquipmentGeneralLogic.GetWeaponMIDs(PlayerGeneralLogicV2.GetWeaponPosUIDs());
                int       currentCostumeUID                             = EquipmentGeneralLogic.GetCostumeMID(PlayerGeneralLogicV2.GetCostumeUID());
                playerFigure                                             =
                    new PlayerFigureV2(currentRoleUID, currentWeaponsUIDs, currentCostumeUID, PetGeneralLogic.CurrentPet);
                playerFigure.GetTransform().SetZ(equipmentGroupGameObject.transform.position.z - 5f);
            }

            if (fromPage                                                        == FROM_TOP_TO_EDIT_TEAM)
            {
                // From the top entry only, the role button appears in debug builds or when
                // CheckIf1RoleIsInAnyTeamButNotOnVanguard holds for role 2 or role 3.
                if (GlobalVars.IsInDebug ||
                    RoleGeneralLogic.CheckIf1RoleIsInAnyTeamButNotOnVanguard(2) ||
                    RoleGeneralLogic.CheckIf1RoleIsInAnyTeamButNotOnVanguard(3))
                {
                    GameObject RoleButtonGameObject                                     =
                        (GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/General/RoleButton") as GameObject) as GameObject);
                    roleButton                                                          =
                        new RoleButton(RoleButtonGameObject.transform, RoleCallBack);
                }
            }

            if (porter                                                   == null)
            {
                porter = new Porter();
            }

            if (textNumIncrement                                         == null)
            {
                textNumIncrement                                         = new TextNumIncrement();
            }

            // Must run last, since it reads attributeTextGameObject, pageTextGameObject,
            // equipmentGroupGameObject and textNumIncrement, all created above.
            SetupTexts();
        }

        /// <summary>
        /// Recomputes the three shown numbers for the selected team page, starts their count-up and
        /// rebuilds the eight frames on the current equipmentGroupGameObject; the arrow callbacks
        /// call it again after swapping in a new group.
        /// </summary>
        private void SetupTexts()
        {
           int  currentRoleMID                                      = EquipmentGeneralLogic.GetCostumeMID(PlayerGeneralLogicV2.aabn());
           int  currentCostumeMID                                   = EquipmentGeneralLogic.GetCostumeMID(PlayerGeneralLogicV2.GetCostumeUID());
           int  currentCostumeLevel                                 = PlayerGeneralLogicV2.aabx();
           int  currentCostumePromotion                             = PlayerGeneralLogicV2.aabz();
           int[,] weaponsLevelAndUp                                 = PlayerGeneralLogicV2.aabj(null);

           int[] weaponUIDs                                         = EquipmentGeneralLogic.GetWeaponMIDs(PlayerGeneralLogicV2.GetPossivePosUIDs());
           int[] weaponLevels                                       = PlayerGeneralLogicV2.aqpx();
           int[,] possessedWeaponsLevelAndUp                        = PlayerGeneralLogicV2.aqpl();

           int  currentPower                                        = PlayerGeneralLogicV2.CurTeamPower();
           int  powerCap                                            = PlayerGeneralLogicV2.MaxTeamPower();
           int  totalCost                                           = PlayerGeneralLogicV2.aacb();

           // Base HP adds the player's level increase, the costume's value at its level scaled by
           // one plus its promotion rate, and the role's base increase; the loops below only add
           // to the rate, which multiplies this base at the end.
           float baseHPIncreaseByLevel                              = PlayerGeneralLogicV2.GetBaseHPIncreaseByLevel() + CostumeGeneralLogicV2.ynp(currentCostumeMID, currentCostumeLevel) * (1f + CostumeGeneralLogicV2.apyq(currentCostumeMID,currentCostumePromotion))
                                                                      +  RoleGeneralLogic.GetRoleBaseHPIncrease(currentRoleMID);
           float hpIncreaseRateByEquipment                          = 0f;

         // Computed once, because both the costume and the skill loops need it for their enhanced
         // modifiers.
         bool hasBlackFireEnhance                                     = CheckIfBlackFire();

         int  guildUID                                                = EquipmentGeneralLogic.GetCostumeMID(CommunityGeneralLogic.GetCurrentGuildLevel());
         int  guildLevel                                            = CommunityGeneralLogic.GetCurrentGuildLevel();

           if(currentCostumeMID                                    > 0 )
           {
               // Skill index runs up to the costume's modifier count and also picks the column of
               // row 0 of weaponsLevelAndUp, so that row needs at least as many columns.
               for(int costumeSkillIndex = 0; costumeSkillIndex< CostumeGeneralLogicV2.yng[currentCostumeMID]; costumeSkillIndex++)
               {
                   int modifierMID                                  = CostumeGeneralLogicV2.ynh[currentCostumeMID][costumeSkillIndex];
                   string modifierType                              = EquipmentGeneralLogicData.GetModifierType(modifierMID);
                   if(modifierType == "hp_increase")
                   {
                       hpIncreaseRateByEquipment                   += CostumeGeneralLogicV2.GetHPIncreaseRateByCostume(currentCostumeMID, currentCostumeLevel,
                                                                                                                       modifierMID, weaponsLevelAndUp[0, costumeSkillIndex], 0);
                   }
                   else if(modifierType == "hp_increase_black_fire_enhance")
                   {
                       // The enhanced modifier always adds its tier-0 rate, and adds its tier-1
                       // rate on top only when a black-fire weapon is equipped.
                       hpIncreaseRateByEquipment                   += CostumeGeneralLogicV2.GetHPIncreaseRateByCostume(currentCostumeMID, currentCostumeLevel,
                                                                                                                       modifierMID, weaponsLevelAndUp[0, costumeSkillIndex], 0);
                       if(hasBlackFireEnhance)
                       {
                           hpIncreaseRateByEquipment               += CostumeGeneralLogicV2.GetHPIncreaseRateByCostume(currentCostumeMID, currentCostumeLevel,
                                                                                                                       modifierMID, weaponsLevelAndUp[0, costumeSkillIndex], 1);
                       }
                   }
               }
           }

           // Entries of zero are empty skill slots and add nothing; weaponLevels and the rows of
           // possessedWeaponsLevelAndUp are read at the same index, so they need at least as many
           // entries as weaponUIDs.
           for(int weaponIndex = 0; weaponIndex < weaponUIDs.Length; weaponIndex++)
           {
               if(weaponUIDs[weaponIndex]                          > 0)
               {
                    for (int possiveSkillIndex = 0; possiveSkillIndex < PossiveGeneralLogicV2.MODIFIER_COUNTS[weaponUIDs[weaponIndex]]; possiveSkillIndex++)
                    {
                        int modifierMID                             = PossiveGeneralLogicV2.MODIFIER_IDS[weaponUIDs[weaponIndex]] [possiveSkillIndex];
                        string modifierType                         = EquipmentGeneralLogicData.GetModifierType(modifierMID);
                        if(modifierType ==  "hp_increase")
                        {
                            hpIncreaseRateByEquipment               += PossiveGeneralLogicV2.GetHPIncreaseRateByPossive(weaponUIDs[weaponIndex]     , weaponLevels[weaponIndex],
                                                                                                                        modifierMID                 , possessedWeaponsLevelAndUp[weaponIndex, possiveSkillIndex], 0);
                        }
                        else if(modifierType == "hp_increase_black_fire_enhance")
                        {
                            hpIncreaseRateByEquipment               += PossiveGeneralLogicV2.GetHPIncreaseRateByPossive(weaponUIDs[weaponIndex]     , weaponLevels[weaponIndex],
                                                                                                                        modifierMID                 , possessedWeaponsLevelAndUp[weaponIndex, possiveSkillIndex], 0);
                            if(hasBlackFireEnhance)
                            {
                                hpIncreaseRateByEquipment           += PossiveGeneralLogicV2.GetHPIncreaseRateByPossive(weaponUIDs[weaponIndex]     , weaponLevels[weaponIndex],
                                                                                                                        modifierMID                 , possessedWeaponsLevelAndUp[weaponIndex, possiveSkillIndex], 1);
                            }
                        }
                    }
               }
           }

           if (guildUID                                            > 0 )
           {
               // Each guild skill entry named guild_hp_increase adds the guild rate once, so two
               // such entries would add it twice.
               for(int possiveSkillIndex = 0; possiveSkillIndex < CommunityGeneralLogicData.guildSkillTblefNum[guildUID]; possiveSkillIndex++)
               {
                   if(CommunityGeneralLogicData.guildSkillTblEfName[guildUID][possiveSkillIndex] == "guild_hp_increase")
                   {
                       hpIncreaseRateByEquipment                   += CommunityGeneralLogicData.GetHPIncreaseRateByGuild(guildUID      , guildLevel);
                   }
               }
           }

           // The #1 and #2 markers are replaced by padding below, and {0}, {1} and {2} take the
           // three values passed to Increase in order: currentPower after the cost label and over
           // powerCap, totalCost after the power label, and the HP figure.
           string formatString                                    = LocalizationGeneralLogicData.GetTextContent(COST_TEXT_ID) + " {0} / " + powerCap + "#1"
                                                                  + LocalizationGeneralLogicData.GetTextContent(POWER_TEXT_ID) + " {1}#2"
                                                                  + LocalizationGeneralLogicData.GetTextContent(HP_TEXT_ID) + " {2}";       

           // Must run before Increase, because the padding is baked into the format string that
           // Increase receives.
           SetAttributeTextSpaceByMaxNumberLength(ref formatString,currentPower,totalCost);

           // Scaling up the attribute text right before Increase means it starts enlarged each
           // time the numbers are recounted.
           attributeTextGameObject.transform.localScale             = Vector3.one * TEXT_UP_SCALE;

           // Counts all three numbers up from zero over TEXT_INCREASE_TIME; HP is base times one
           // plus the summed rate, cut to int, e.g. a base of 1000 with rates totalling 0.15 shows
           // 1150.
           textNumIncrement.Increase(attributeTextGameObject.transform,TEXT_INCREASE_TIME,new List<int>{0,0,0},new List<int>{currentPower,totalCost,(int)(baseHPIncreaseByLevel * (1f + hpIncreaseRateByEquipment))},
                                                                      formatString, CommonMenuUIData.SCORE_FONT_COLOR, true);

            ((pageTextGameObject.GetComponent("TextMesh") as TextMesh)).text = "" + PlayerGeneralLogicV2.aaca() + " / " + 6;

            // Every frame below indexes this array, including the check loop, which runs over all
            // 8 frames. The returned array needs at least 8 entries. The frames are keyed by the
            // slots' bag uids, which their change and view callbacks look the items up by.
            int[] equipmentMIDs                                             = PlayerGeneralLogicV2.aqpd();

            // Rebuilt on every call; each frame binds to a named child of the current group, so
            // after a page switch the frames belong to the new group.
            equipmentFrame                               = new EquipmentFrame[8];
            equipmentFrame[0]                            = new EquipmentFrame(ChangeCostumeCallBack, equipmentMIDs[0], equipmentGroupGameObject.transform.Find("CostumeFrame").gameObject);
            equipmentFrame[1]                            = new EquipmentFrame(ChangeWeaponCallBack,  equipmentMIDs[1], equipmentGroupGameObject.transform.Find("WeaponFrame1").gameObject);
            equipmentFrame[2]                            = new EquipmentFrame(ChangeWeaponCallBack,  equipmentMIDs[2], equipmentGroupGameObject.transform.Find("WeaponFrame2").gameObject);
            equipmentFrame[3]                            = new EquipmentFrame(ChangeWeaponCallBack,  equipmentMIDs[3], equipmentGroupGameObject.transform.Find("WeaponFrame3").gameObject);
            equipmentFrame[4]                            = new EquipmentFrame(ChangePossiveCallBack, equipmentMIDs[4], equipmentGroupGameObject.transform.Find("SkillFrame1").gameObject);
            equipmentFrame[5]                            = new EquipmentFrame(ChangePossiveCallBack, equipmentMIDs[5], equipmentGroupGameObject.transform.Find("SkillFrame2").gameObject);
            equipmentFrame[6]                            = new EquipmentFrame(ChangePossiveCallBack, equipmentMIDs[6], equipmentGroupGameObject.transform.Find("SkillFrame3").gameObject);

            PetMeta petBeingChanged                                         = PetGeneralLogic.CurrentPet;
            int currentPetMID                                               = petBeingChanged != null ? petBeingChanged.GetMID() : 0;
            // Unlike the other slots, the pet frame takes the current pet's MID (zero without a
            // pet) rather than an entry of equipmentMIDs.
            equipmentFrame[7]                            = new EquipmentFrame(ChangePetCallBack, currentPetMID, equipmentGroupGameObject.transform.Find("PetFrame").gameObject);

            for (int frameIndex = 0; frameIndex<equipmentFrame.Length; frameIndex++)
            {
                // Filled slots get ViewEquipmentCallBack set, so tapping them opens the detail
                // page; empty slots keep their change callback.
                if(equipmentMIDs[frameIndex] != 0)
                {
                    equipmentFrame[frameIndex].SetCallBack(ViewEquipmentCallBack);
                    // When the screen was entered from the level detail or from inside the panel,
                    // filled frames are also put into their downgraded state.
                    if(fromPage == FROM_LEVEL_DETAIL_TO_EDIT_TEAM || fromPage == FROM_INSIDE_PANEL_TO_EDIT_TEAM)
                    {
                        equipmentFrame[frameIndex].DOWNGRADE();
                    }
                }

            }

        }

        /// <summary>
        /// Returns true as soon as any equipped weapon carries the black_fire_blade tag; empty
        /// positions with MID zero are skipped, and no match gives false.
        /// </summary>
        private bool CheckIfBlackFire()
        {
            // Reads the equipped weapon positions, not the skill positions that SetupTexts loops
            // over for its HP rates.
            int[] weaponMIDs = EquipmentGeneralLogic.GetWeaponMIDs(PlayerGeneralLogicV2.GetWeaponPosUIDs());

            for (int weaponIndex = 0; weaponIndex < weaponMIDs.Length; weaponIndex++)
            {
                if (weaponMIDs[weaponIndex] != 0)
                {
                    foreach (string attribute in WeaponGeneralLogicV2.GetWeaponTags(weaponMIDs[weaponIndex]))
                    {
                        if (attribute == "black_fire_blade")
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public void Start()
        {
        }

        public void Update()
        {
            // While a connection, error or exception dialog exists, the method returns early, so
            // buttons, frames, the slide and the count-up all pause until it closes.
            if (GameObject.FindWithTag("ConnectionDialog") != null ||
                GameObject.FindWithTag("ErrorDialog")      != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null)
            {
                return;
            }

            backButton.Update();

            if(roleButton != null)
            {
                roleButton.Update();
            }

            leftArrowButton.Update();
            rightArrowButton.Update();

            // Needs equipmentFrame, so Update must not run before Init has called SetupTexts.
            for(int frameIndex =0; frameIndex<equipmentFrame.Length; frameIndex++)
            {
                equipmentFrame[frameIndex].Update();
            }

            if(playerFigure != null)
            {
                playerFigure.__nbd4fc42a21f1f860a1030e6e();
            }

            if (porter                                                              != null)
            {
                porter.Update();
            }

            if (textNumIncrement                                                    != null)
            {
                textNumIncrement.Update();
            }
        }



        /// <summary>
        /// Tears down the page; it also needs equipmentFrame set by Init. Unity defers
        /// GameObject.Destroy to the end of the frame, so this component's fields stay usable by
        /// the caller right after the call.
        /// </summary>
        public void Destroy()
        {
            for (int frameIndex = 0; frameIndex < equipmentFrame.Length; frameIndex++)
            {
                equipmentFrame[frameIndex].Destroy();
            }

            GameObject.Destroy(attributeTextGameObject);

            if (equipmentGroupGameObject != null)
            {
                GameObject.Destroy(equipmentGroupGameObject);
            }

            GameObject.Destroy(leftArrowButtonGameObject);
            GameObject.Destroy(rightArrowButtonGameObject);

            GameObject.Destroy(pageTextGameObject);         

            backButton.Destroy();
            if(roleButton != null)
            {
                roleButton.Destroy();
            }
            

            // The background parented in Init is removed along with this object.
            GameObject.Destroy(gameObject);

            if(playerFigure                                                             != null)
            {
                playerFigure.Release();
                playerFigure                                                             = null;
            }

            if (porter                                                                  != null)
            {
                porter.Destroy();
                porter                                                                   = null;
            }

            if (textNumIncrement                                                        != null)
            {
                textNumIncrement.Destroy();
                textNumIncrement                                                         = null;
            }


        }

        /// <summary>
        /// Opens the page anew from the same entry, when a reply changed the team it shows.
        /// </summary>
        public void Reopen()
        {
            // Destroy is deferred by Unity, so fromPage can still be read for the new instance's
            // Init after the old page is torn down.
            Destroy();
            GameObject page = GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/Equipment/EquipmentEditTeamPageManager")) as GameObject;
            page.name = "EquipmentEditTeamPageManager";
            // Awake of the new instance has already run during Instantiate, so Init can use its
            // back button.
            page.GetComponent<MonoEquipmentEditTeamPageManager>().Init(fromPage);
        }

        /// <summary>
        /// Steps to the previous of six team pages, wrapping from 1 to 6, and slides the old slot
        /// group out to the right while the new one comes in from the left.
        /// </summary>
        public void LeftArrowCallBack()
        {
            // Taps are ignored until both the slide and the count-up finish, since a second switch
            // would replace equipmentGroupGameObject mid-slide and restart the count-up.
            if (!porter.IsPorterIsMoving())
            {
                if (!textNumIncrement.IsIncreasing())
                {
                    int currentPageNumberChosen = PlayerGeneralLogicV2.aaca();
                    currentPageNumberChosen = (currentPageNumberChosen == 1) ? 6 : currentPageNumberChosen - 1;
                    PlayerGeneralLogicV2.aabp(currentPageNumberChosen);

                    GameObject oldEquipmentGroupGameObject = equipmentGroupGameObject;
                    equipmentGroupGameObject = (GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/Equipment/EditTeamFrameGroup") as GameObject) as GameObject);
                    // The new group starts one screen width to the left, so that both groups
                    // moving right by that width over TEXT_INCREASE_TIME brings it to the old
                    // group's place.
                    equipmentGroupGameObject.transform.position = oldEquipmentGroupGameObject.transform.position - new Vector3(GlobalVars.GUI_WIDTH, 0f, 0f);

                    // Runs after the new group replaces the field, so the frames rebuilt here bind
                    // to the new group's children.
                    SetupTexts();

                    porter.Move(oldEquipmentGroupGameObject, TEXT_INCREASE_TIME, oldEquipmentGroupGameObject.transform.position + new Vector3(GlobalVars.GUI_WIDTH, 0f, 0f), 1);
                    porter.Move(equipmentGroupGameObject, TEXT_INCREASE_TIME, equipmentGroupGameObject.transform.position + new Vector3(GlobalVars.GUI_WIDTH, 0f, 0f), 0);

                    if (playerFigure != null)
                    {
                        int[] currentWeaponsUIDs = EquipmentGeneralLogic.GetWeaponMIDs(PlayerGeneralLogicV2.GetWeaponPosUIDs());
                        int currentCostumeUID = EquipmentGeneralLogic.GetCostumeMID(PlayerGeneralLogicV2.GetCostumeUID());

                        // Only the weapons and costume of the figure are updated, because the page
                        // switch changes the selected team.
                        playerFigure.SetWeapons(currentWeaponsUIDs, currentCostumeUID);
                    }
                }
            }        
        }

        /// <summary>
        /// Mirror of LeftArrowCallBack: steps to the next page, wrapping from 6 to 1, with the new
        /// group starting one screen width to the right and both groups sliding left.
        /// </summary>
        public void RightArrowCallBack()
        {
            if (!porter.IsPorterIsMoving())
            {
                if (!textNumIncrement.IsIncreasing())
                {
                    int currentPageNumberChosen = PlayerGeneralLogicV2.aaca();
                    currentPageNumberChosen = (currentPageNumberChosen == 6) ? 1 : currentPageNumberChosen + 1;
                    PlayerGeneralLogicV2.aabp(currentPageNumberChosen);

                    GameObject oldEquipmentGroupGameObject                              = equipmentGroupGameObject;
                    equipmentGroupGameObject                                            =
                        (GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/Equipment/EditTeamFrameGroup") as GameObject) as GameObject);
                    equipmentGroupGameObject.transform.position                         = oldEquipmentGroupGameObject.transform.position + new Vector3(GlobalVars.GUI_WIDTH, 0f, 0f);

                    SetupTexts();

                    porter.Move(oldEquipmentGroupGameObject, TEXT_INCREASE_TIME, oldEquipmentGroupGameObject.transform.position - new Vector3(GlobalVars.GUI_WIDTH, 0f, 0f), 1);
                    porter.Move(equipmentGroupGameObject, TEXT_INCREASE_TIME, equipmentGroupGameObject.transform.position - new Vector3(GlobalVars.GUI_WIDTH, 0f, 0f), 0);

                    if(playerFigure != null)
                    {
                        int[] currentWeaponsUIDs                                        = EquipmentGeneralLogic.GetWeaponMIDs(PlayerGeneralLogicV2.GetWeaponPosUIDs());
                        int currentCostumeUID                                           = EquipmentGeneralLogic.GetCostumeMID(PlayerGeneralLogicV2.GetCostumeUID());

                        playerFigure.SetWeapons(currentWeaponsUIDs, currentCostumeUID);
                    }
                }
            }           
        }

        /// <summary>
        /// Only the top entry leads to the role box; the role button is created only for that entry
        /// in Init.
        /// </summary>
        public void RoleCallBack()
        {
            Destroy();
            switch(fromPage)
            {
                case FROM_TOP_TO_EDIT_TEAM:
                    if (GameObject.FindWithTag("RoleBoxPageManager") == null)
                    {
                        (GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/Equipment/RoleBoxPageManager")) as GameObject).name = "RoleBoxPageManager";
                    }
                    // Reached whether the role box existed or was just created, so an existing
                    // role box is initialized again with 0.
                    GameObject.FindWithTag("RoleBoxPageManager").GetComponent<MonoRoleBoxPageManager>().Init(0);
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }

        }



        public void BackCallBack()
        {
            // The entry is checked before Destroy, so an unknown value throws while the page is
            // still intact.
            switch(fromPage)
            {
                case FROM_TOP_TO_EDIT_TEAM:
                case FROM_LEVEL_DETAIL_TO_EDIT_TEAM:
                case FROM_INSIDE_PANEL_TO_EDIT_TEAM:
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }

            Destroy();
            switch(fromPage)
            {
                case FROM_TOP_TO_EDIT_TEAM:
                    // Returning to the top entry only ensures the top button manager exists;
                    // nothing further is initialized here.
                    if (GameObject.Find("EquipmentTopBtnManager") == null)
                    {
                        (GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/Equipment/EquipmentTopBtnManager")) as GameObject).name = "EquipmentTopBtnManager";                        
                    }
                    break;
                case FROM_LEVEL_DETAIL_TO_EDIT_TEAM:
                    int levelUID                                                = LevelGeneralLogicV2.GetCurrentLevelID();
                    // With no current level (id zero or below), this entry opens no page at all.
                    if(levelUID                                                 > 0)
                    {
                        // The cast to short keeps only the low 16 bits of the level id.
                        LevelMetaDataV2 levelMetaData                           = MapGeneralLogicV2.GetLevelMetaDataFromLevelUID((short)levelUID);
                        if (levelMetaData                                       != null)
                        {
                            if (GameObject.FindWithTag("LevelDetailPageManager") == null)
                            {
                                (GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/Map/LevelDetailPageManager")) as GameObject).name = "LevelDetailPageManager";
                                // The level detail and map pages are initialized only when created
                                // here; an existing one is left as it is.
                                GameObject.FindWithTag("LevelDetailPageManager").GetComponent<MonoLevelDetailPageManager>().Init(2, levelMetaData, 0);
                            }
                        }
                        if (GameObject.FindWithTag("MapPageManager")                == null)
                        {
                            (GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/Map/MapPageManager")) as GameObject).name = "MapPageManager";
                            GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Init(3);
                        }
                    }
                    break;
                case FROM_INSIDE_PANEL_TO_EDIT_TEAM:
                    if (GameObject.FindWithTag("MapPageManager")                    == null)
                    {
                        (GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/Map/MapPageManager")) as GameObject).name = "MapPageManager";
                       GameObject.FindWithTag("MapPageManager").GetComponent<MonoMapPageManager>().Init(3);
                    }
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            // Runs after the next page is set up, sending at most one update for all the changes
            // made while this screen was away.
            SendEquipmentChangePacketIfNeeded();
        }

        /// <summary>
        /// Unity editor hook; draws the preview figure's touch area in the scene view.
        /// </summary>
        public void OnDrawGizmos()
        {
            if (playerFigure != null)
            {
                playerFigure.DrawTouchArea();
            }
        }

        /// <summary>
        /// The type codes passed on are 1 for weapons, 2 for costumes, 3 for skills and 8 for the
        /// pet; ChangeEquipment rejects any other code for an empty slot.
        /// </summary>
        public void ChangeWeaponCallBack(int equipmentUID)
        {
            ChangeEquipment(equipmentUID, 1);
        }
        public void ChangeCostumeCallBack(int equipmentUID)
        {
            ChangeEquipment(equipmentUID, 2);
        }
        public void ChangePossiveCallBack(int equipmentUID)
        {
            ChangeEquipment(equipmentUID, 3);
        }

        public void ChangePetCallBack(int equipmentUID)
        {
            // When the list for MID 8 is empty, a single-button dialog is opened instead, unless
            // one is already showing, and the page stays open.
            if (EquipmentGeneralLogic.GetEquipmentListFromMIDs(new int[] { 8 }).Count <= 0)
            {
                if (GameObject.FindWithTag("GeneralSingleButtonDialog") == null)
                {
                    (GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/General/GeneralSingleButtonDialog")) as GameObject).name = "GeneralSingleButtonDialog";
                    GameObject.FindWithTag("GeneralSingleButtonDialog").GetComponent<MonoGeneralSingleButtonDialog>().Init(10470, 10996, null);

                }
            }
            else
            {
                ChangeEquipment(equipmentUID, 8);
            }
        }

        /// <summary>
        /// Records the item to change and hands over to the equipment box, entered with 5, 8 or 9
        /// to match this page's entry; the static equipmentToChange carries the choice across.
        /// </summary>
        public void ChangeEquipment(int equipmentUID, int type)
        {
            switch(fromPage)
            {
                case FROM_TOP_TO_EDIT_TEAM:
                case FROM_LEVEL_DETAIL_TO_EDIT_TEAM:
                case FROM_INSIDE_PANEL_TO_EDIT_TEAM:
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }

            if (equipmentUID != 0)
            {
                // A filled slot passes its bag uid, so the equipment is looked up from the bag.
                equipmentToChange                                                   = EquipmentGeneralLogic.GetByIndex(equipmentUID);
            }
            else
            {
                // An empty slot, with uid zero, gets a blank item of the slot's kind, so the box
                // still knows which kind to offer.
                switch(type)
                {
                    case 1:
                        equipmentToChange                                           = EquipmentMetaBase.Create(0, 0, 0, null,null, 0, 0, null, 0, 0, 0);
                        break;
                    case 2:
                        equipmentToChange                                           = EquipmentMetaBase.Create(1000, 0, 0, null, null, 0, 0, null, 0, 0, 0);
                        break;
                    case 3:
                        equipmentToChange                                           = EquipmentMetaBase.Create(2000, 0, 0, null, null, 0, 0, null, 0, 0, 0);
                        break;
                    case 8:
                        equipmentToChange                                           = new PetMeta(7000, 0, 0, null, null, 0);
                        break;
                    default:
                        throw new MoleExceptions.InvalidStateException();


                }
            }

            // This page is destroyed before the equipment box opens, so coming back later goes
            // through Init again.
            Destroy();
            switch(fromPage)
            {
                case FROM_TOP_TO_EDIT_TEAM:
                    if (GameObject.Find("EquipmentBoxPageManager")                      == null)
                    {
                        (GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/Equipment/EquipmentBoxPageManager")) as GameObject).name = "EquipmentBoxPageManager";
                    }
                    GameObject.Find("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager>().Init(5);

                    break;
                case FROM_LEVEL_DETAIL_TO_EDIT_TEAM:
                    if (GameObject.Find("EquipmentBoxPageManager")                       == null)
                    {
                        (GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/Equipment/EquipmentBoxPageManager")) as GameObject).name = "EquipmentBoxPageManager";
                    }
                    GameObject.Find("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager>().Init(8);

                    break;
                case FROM_INSIDE_PANEL_TO_EDIT_TEAM:
                    if (GameObject.Find("EquipmentBoxPageManager")                       == null)
                    {
                        (GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/Equipment/EquipmentBoxPageManager")) as GameObject).name = "EquipmentBoxPageManager";
                    }
                    GameObject.Find("EquipmentBoxPageManager").GetComponent<MonoEquipmentBoxPageManager>().Init(9);

                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// Opens the detail page for a filled slot; this page is destroyed first, and if a detail
        /// page is already tagged in the scene, nothing new is created or initialized.
        /// </summary>
        public void ViewEquipmentCallBack(int equipmentMID, int equipmentLevel, int equipmentUID)
        {
            Destroy();
            if (GameObject.FindWithTag("EquipmentDetailPageManager") == null)
            {
                (GameObject.Instantiate(AssetBundleManager.Instance.LoadAsset("MenusV2/Equipment/EquipmentDetailPageManager")) as GameObject).name = "EquipmentDetailPageManager";

                // The initial 13 is overwritten in every branch that does not throw, giving 13, 37
                // or 38 per entry.
                int fromType                                                        = 13;
                switch (fromPage)
                {
                    case FROM_TOP_TO_EDIT_TEAM:
                        fromType = 13;
                        break;
                    case FROM_LEVEL_DETAIL_TO_EDIT_TEAM:
                        fromType = 37;
                        break;
                    case FROM_INSIDE_PANEL_TO_EDIT_TEAM:
                        fromType = 38;
                        break;
                    default:
                        throw new MoleExceptions.InvalidStateException();
                }

                GameObject.FindWithTag("EquipmentDetailPageManager").GetComponent<MonoEquipmentDetailPageManager>().Init(equipmentMID, equipmentLevel, equipmentUID, fromType);
            }
        }

        #endregion


        #region Static Methods

        /// <summary>
        /// Returns null until ChangeEquipment has run at least once in the session.
        /// </summary>
        public static EquipmentMetaBase GetEquipmentToChange()
        {
            return equipmentToChange;
        }

        /// <summary>
        /// Static so that it can be called with no page open; it sends at most once per setting of
        /// the flag, since the flag is cleared right after.
        /// </summary>
        public static void SendEquipmentChangePacketIfNeeded()
        {
            if(EQUIPMENT_HAVE_CHANGED == true)
            {
                PlayerGeneralLogicV2.aqqd();
                EQUIPMENT_HAVE_CHANGED = false;
            }
        }

        #endregion

        #region Private Methods


        /// <summary>
        /// Pads the text so the labels line up as the digits change: #1 gets 8 minus twice
        /// number1's digit count spaces, #2 gets 12 minus twice number2's. For example number1 350
        /// gives 2 spaces and number2 42 gives 8.
        /// </summary>
        private void SetAttributeTextSpaceByMaxNumberLength(ref string formatString, int number1, int number2)
        {
            int number2Length                                                     = number2.ToString().Length;
            int number1Length                                                     = number1.ToString().Length;

            // number1 must have at most 4 digits and number2 at most 6 (counting a minus sign),
            // because a negative count makes new string throw ArgumentOutOfRangeException.
            string addSpaceBeforeHP                                               = new string(' ', 8 - number1Length * 2);
            formatString                                                          = formatString.Replace("#1", addSpaceBeforeHP);
            string addSpaceAfterHP                                                = new string(' ', 12 - number2Length * 2);
            formatString                                                          = formatString.Replace("#2", addSpaceAfterHP);
        }

        #endregion
    }
}
