/*
 * Builds a touch-driven panel for one of four machine tiers around a given object, labels its OK
 * button with tier-specific text and decides what a confirmed tap opens. The owner calls
 * FixedUpdate each physics step. While any blocking dialog is present the panel does nothing;
 * otherwise it checks touches against a fixed rectangle around the window centre and updates the
 * button. A completed tap, found either by the rectangle test or by the button's callback, runs
 * just_create_fumen. That method opens a machine dialog for the tier if the equipment box has room
 * and none is open, or else an equipment-full dialog.
 */
using System;
using UnityEngine;
using QuavaVan;
using QuavaVan.MoleExceptions;

namespace QuavaVan
{
    public class MachineFrame
    {
        /// <summary>
        /// Text ids for the OK button label, one per tier; the constructor picks one by
        /// machineType.
        /// </summary>
        private const int LOW_MACHINE_TEXT_ID = 10029;
        private const int MID_MACHINE_TEXT_ID = 10349;
        private const int HIGH_MACHINE_TEXT_ID = 10030;
        private const int VIP_MACHINE_TEXT_ID = 10656;

        /// <summary>
        /// 低价机器
        /// </summary>
        public const int LOW_MACHINE = 1;

        /// <summary>
        /// 正常机器
        /// </summary>
        public const int MID_MACHINE = 2;

        /// <summary>
        /// 高价机器
        /// </summary>
        public const int HIGH_MACHINE = 3;

        /// <summary>
        /// 贵族机器
        /// </summary>
        public const int VIP_MACHINE = 4;

        private const float FRAME_WIDTH = 510f;
        private const float FRAME_HEIGHT = 300f;

        /// <summary>
        /// One of LOW_MACHINE to VIP_MACHINE; any other value makes the constructor and
        /// just_create_fumen throw InvalidStateException.
        /// </summary>
        private int machineType;
        private GameObject root;
        private GeneralLongFunctionButton okButton;

        /// <summary>
        /// Tap rectangle edges as fractions of the window size, so they can be compared with touch
        /// positions divided by the screen size.
        /// </summary>
        private float upBound;
        private float downBound;
        private float leftBound;
        private float rightBound;

        /// <summary>
        /// Set when a touch begins inside the rectangle and cleared when it ends there, when there
        /// are no touches, or when the touch is outside.
        /// </summary>
        private bool okButtonPressed;

        /// <summary>
        /// The given object becomes the root as is, and Destroy removes it.
        /// </summary>
        public MachineFrame(GameObject prefab, int type)
        {
            this.root = prefab;
            // The button's callback is the same just_create_fumen that a completed tap in the
            // rectangle triggers.
            this.okButton = new GeneralLongFunctionButton(this.root.transform.Find("OkButton"), just_create_fumen);

            // The rectangle runs from 200 units below to 100 above the window centre and 255 units
            // either side, 510 by 300 like FRAME_WIDTH and FRAME_HEIGHT. With a window height of
            // 1000, upBound is (500 + 100) / 1000 = 0.6 and downBound is 0.3.
            upBound = (GlobalVars.WINDOW_HEIGHT / 2f + 100f) / GlobalVars.WINDOW_HEIGHT;
            downBound = (GlobalVars.WINDOW_HEIGHT / 2f + -200f) / GlobalVars.WINDOW_HEIGHT;
            leftBound = (GlobalVars.WINDOW_WIDTH / 2f + -255f) / GlobalVars.WINDOW_WIDTH;
            rightBound = (GlobalVars.WINDOW_WIDTH / 2f + 255f) / GlobalVars.WINDOW_WIDTH;

            this.machineType = type;

            // Any value outside the four tiers throws here, after root, the button and the bounds
            // are already set.
            int button_text_id;
            switch (machineType)
            {
                case LOW_MACHINE:
                    button_text_id = LOW_MACHINE_TEXT_ID;
                    break;
                case MID_MACHINE:
                    button_text_id = MID_MACHINE_TEXT_ID;
                    break;
                case HIGH_MACHINE:
                    button_text_id = HIGH_MACHINE_TEXT_ID;
                    break;
                case VIP_MACHINE:
                    button_text_id = VIP_MACHINE_TEXT_ID;
                    break;
                default:
                    throw new InvalidStateException();
            }
            // Finds the label under the button and sets its stroked text from the chosen id.
            CommonMenuUIData.SetStrokeText(this.root.transform.Find("OkButton/ButtonText"), button_text_id, CommonMenuUIData.CHINESE_BUTTON_FONT_SIZE_META, true);
        }

