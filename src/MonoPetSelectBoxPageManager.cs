/*
 * Shows a scrollable list of the player's pets, read as equipment of type 8, so that one of the
 * two pet slots of a pet explorer entry can be filled, and then hands the two-slot pet array back
 * to a detail page. Awake builds the scroller and back button, and Init must run after it to fill
 * the list. Update drives them each frame while no blocking dialog or request is open.
 * _tempPetMIDs holds the pets in slot 0 and slot 1, and _isLeftSelect picks which slot this page
 * edits. Every way out (choosing a pet, the back button, or handing off to an equipment page) ends
 * in Destroy, which tears down the buttons and this object.
 */
using UnityEngine;
using System.Collections.Generic;

namespace QuavaVan
{
    public class MonoPetSelectBoxPageManager : MonoBehaviour
    {
        /// <summary>
        /// Height of each pet row, passed to the scroller as its slot step.
        /// </summary>
        private const int PET_LIST_SLOT_HEIGHT = 135;
        public const int TOP_RESTRICT = 250;
        public const int TOP_RESTRICT_IPAD = 250;
        public const int TOP_RESTRICT_IPHONE_5 = 250;
        public const float MOVE_RATIO = 1f;

        private const int BACK_BUTTON_BOTTOM_MARGIN = 130;
        private const int BACK_BUTTON_RIGHT_MARGIN = 138;
        private const int BACK_BUTTON_BOTTON_MARGIN_FOR_IPAD = 130;
        private const int SLOT_LEFT_RESTRICT = 20;
        private const int SLOT_TOP_RESTRICT = 20;
        private const int SLOT_BOTTOM_RESTRICT = 20;

        private AniVerticalScroller _petScroller;
        private int[] _tempPetMIDs;
        private List<PetSelectFrameButton> _petFrameButtonList;
        private BackButton _backButton;
        private PetExplorerItem _petExplorerItem;
        private bool _isLeftSelect;

        public void Awake()
        {
            // The three layouts share every scroller bound except the fifth argument, which is 138
            // for adapted version 2 and 130 otherwise; the top bound is half the screen height
            // less 250.
            if (GlobalVars.GetAdaptedVersion() == 2)
            {
                _petScroller = new AniVerticalScroller(base.transform,
                                                       GlobalVars.GetScreenHeight() / 2 - TOP_RESTRICT,
                                                       -GlobalVars.GetWidth() / 2,
                                                       GlobalVars.GetWidth() / 2,
                                                       GlobalVars.GetScreenHeight() / 2 - BACK_BUTTON_RIGHT_MARGIN,
                                                       -GlobalVars.GetScreenHeight() / 2 + SLOT_LEFT_RESTRICT,
                                                       MOVE_RATIO,
                                                       PET_LIST_SLOT_HEIGHT);
            }
            else if (GlobalVars.GetAdaptedVersion() == 3)
            {
                _petScroller = new AniVerticalScroller(base.transform,
                                                       GlobalVars.GetScreenHeight() / 2 - TOP_RESTRICT,
                                                       -GlobalVars.GetWidth() / 2,
                                                       GlobalVars.GetWidth() / 2,
                                                       GlobalVars.GetScreenHeight() / 2 - BACK_BUTTON_BOTTON_MARGIN_FOR_IPAD,
                                                       -GlobalVars.GetScreenHeight() / 2 + SLOT_LEFT_RESTRICT,
                                                       MOVE_RATIO,
                                                       PET_LIST_SLOT_HEIGHT);
            }
            else
            {
                _petScroller = new AniVerticalScroller(base.transform,
                                                       GlobalVars.GetScreenHeight() / 2 - TOP_RESTRICT,
                                                       -GlobalVars.GetWidth() / 2,
                                                       GlobalVars.GetWidth() / 2,
                                                       GlobalVars.GetScreenHeight() / 2 - BACK_BUTTON_BOTTOM_MARGIN,
                                                       -GlobalVars.GetScreenHeight() / 2 + SLOT_LEFT_RESTRICT,
                                                       MOVE_RATIO,
                                                       PET_LIST_SLOT_HEIGHT);
            }

            // The back button wraps a fresh prefab copy and calls BackCallBack when used, which
            // returns to the detail page with the slots as they stand.
            GameObject BackButton = Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/General/BackButton")) as GameObject;
            _backButton = new BackButton(BackButton.transform,
                                         new System.Action(BackCallBack));

            // Created empty here so Init, Update and Destroy can loop over it before any pet is
            // added.
            _petFrameButtonList = new List<PetSelectFrameButton>();
        }

