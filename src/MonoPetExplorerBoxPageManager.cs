/*
 * Keeps a scrolling list of pet explorer frames in step with the items from
 * PetExplorerGeneralLogic. Awake builds the scroller and an empty frame list. Init fills the list
 * through Refresh and jumps back to the scroll position saved by the last Destroy. Refresh can be
 * called again to drop, update and add frames, and Update passes input to the frames only when
 * nothing blocks it and the scroller is idle.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class MonoPetExplorerBoxPageManager : MonoBehaviour
    {
        private AniVerticalScroller aniVerticalScroller;

        private List<PetExplorerFrameButton> petExplorerItemFrameList;

        public void Awake()
        {
            // Only the iPad branch differs, passing 208 instead of 200 as the fifth argument.
            if (GlobalVars.GetScreenType() == GlobalVars.SCREEN_TYPE.IPAD)
            {
                aniVerticalScroller = new AniVerticalScroller(transform, GlobalVars.GetWorldHeight() / 2 - TOP_RESTRICT, -GlobalVars.GetWorldWidth() / 2, GlobalVars.GetWorldWidth() / 2, GlobalVars.GetWorldHeight() / 2 - 208, -GlobalVars.GetWorldHeight() / 2 + 20, 1, 135);
            }
            else if (GlobalVars.GetScreenType() == GlobalVars.SCREEN_TYPE.IPHONE5)
            {
                aniVerticalScroller = new AniVerticalScroller(transform, GlobalVars.GetWorldHeight() / 2 - TOP_RESTRICT, -GlobalVars.GetWorldWidth() / 2, GlobalVars.GetWorldWidth() / 2, GlobalVars.GetWorldHeight() / 2 - 200, -GlobalVars.GetWorldHeight() / 2 + 20, 1, 135);
            }
            else
            {
                aniVerticalScroller = new AniVerticalScroller(transform, GlobalVars.GetWorldHeight() / 2 - TOP_RESTRICT, -GlobalVars.GetWorldWidth() / 2, GlobalVars.GetWorldWidth() / 2, GlobalVars.GetWorldHeight() / 2 - 200, -GlobalVars.GetWorldHeight() / 2 + 20, 1, 135);
            }

            petExplorerItemFrameList = new List<PetExplorerFrameButton>();
        }

        public void Init()
        {
            Refresh();
            //恢复之前的滚动位
            RestoreScrollPosition();
        }

        /// <summary>
        /// The removal pass runs before ClearPOP because it reads IsInPop. A frame is kept only
        /// while its item is a reward or in the pop set. The i-- after RemoveAt keeps the frame
        /// that shifted into slot i from being skipped.
        /// </summary>
        public void Refresh()
        {
            List<PetExplorerItem> petExplorerItemList = PetExplorerGeneralLogic.GetPetExplorerItemList();

            for (int i = 0; i < petExplorerItemFrameList.Count; i++)
            {
                if (!PetExplorerGeneralLogic.IsReward(petExplorerItemFrameList[i].GetPetExplorerItemID()))
                {
                    if (!PetExplorerGeneralLogic.IsInPop(petExplorerItemFrameList[i].GetPetExplorerItemID()))
                    {
                        aniVerticalScroller.RemoveFromList(petExplorerItemFrameList[i]);
                        petExplorerItemFrameList.RemoveAt(i);
                        i--;
                    }
                }
            }

            // Items are matched to frames by ID, and a match is refreshed. If the inner loop runs
            // out (index equals Count), a new frame is added: at the head for save or recovery
            // items, otherwise at the rear. With frames 3 and 5, where 5 is neither reward nor in
            // pop, and items 3 and 7: 5 is removed, 3 is refreshed and 7 is added.
            for (int i = 0; i < petExplorerItemList.Count; i++)
            {
                int index = 0;
                for (; index < petExplorerItemFrameList.Count; index++)
                {
                    if (petExplorerItemFrameList[index].GetPetExplorerItemID() == petExplorerItemList[i].GetPetExplorerItemID())
                    {
                        //Should be updated
                        petExplorerItemFrameList[index].Refresh();
                        break;
                    }
                }

                if (index == petExplorerItemFrameList.Count)
                {
                    PetExplorerFrameButton petExplorerCell = new PetExplorerFrameButton(petExplorerItemList[i]);

                    if (PetExplorerGeneralLogic.IsSaveOrRecoveryItem(petExplorerItemList[i]))
                    {
                        aniVerticalScroller.AddToHead(petExplorerCell);
                    }
                    else
                    {
                        aniVerticalScroller.AddToRear(petExplorerCell);
                    }

                    petExplorerItemFrameList.Add(petExplorerCell);
                }
            }

            //finish
            PetExplorerGeneralLogic.ClearPOP();
        }

        public void Update()
        {
            // The list stops reacting while any of these dialogs or the finish page exists, or
            // while a status update is pending. A double-button dialog stops blocking once it is
            // tweening out.
            if (GameObject.FindWithTag("ConnectionDialog") != null || 
                GameObject.FindWithTag("ErrorDialog") != null || 
                GameObject.FindWithTag("ExceptionAlertDialog") != null || 
                GameObject.FindWithTag("GeneralSingleButtonDialog") != null || 
                (GameObject.FindWithTag("GeneralDoubleButtonDialog") != null && !GameObject.FindWithTag("GeneralDoubleButtonDialog").GetComponent<MonoGeneralDoubleButtonDialog>().IsTweenOut()) || 
                GameObject.FindWithTag("PetExplorerFinishPageManager") != null || 
                RequestStatusManager.IsWaitingUpdatePetExplorerItemStatus())
            {
                return;
            }

            if (aniVerticalScroller != null)
            {
                aniVerticalScroller.Update();

                // Frames get input only when the scroller is not animating, IsTouchEffectValid is
                // false, and the touch lies inside the scroller.
                if (!aniVerticalScroller.IsAnimating())
                {
                    if (!aniVerticalScroller.IsTouchEffectValid())
                    {
                        if (aniVerticalScroller.IsScrollerContainsTouchPos())
                        {
                            for (int index = 0; index < petExplorerItemFrameList.Count; index++)
                            {
                                petExplorerItemFrameList[index].Update();
                            }
                        }
                    }
                }
            }
        }

        public void OnDrawGizmos()
        {
            if (aniVerticalScroller != null)
            {
                aniVerticalScroller.OnDrawGizmosExt();
            }
        }

        public void Destroy()
        {
            // The position is saved before the frames and object go away, so the next Init can
            // restore it.
            StoreCurrentScroll();

            for (int i = 0; i < petExplorerItemFrameList.Count; i++)
            {
                petExplorerItemFrameList[i].Destroy();
            }

            Destroy(gameObject);

            if (GameObject.Find("PetExplorerContent"))
            {
                Destroy(GameObject.Find("PetExplorerContent"));
            }
        }

        public const int TOP_RESTRICT = 290;
        public const int TOP_RESTRICT_IPAD = 290;
        public const int TOP_RESTRICT_IPHONE_5 = 290;

        public const float MOVE_RATIO = 1f;

        private const int BOARD_Y_TOP = 200;
        private const int BOARD_Y_BOTTOM = 208;
        private const int BOARD_Y_MIDDLE = 200;

        private const int BOARD_Y_TOP_POS_OFFSET = 20;
        private const int BOARD_Y_BOTTOM_POS_OFFSET = 20;
        private const int BOARD_Y_MIDDLE_POS_OFFSET = 20;

        private const int FRAME_INTERVAL = 135;
        private const int BOARD_DEFAULT_POS_X = 0;
        private const int BOARD_DEFAULT_POS_Y = 0;

        /// <summary>
        /// Static, so the saved position outlives this object. The int casts drop fractions, so
        /// 123.7 is stored as 123.
        /// </summary>
        private static int lastScroll = 0;

        private void StoreCurrentScroll()
        {
            lastScroll = (int)aniVerticalScroller.GetCurrentPosY();
        }

        private void RestoreScrollPosition()
        {
            lastScroll = (int)aniVerticalScroller.JumpToAppointedPosY(lastScroll);
        }
    }
}
