/*
 * Supplies movement and weapon-button input for an enemy-controlled player through IController.
 * When GlobalVars.aum is set, input comes from the ZP2_ axes and fire buttons. Otherwise an
 * EnemyPlayerAIManager drives it by calling back into the press, charge and direction methods.
 * Button states live in a four-slot array read by id 1 to 3. In AI mode, a press lasts until the
 * next update, and a charge lasts until its timer runs out; then UpdateController resets the
 * buttons.
 */
using UnityEngine;

namespace QuavaVan {
    public class EnemyPlayerController : IController {
        private bool isMoving;
        private bool buttonPressed;
        private int angle;
        private bool isCharging;
        private float chargeTimer;
        protected EnemyPlayerAIManager aiManager;
        protected BasicPlayer player;
        private float speedFactor = 1f;
        /// <summary>
        /// Slot 0 is never read or written; ids 1 to 3 map straight to indices. Init overwrites
        /// slots 1 to 3 with 1 before any read.
        /// </summary>
        private int[] buttonStates = new int[] { 10, 10, 10, 10 };

        public EnemyPlayerController(BasicPlayer playerObj) {
            this.player = playerObj;
            this.Init();
        }

        private void Init() {
            this.isMoving = false;
            this.angle = 0;
            this.buttonPressed = false;
            this.isCharging = false;
            this.chargeTimer = 0f;
            // The AI manager is only created when aum is false at construction. UpdateController
            // uses it under the same condition.
            if (!GlobalVars.aum) {
                this.aiManager = new EnemyPlayerAIManager(this);
            }

            this.ResetButtons();
        }

        public void UpdateController() {
            this.isMoving = false;
            if (GlobalVars.aum) {
                this.HandleKeyInput();
            }
            else {
                // Last update's press is cleared before the AI runs, so a new press from
                // aiManager.Update stays set until the next call. Example: ChargeButton(2, 0.5f)
                // keeps button 2 at state 2 until chargeTimer falls to 0 or below, about half a
                // second later.
                this.chargeTimer -= Time.deltaTime;
                if (this.buttonPressed || (this.isCharging && this.chargeTimer <= 0f)) {
                    this.ResetButtons();
                }

                this.aiManager.Update();
            }

            // With GlobalVars.aul set, two values read from the player's apnl() are shown as "Ammo
            // : a/b" in the gizmo manager's common text on each update.
            if (GlobalVars.aul) {
                string text = "Ammo : " + this.player.apnl().__ndce37f3512b6337d27290436()
                              + "/" + this.player.apnl().__n1347c120e654db31caff99d4();

                MonoGizmoManager.GetInstance().SetCommonText(text);
            }
        }

        public void ResetButtons() {
            // Sets every usable button back to 1 and ends any press or charge; slot 0 is left
            // alone.
            for (int i = 1; i <= 3; i++) {
                this.buttonStates[i] = 1;
            }

            this.buttonPressed = false;
            this.isCharging = false;
        }

        public int __nbd4fc42a21f1f860a1030e6e(int id) {
            if (id < 1 || id > 3) {
                throw new MoleExceptions.InvalidStateException();
            }

            return this.buttonStates[id];
        }

        public void ChargeButton(int id, float chargeTime) {
            // The buttons are cleared before the id is checked, so an out-of-range id still resets
            // all buttons before throwing.
            this.ResetButtons();
            if (id < 1 || id > 3) {
                throw new MoleExceptions.InvalidStateException();
            }

            this.SetButtonState(id, 2);
            this.isCharging = true;
            this.chargeTimer = chargeTime;
        }

        public void SetButtonState(int id, int newState) {
            if (id < 1 || id > 3) {
                throw new MoleExceptions.InvalidStateException();
            }

            this.buttonStates[id] = newState;
        }

        public void PressButton(int id) {
            if (id < 1 || id > 3) {
                throw new MoleExceptions.InvalidStateException();
            }

            this.SetButtonState(id, 2);
            this.buttonPressed = true;
        }

        public int __nca358758f6d27e6cf4527293() {
            return this.angle;
        }

        public bool __n452ba1ddef80246c48be7690() {
            return this.isMoving;
        }

        public void SetAngle(int newAngle) {
            this.angle = newAngle;
        }

        public void SetMoving(bool enable) {
            this.isMoving = enable;
        }

        public BasicPlayer getPlayerControlled() {
            return this.player;
        }

        /// <summary>
        /// A button goes to 2 on the frame its key is pressed and to 1 on the frame it is released;
        /// otherwise it keeps its last state.
        /// </summary>
        private void HandleKeyInput() {
            var horizontalRaw = Input.GetAxisRaw("ZP2_Horizontal");
            var verticalRaw = Input.GetAxisRaw("ZP2_Vertical");
            this.SetDirection(horizontalRaw, verticalRaw);
            for (int i = 1; i <= 3; i++) {
                string str = "ZP2_KeyFire" + i;
                if (!string.IsNullOrEmpty(str)) {
                    if (Input.GetButtonDown(str)) {
                        this.buttonStates[i] = 2;
                    }
                    else if (Input.GetButtonUp(str)) {
                        this.buttonStates[i] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Only the sign of each axis counts, giving eight directions. The angle is the case value
        /// plus 90: right 0, up 90, left -180, down -90, up-right 45, up-left 135, down-left -135,
        /// down-right -45. Leftward input sets speedFactor to 1.001, rightward input sets it to
        /// 0.999, and pure up or down leaves it as it was. With both axes at zero, isMoving goes
        /// false and the angle keeps its last value.
        /// </summary>
        public void SetDirection(float horizontal, float vertical) {
            float magnitude = 0f;
            if (horizontal == 0f) {
                if (vertical == 0f) {
                    this.isMoving = false;
                    return;
                }
            }

            if (horizontal > 0f && vertical > 0f) {
                magnitude = -45f;
                this.speedFactor = 0.999f;
            }
            else if (horizontal > 0f && vertical < 0f) {
                magnitude = -135f;
                this.speedFactor = 0.999f;
            }
            else if (horizontal > 0f && vertical == 0f) {
                magnitude = -90f;
                this.speedFactor = 0.999f;
            }
            else if (horizontal < 0f && vertical > 0f) {
                magnitude = 45f;
                this.speedFactor = 1.001f;
            }
            else if (horizontal < 0f && vertical < 0f) {
                magnitude = -225f;
                this.speedFactor = 1.001f;
            }
            else if (horizontal < 0f && vertical == 0f) {
                magnitude = -270f;
                this.speedFactor = 1.001f;
            }
            else if (horizontal == 0f && vertical > 0f) {
                magnitude = 0f;
            }
            else if (horizontal == 0f && vertical < 0f) {
                magnitude = -180f;
            }

            this.angle = (int) (magnitude + 90f);
            this.isMoving = true;
        }

        public float __ne77b9a9ae9e30b0dbdb6f510() {
            return this.speedFactor;
        }

        // The controller as the AI calls it: the player it drives, a weapon's button (the AI counts
        // its weapons 1 to 3, as the buttons are) and the start that readies its buttons.
        public BasicPlayer getCharacterState() { return this.player; }
        public void useWeapon(int button) { this.PressButton(button); }
        public void useWeapon(int button, float chargeTime) { this.ChargeButton(button, chargeTime); }
        /// <summary>Lets a charged shot go now: the buttons drop back to released.</summary>
        public void fireWeapon() { this.ResetButtons(); }
        public void agentMove(float horizontal, float vertical) { this.SetDirection(horizontal, vertical); }
        public int getPlayerPoseState(int button) { return this.__nbd4fc42a21f1f860a1030e6e(button); }
    }
}