        /// <summary>
        /// Adds a row per owned pet; setleft true means slot 0 is being edited. tempPetMIDs is kept
        /// as the same array, so later edits in SetPetAndDestroy also change the caller's array.
        /// </summary>
        public void Init(PetExplorerItem petExplorerItem, int[] tempPetMIDs, bool setleft)
        {
            _tempPetMIDs = tempPetMIDs;
            _isLeftSelect = setleft;
            _petExplorerItem = petExplorerItem;
            List<EquipmentMetaBase> dataset = EquipmentGeneralLogic.GetEquipmentMetaListByEquipTypes(new int[] { 8 });
            for (int i = 0; i < dataset.Count; ++i)
            {
                // Searches the existing rows for this pet; if one is found it is only marked
                // selected and no new row is built, so a second Init adds no duplicate rows.
                int num = 0;
                for (; num < _petFrameButtonList.Count; ++num)
                {
                    if (_petFrameButtonList[num].GetPetMID() == dataset[i].GetEquipmentID())
                    {
                        _petFrameButtonList[num].SetSelect();
                        break;
                    }
                }
                if (num == _petFrameButtonList.Count)
                {
                    // A pet already in the other slot gets no row: with setleft true that is slot
                    // 1, otherwise slot 0.
                    if (_tempPetMIDs[((!setleft) ? 0 : 1)] == dataset[i].GetEquipmentID())
                    {
                        continue;
                    }
                    PetSelectFrameButton petSelectFrameButton = new PetSelectFrameButton(dataset[i].GetEquipmentID(), _petExplorerItem);
                    // Only the first matching state applies: expired, then red point (button
                    // enabled), then slot membership. A pet in either slot shows as selected, and
                    // the one in the slot being edited is also marked as displayed.
                    if (PlayerGeneralLogicV2.IsHaveExpiredEquipment(PetMeta.GetPetMeta(petSelectFrameButton.GetPetMID())))
                    {
                        petSelectFrameButton.SetExpired();
                    }
                    else if (PetExplorerGeneralLogic.IsHaveRedPoint(PetMeta.GetPetMeta(petSelectFrameButton.GetPetMID())))
                    {
                        petSelectFrameButton.SetButtonEnable(true);
                    }
                    else if (petSelectFrameButton.GetPetMID() == _tempPetMIDs[0] || petSelectFrameButton.GetPetMID() == _tempPetMIDs[1])
                    {
                        petSelectFrameButton.SetSelectView();
                        if (_tempPetMIDs[setleft ? 0 : 1] == petSelectFrameButton.GetPetMID())
                        {
                            petSelectFrameButton.SetDisplay();
                        }
                    }
                    _petFrameButtonList.Add(petSelectFrameButton);
                    _petScroller.AddSlot(petSelectFrameButton);
                }
            }
        }

