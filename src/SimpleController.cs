/*
 * Touch controller for the local player, built from the in-level UI: three weapon buttons, a pet
 * button and a movement stick, plus a texture atlas of the equipped weapon icons that the buttons
 * draw from. UpdateController runs each frame: it clears movement and button states, then lets
 * each widget update, and their touch callbacks write fresh states and the stick angle back here.
 * So a button state or the moving flag read after UpdateController reflects only that frame's
 * input. ChangeWeapons rebuilds the atlas and then every button's icon.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan {
    public class SimpleController : IController {
        private const int BUTTONTEXTURESIZE = 512;
        /// <summary>
        /// Padding in pixels left between icons when they are packed into the atlas.
        /// </summary>
        private const int ALPHABLEEDING = 2;
        private FunctionButton button1;
        private FunctionButton button2;
        private FunctionButton button3;
        private InLevelPetButton petButton;
        private MoveStick moveStick;
        private bool isMoving;
        private int angle;
        private int[] weaponIds;
        private Texture2D weaponAtlas;

        private List<Vector2[]> weaponUVs;

        private List<Vector2> weaponSizes;
        /// <summary>
        /// Slot 0 is never used; ids 1 to 3 index the array directly. Each update sets every used
        /// slot to 10, and touches then set 2 on press, 1 on release and 3 on a cancelled touch.
        /// </summary>
        private int[] buttonStates = new int[] {10, 10, 10, 10};
        // Read by the friend button: whether input is taken, whether it is held back, and the
        // team slot the friend button asks the switch to go to.
        public bool executable = true;
        public bool blockInput;
        public float switchToTeamAppointByFriendButton;

        public SimpleController(GameObject inLevelUIObject, Transform parentTransformForDrawing, int[] weaponIDs) {
            this.weaponIds = weaponIDs;
            this.BuildWeaponAtlas();
            // When aut() returns 2, every control shrinks to 0.8: the buttons go from 75 to 60
            // across and the stick panel from 320 to 256. Other values keep full size.
            float num = (GlobalVars.aut() != 2) ? 1f : 0.8f;
            this.button1 = new FunctionButton(
                inLevelUIObject.transform.Find("Controller/Button1Up"),
                inLevelUIObject.transform.Find("Controller/Button1Down"),
                (int) (75f * num), 1, this, parentTransformForDrawing, weaponIDs[0], num);

            this.button2 = new FunctionButton(
                inLevelUIObject.transform.Find("Controller/Button2Up"),
                inLevelUIObject.transform.Find("Controller/Button2Down"),
                (int) (75f * num), 2, this, parentTransformForDrawing, weaponIDs[1], num);

            this.button3 = new FunctionButton(
                inLevelUIObject.transform.Find("Controller/Button3Up"),
                inLevelUIObject.transform.Find("Controller/Button3Down"),
                (int) (75f * num), 3, this, parentTransformForDrawing, weaponIDs[2], num);

            this.petButton = new InLevelPetButton(parentTransformForDrawing, num);
            this.moveStick = new MoveStick(inLevelUIObject.transform.Find("Controller/StickUp"),
                inLevelUIObject.transform.Find("Controller/StickDown"), (int) (320f * num),
                (int) (InLevelUIData.TARGET_INSCENE_POS_OFFSETY * num), this);
            this.Init();
        }

        private void Init() {
            this.isMoving = false;
            this.angle = 0;
        }

        public void UpdateController() {
            this.isMoving = false;
            this.ResetButtons();
            // Buttons with no weapon (id 0 or less) are not updated, so they report no touches.
            if (this.weaponIds[0] > 0) {
                this.button1.__ne77b9a9ae9e30b0dbdb6f510();
            }

            if (this.weaponIds[1] > 0) {
                this.button2.__ne77b9a9ae9e30b0dbdb6f510();
            }

            if (this.weaponIds[2] > 0) {
                this.button3.__ne77b9a9ae9e30b0dbdb6f510();
            }

            if (this.petButton != null) {
                this.petButton.__n452ba1ddef80246c48be7690();
            }

            this.moveStick.__ne77b9a9ae9e30b0dbdb6f510();
        }

        private void ResetButtons() {
            int num = 1;
            while (num <= 3) {
                this.buttonStates[num] = 10;
                num++;
            }
        }

        public void PressButton(int id) {
            this.buttonStates[id] = 2;
        }

        public void ReleaseButton(int id) {
            this.buttonStates[id] = 1;
        }

        public void HoldButton(int id) {
            this.buttonStates[id] = 3;
        }

        public void SetAngle(int angle) {
            this.isMoving = true;
            this.angle = angle;
        }

        public int __nbd4fc42a21f1f860a1030e6e(int id) {
            if (id < 1 || id > 3) {
                throw new MoleExceptions.InvalidStateException();
            }

            return this.buttonStates[id];
        }

        public bool IsButtonActive(int id) {
            return this.getButton((WeaponButtonID) id).GetHasTouch();
        }

        public int __nca358758f6d27e6cf4527293() {
            // When apph() is true, 180 is added to the reported angle with no wrapping: 45 becomes
            // 225, and 270 becomes 450.
            if (MonoBasicLevel.levelManager.arnk().apph()) {
                return this.angle + 180;
            }

            return this.angle;
        }

        public bool __n452ba1ddef80246c48be7690() {
            return this.isMoving;
        }

        private void BuildWeaponAtlas() {
            if (this.weaponAtlas) {
                UnityEngine.Object.Destroy(this.weaponAtlas);
            }

            // Any earlier atlas is destroyed first, since ChangeWeapons rebuilds it. The atlas is
            // 512 pixels square, and packing is capped at that size.
            this.weaponAtlas = new Texture2D(512, 512, TextureFormat.ARGB4444, false);
            this.weaponUVs = new List<Vector2[]>();
            this.weaponSizes = new List<Vector2>();
            List<Texture2D> list = new List<Texture2D>();
            for (int i = 0; i < this.weaponIds.Length; i++) {
                if (this.weaponIds[i] > 0) {
                    // The icon name is the value from WeaponGeneralLogicV2.aaqv for the weapon id,
                    // written with at least three digits, so 7 gives "007".
                    string text = WeaponGeneralLogicV2.aaqv[this.weaponIds[i]].ToString("000");
                    list.Add(AssetBundleManager.abl().apbh("InLevelUI_V3/InLevelWeaponIcon/" + text) as Texture2D);
                    this.weaponUVs.Add(new Vector2[4]
                    {
                        Vector2.zero, Vector2.zero, Vector2.zero, Vector2.zero
                    });

                    this.weaponSizes.Add(new Vector2(list[list.Count - 1].width, list[list.Count - 1].height));
                }
                else {
                    // Empty slots get a 0 by 0 texture, zero UVs and zero size, so list positions,
                    // packed rects and weapon slots all keep the same index.
                    list.Add(new Texture2D(0, 0));
                    this.weaponUVs.Add(new Vector2[4]
                    {
                        Vector2.zero, Vector2.zero, Vector2.zero, Vector2.zero
                    });

                    this.weaponSizes.Add(Vector2.zero);
                }
            }

            Rect[] array = this.weaponAtlas.PackTextures(list.ToArray(), ALPHABLEEDING, 512, false);
            // Apply with makeNoLongerReadable set drops the CPU copy, so the atlas pixels cannot
            // be read back afterwards.
            this.weaponAtlas.Compress(true);
            this.weaponAtlas.Apply(false, true);
            for (int j = 0; j < this.weaponIds.Length; j++) {
                if (this.weaponIds[j] > 0) {
                    // The two branches assign the packed rect's corners to the UV slots in
                    // different orders, chosen by GlobalVars.auq. With auq 2 and the quad order in
                    // FunctionButton (0 bottom-left, 1 top-right, 2 bottom-right, 3 top-left), the
                    // icon is upright. Any other value than 1 or 2 throws.
                    if (GlobalVars.auq == 1) {
                        this.weaponUVs[j][0].x = array[j].xMin;
                        this.weaponUVs[j][0].y = array[j].yMin;
                        this.weaponUVs[j][1].x = array[j].xMax;
                        this.weaponUVs[j][1].y = array[j].yMin;
                        this.weaponUVs[j][3].x = array[j].xMax;
                        this.weaponUVs[j][3].y = array[j].yMax;
                        this.weaponUVs[j][2].x = array[j].xMin;
                        this.weaponUVs[j][2].y = array[j].yMax;
                    }
                    else {
                        if (GlobalVars.auq == 2) {
                            this.weaponUVs[j][0].x = array[j].xMin;
                            this.weaponUVs[j][0].y = array[j].yMin;
                            this.weaponUVs[j][2].x = array[j].xMax;
                            this.weaponUVs[j][2].y = array[j].yMin;
                            this.weaponUVs[j][1].x = array[j].xMax;
                            this.weaponUVs[j][1].y = array[j].yMax;
                            this.weaponUVs[j][3].x = array[j].xMin;
                            this.weaponUVs[j][3].y = array[j].yMax;
                        }
                        else {
                            throw new MoleExceptions.InvalidStateException();
                        }
                    }
                }
            }

            list.Clear();
        }

        /// <summary>
        /// Returns the first slot whose id matches, so duplicate ids share the first slot's UVs,
        /// and an id that is not equipped throws. The stored array itself is returned, so writing
        /// to it changes the data kept here.
        /// </summary>
        public Vector2[] getWeaponUVs(int weaponID) {
            for (int i = 0; i < this.weaponIds.Length; i++) {
                if (this.weaponIds[i] == weaponID) {
                    return this.weaponUVs[i];
                }
            }

            throw new MoleExceptions.InvalidStateException();
        }

        public Vector2 getWeaponSize(int weaponID) {
            for (int i = 0; i < this.weaponIds.Length; i++) {
                if (this.weaponIds[i] == weaponID) {
                    return this.weaponSizes[i];
                }
            }

            throw new MoleExceptions.InvalidStateException();
        }

        public Texture2D getWeaponAtlas() {
            return this.weaponAtlas;
        }

        /// <summary>
        /// The atlas is rebuilt before the buttons change weapon, because ChangeWeapon builds a new
        /// icon that reads UVs and size from this controller.
        /// </summary>
        public void ChangeWeapons(int[] weaponIDs) {
            this.weaponIds = weaponIDs;
            this.BuildWeaponAtlas();
            this.button1.ChangeWeapon(weaponIDs[0]);
            this.button2.ChangeWeapon(weaponIDs[1]);
            this.button3.ChangeWeapon(weaponIDs[2]);
        }

        public float __ne77b9a9ae9e30b0dbdb6f510() {
            return 1f;
        }

        /// <summary>
        /// Maps the enum to buttons 1 to 3; any other value throws. IsButtonActive relies on this
        /// by casting its int id to the enum.
        /// </summary>
        public FunctionButton getButton(WeaponButtonID weaponButtonID) {
            WeaponButtonID weaponButtonID2 = weaponButtonID;
            switch (weaponButtonID2) {
                case WeaponButtonID.LEFT_BOTTOM:
                    return this.button1;
                case WeaponButtonID.RIGHT_BOTTOM:
                    return this.button2;
                case WeaponButtonID.RIGHT_TOP:
                    return this.button3;
                default:
                    throw new MoleExceptions.InvalidStateException("incorrect id");
            }
        }

        public InLevelPetButton getPetButton() {
            return this.petButton;
        }

        public void Release() {
        }
    }
}