        public virtual void FixedUpdate()
        {
            // While any of these tagged dialogs exists, the method returns before the button's
            // FixedUpdate, so the button is not updated either.
            if (GameObject.FindWithTag("ConnectionDialog") != null || 
                GameObject.FindWithTag("ErrorDialog") != null ||
                GameObject.FindWithTag("ExceptionAlertDialog") != null ||
                GameObject.FindWithTag("MachineDialog") != null ||
                GameObject.FindWithTag("GeneralDoubleButtonDialog") != null)
            {
                return;
            }
            else
            {
                // Touches are handled only when the root sits exactly at x = 0, an exact float
                // comparison.
                if (root.transform.position.x == 0)
                {
                    this.TouchHandler();
                }
            }
            this.okButton.FixedUpdate();
        }

        public void Destroy()
        {
            UnityEngine.Object.Destroy(root);
        }

        private void TouchHandler()
        {
            // With no touches, any press in progress is dropped.
            if (Input.touchCount == 0) { this.okButtonPressed = false; return; }
            
            // The phase comes from the most recent touch, while the position comes from
            // TutorialManager.
            Touch touch = Input.GetTouch(Input.touchCount - 1);

            Vector2 mouse = TutorialManager.GetValidTouchPosition();
            // Dividing by the screen size gives fractions that match the bounds; on a 1080-wide
            // screen a touch at x = 540 gives 0.5.
            float mouse_x = mouse.x / Screen.width;
            float mouse_y = mouse.y / Screen.height;

            if (mouse_x <= rightBound && mouse_x >= leftBound &&
                mouse_y <= upBound && mouse_y >= downBound)
            {
                if (touch.phase == TouchPhase.Ended ||
                    touch.phase == TouchPhase.Canceled)
                {
                    // A release counts only if the press began inside the rectangle, and a
                    // Canceled phase never triggers the action.
                    if (this.okButtonPressed)
                    {
                        if (touch.phase == TouchPhase.Ended)
                        {
                            just_create_fumen();
                            this.okButtonPressed = false;
                        }
                    }
                }
                else if (touch.phase == TouchPhase.Began)
                {
                    if (!this.okButtonPressed)
                    {
                        this.okButtonPressed = true;
                        // The click sound plays only when a main menu tab exists to supply the
                        // audio manager.
                        if(GameObject.FindWithTag("MainMenuTab")){
                            GameObject.FindWithTag("MainMenuTab").GetComponent<MonoMainMenuTab>().GetUIAudioManager().Play(AudioData.SOUND_UI__GENERAL_CLICK);
                        }
                    }
                }
            }
            else
            {
                // Sliding out of the rectangle clears the press, so a later release back inside
                // does nothing.
                this.okButtonPressed = false;
            }
        }

        public Transform GetTransform()
        {
            return root.transform;
        }