        public void Update()
        {
            // Nothing updates, the back button included, while any of these tagged dialogs exists
            // or a request is pending.
            if (GameObject.FindWithTag("ConnectionDialog") != null || (GameObject.FindWithTag("ErrorDialog") != null || (GameObject.FindWithTag("ExceptionAlertDialog") != null || (GameObject.FindWithTag("GeneralSingleButtonDialog") != null || (GameObject.FindWithTag("ViewEmblemDetailDialog") != null || RequestStatusManager.StatusCheck())))))
            {
                return;
            }
            if (_petScroller != null)
            {
                _petScroller.Update();
                // Rows run their own update only when the scroller is not being touched and
                // reports itself movable.
                if (!_petScroller.IsTouchTemp() && _petScroller.IsMovable())
                {
                    for (int i = 0; i < _petFrameButtonList.Count; ++i)
                    {
                        _petFrameButtonList[i].Update();
                    }
                }
            }
            for (int j = 0; j < _petFrameButtonList.Count; ++j)
            {
                PetSelectFrameButton petSelectFrameButton = _petFrameButtonList[j];
                // The enabled state is re-derived each frame from the red-point check.
                bool petMID = PetExplorerGeneralLogic.IsHaveRedPoint(PetMeta.GetPetMeta(petSelectFrameButton.GetPetMID()));
                petSelectFrameButton.SetButtonEnable(petMID);
                // The selected view is set for the pet in slot 1, and for the pet in slot 0 only
                // when it has no red point; e.g. with temp {5, 7}, pet 7 is always shown selected
                // and pet 5 only while it lacks a red point.
                if ((petMID || petSelectFrameButton.GetPetMID() != _tempPetMIDs[0]) && petSelectFrameButton.GetPetMID() != _tempPetMIDs[1])
                {
                    continue;
                }
                petSelectFrameButton.SetSelectView();
            }
            _backButton.Update();
        }

        public void SetPetAndDestroy(int petmid)
        {
            // num2 becomes the slot being edited (0 when left) and num3 the other slot.
            int num;
            if (_isLeftSelect)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            int num2 = num;
            int num3 = 1 - num2;
            // Picking the pet already in the other slot swaps the two: with left editing, temp {5,
            // 7} and petmid 7 gives {7, 5}.
            if (petmid == _tempPetMIDs[num3])
            {
                _tempPetMIDs[num3] = _tempPetMIDs[num2];
            }
            // Picking the pet already in this slot clears it: with left editing, temp {5, 7} and
            // petmid 5 gives {0, 7}. Any other pet simply replaces it.
            if (petmid == _tempPetMIDs[num2])
            {
                _tempPetMIDs[num2] = 0;
            }
            else
            {
                _tempPetMIDs[num2] = petmid;
            }
            // The detail page is created only when none is tagged, and it receives the edited
            // array before this page goes away.
            if (GameObject.FindWithTag("PetExplorerDetailPageManager") == null)
            {
                Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/PetExplorer/PetExplorerDetailPageManager")).name = "PetExplorerDetailPageManager";
                GameObject.FindWithTag("PetExplorerDetailPageManager").GetComponent<MonoPetExplorerDetailPageManager>().initForPetExplorerDetail(_petExplorerItem, _tempPetMIDs);
            }
            Destroy();
        }

        public void OnDrawGizmos()
        {
            if (_petScroller != null)
            {
                _petScroller.DrawScrollBoundary();
            }
        }

        /// <summary>
        /// Unity destroys the game object at the end of the frame, so the rest of this method still
        /// runs; it also removes an object named TaskContent if one exists.
        /// </summary>
        public void Destroy()
        {
            _backButton.Destroy();
            for (int i = 0; i < _petFrameButtonList.Count; ++i)
            {
                _petFrameButtonList[i].Detach();
            }
            Destroy(base.gameObject);
            if (GameObject.Find("TaskContent"))
            {
                Destroy(GameObject.Find("TaskContent"));
            }
        }

        public void BackCallBack()
        {
            // Checks for an existing detail page by object name, then passes the slots back as
            // they stand, with no change made by this page.
            if (GameObject.Find("PetExplorerDetailPageManager") == null)
            {
                Instantiate(AssetBundleManager.GetInstance().LoadAsset("MenusV2/PetExplorer/PetExplorerDetailPageManager")).name = "PetExplorerDetailPageManager";
                GameObject.FindWithTag("PetExplorerDetailPageManager").GetComponent<MonoPetExplorerDetailPageManager>().initForPetExplorerDetail(_petExplorerItem, _tempPetMIDs);
            }
            Destroy();
        }

        /// <summary>
        /// Gives the equipment page the explorer item, both slots and which side was being edited,
        /// then closes this page.
        /// </summary>
        public void SetPetExplorerInfo(MonoEquipmentDetailPageManager equipPage)
        {
            equipPage.SetPetExplorerInfo(_petExplorerItem, _tempPetMIDs, _isLeftSelect);
            Destroy();
        }
    }
}