        public void DebugDraw()
        {
            // Maps the fractions back to window-centred coordinates: leftBound * WINDOW_WIDTH -
            // WINDOW_WIDTH / 2 gives -255, and the other edges give 255, 100 and -200.
            if (GlobalVars.SHOW_DEBUG_FRAME)
            {
                // DownUpBounds
                Gizmos.color = Color.red;
                Gizmos.DrawLine(new Vector3(leftBound * GlobalVars.WINDOW_WIDTH - GlobalVars.WINDOW_WIDTH / 2, upBound * GlobalVars.WINDOW_HEIGHT - GlobalVars.WINDOW_HEIGHT / 2, 0f), new Vector3(rightBound * GlobalVars.WINDOW_WIDTH - GlobalVars.WINDOW_WIDTH / 2, upBound * GlobalVars.WINDOW_HEIGHT - GlobalVars.WINDOW_HEIGHT / 2, 0f));
                Gizmos.DrawLine(new Vector3(leftBound * GlobalVars.WINDOW_WIDTH - GlobalVars.WINDOW_WIDTH / 2, downBound * GlobalVars.WINDOW_HEIGHT - GlobalVars.WINDOW_HEIGHT / 2, 0f), new Vector3(rightBound * GlobalVars.WINDOW_WIDTH - GlobalVars.WINDOW_WIDTH / 2, downBound * GlobalVars.WINDOW_HEIGHT - GlobalVars.WINDOW_HEIGHT / 2, 0f));
                Gizmos.DrawLine(new Vector3(leftBound * GlobalVars.WINDOW_WIDTH - GlobalVars.WINDOW_WIDTH / 2, upBound * GlobalVars.WINDOW_HEIGHT - GlobalVars.WINDOW_HEIGHT / 2, 0f), new Vector3(leftBound * GlobalVars.WINDOW_WIDTH - GlobalVars.WINDOW_WIDTH / 2, downBound * GlobalVars.WINDOW_HEIGHT - GlobalVars.WINDOW_HEIGHT / 2, 0f));
                Gizmos.DrawLine(new Vector3(rightBound * GlobalVars.WINDOW_WIDTH - GlobalVars.WINDOW_WIDTH / 2, upBound * GlobalVars.WINDOW_HEIGHT - GlobalVars.WINDOW_HEIGHT / 2, 0f), new Vector3(rightBound * GlobalVars.WINDOW_WIDTH - GlobalVars.WINDOW_WIDTH / 2, downBound * GlobalVars.WINDOW_HEIGHT - GlobalVars.WINDOW_HEIGHT / 2, 0f));
            }

        }

        public void just_create_fumen()
        {
            // type_index equals the tier constant, and newName becomes the name of the created
            // dialog object.
            int type_index = 0;
            string newName = string.Empty;
            switch (machineType)
            {
                case LOW_MACHINE:
                    type_index = 1;
                    newName = "LowMachineDialog";
                    break;
                case MID_MACHINE:
                    type_index = 2;
                    newName = "MidMachineDialog";
                    break;
                case HIGH_MACHINE:
                    type_index = 3;
                    newName = "HighMachineDialog";
                    break;
                case VIP_MACHINE:
                    type_index = 4;
                    newName = "VipMachineDialog";
                    break;
                default:
                    throw new InvalidStateException();
            }

            // With room left in the equipment box, a machine dialog for this tier is opened unless
            // one already exists.
            if (EquipmentGeneralLogic.GetEquipmentCount(EquipmentGeneralLogic.EquipmentList) < EquipmentGeneralLogic.GetEquipmentCap())
            {
                if (GameObject.FindWithTag("MachineDialog") == null)
                {
                    GameObject go = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadMenuAsset("MenusV2/Machine/MachineDialog"));
                    go.name = newName;
                    // The new dialog is looked up by tag, so this depends on the loaded asset
                    // carrying the MachineDialog tag; Init receives the tier index.
                    GameObject.FindWithTag("MachineDialog").GetComponent<MonoMachineDialog>().Init(type_index);
                }
            }
            else
            {
                // When the box is full, a full-box dialog is created unless one exists and reports
                // itself active.
                if (GameObject.FindWithTag("EquipmentBoxFullDialog") == null || (GameObject.FindWithTag("EquipmentBoxFullDialog") != null && !GameObject.FindWithTag("EquipmentBoxFullDialog").GetComponent<MonoEquipmentBoxFullDialog>().IsActive()))
                {
                    GameObject go = (GameObject)UnityEngine.Object.Instantiate(AssetBundleManager.GetInstance().LoadMenuAsset("MenusV2/General/EquipmentBoxFullDialog"));
                    go.name = "EquipmentBoxFullDialog";
                }
            }
        }
    }
}
