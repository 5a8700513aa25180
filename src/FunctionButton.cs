/*
 * Represents one on-screen weapon button. Touch begin, end and cancel become press, release and
 * hold calls on the owning SimpleController, which stores them as button states. The constructor
 * builds a textured quad showing the weapon icon from the controller's packed atlas, adds a
 * cool-down sprite under it and prepares a looping warning sound. During play, particle hints
 * (danger, attack) and a notify effect are parented to the icon, and the attack hint removes
 * itself when its timer runs out. ChangeWeapon rebuilds the icon and cool-down sprite for a new
 * weapon.
 */
using System;
using UnityEngine;

namespace QuavaVan {
    public class FunctionButton : SimpleCircleButtonBase {
        private const float WEAPON_ICON_SCALE = 1.5f;
        private int buttonId;
        private int weaponResId;
        private float weaponImgScale;
        private SimpleController controller;
        private GameObject weaponObject;
        private MonoFilledSprite coolDownSprite;
        /// <summary>
        /// Each effect field holds at most one live effect, because the show methods remove the old
        /// one before creating a new one.
        /// </summary>
        private GameObject notifyEffect;
        private GameObject dangerEffect;
        private float attackHintTimer;
        private GameObject attackEffect;
        private AudioSource warnSound;

        public FunctionButton(
            Transform mirrorNormalButton,
            Transform mirrorClickButton,
            int buttonDiameter,
            int id,
            SimpleController simpleController,
            Transform parentForDrawing,
            int weaponResId,
            float weaponImgScale)
            : base(mirrorNormalButton, mirrorClickButton, buttonDiameter) {
            this.buttonId = id;
            this.weaponResId = weaponResId;
            this.weaponImgScale = weaponImgScale;
            this.controller = simpleController;
            this.CreateWeaponObject(parentForDrawing);
            this.CreateCoolDown(this.weaponImgScale);
            // The sound loops, so after StartNotify it keeps playing until StopNotify stops it.
            this.warnSound = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/UI/WarnSound")) as GameObject)
                .GetComponent<AudioSource>();
            this.warnSound.loop = true;
        }

        public override void OnTouchBegan() {
            this.controller.PressButton(this.buttonId);
        }

        public override void OnTouchEnded() {
            this.controller.ReleaseButton(this.buttonId);
        }

        public override void OnTouchCancelled() {
            // A cancelled touch is reported as a hold (state 3 in the controller), not as a
            // release.
            this.controller.HoldButton(this.buttonId);
        }

        private void CreateWeaponObject(Transform parentTransform) {
            this.weaponObject = new GameObject("ButtonWeapon" + this.buttonId);
            // The icon sits 2 units left of and below the button border, and 0.01 lower on z.
            this.weaponObject.transform.position = new Vector3(
                this._buttonBorder.position.x - 2f,
                this._buttonBorder.position.y - 2f,
                this._buttonBorder.position.z - 0.01f
            );

            this.weaponObject.transform.parent = parentTransform;
            // A slot with no weapon (id 0 or less) keeps an empty object scaled to zero with its
            // inner circle hidden, and no mesh is built. CreateCoolDown still parents its sprite
            // to this object.
            if (this.weaponResId <= 0) {
                this.weaponObject.transform.localScale = Vector3.zero;
                this.UnshowInnerCircle();
                return;
            }

            this.weaponObject.transform.localScale = Vector3.one;
            this.weaponObject.AddComponent("MeshFilter");
            this.weaponObject.AddComponent("MeshRenderer");
            this.weaponObject.layer = LayerMask.NameToLayer("HUDLayer");
            var material = new Material(Shader.Find("lanraRa/Both Side UI Vertex Lit"));
            material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
            material.SetColor("_Emission", new Color(0.39215687f, 0.39215687f, 0.39215687f, 1f));
            this.weaponObject.transform.GetComponent<MeshRenderer>().material = material;
            Texture2D texture2D = this.controller.getWeaponAtlas();
            this.weaponObject.transform.GetComponent<MeshRenderer>().material.mainTexture = texture2D;
            this.weaponObject.transform.GetComponent<MeshRenderer>().material.SetTexture("_AlphaTex", null);
            Vector3[] array = new Vector3[4];
            Vector3[] array2 = new Vector3[4];
            Vector2[] array3 = new Vector2[4];
            int[] array4 = new int[6];
            // The quad is the icon's pixel size from the controller times 1.5. Example: a 64 by 48
            // icon gives a 96 by 72 quad, with corners at ±48 and ±36 around the object's origin.
            // getWeaponSize throws if the controller does not hold this id.
            Vector2 vector = this.controller.getWeaponSize(this.weaponResId) * 1.5f;
            // Vertex order is 0 bottom-left, 1 top-right, 2 bottom-right, 3 top-left. The
            // controller fills its UV arrays by these same indices.
            array[0] = new Vector3(-vector.x / 2f, -vector.y / 2f, 0f);
            array[1] = new Vector3(vector.x / 2f, vector.y / 2f, 0f);
            array[2] = new Vector3(vector.x / 2f, -vector.y / 2f, 0f);
            array[3] = new Vector3(-vector.x / 2f, vector.y / 2f, 0f);
            for (int i = 0; i < array2.Length; i++) {
                array2[i] = Vector3.forward;
            }

            Vector2[] array5 = this.controller.getWeaponUVs(this.weaponResId);
            for (int j = 0; j < array3.Length; j++) {
                array3[j] = array5[j];
            }

            // The two triangles, 0-3-1 and 0-1-2, share the diagonal from bottom-left to top-right
            // and together cover the quad.
            array4[0] = 0;
            array4[1] = 3;
            array4[2] = 1;
            array4[3] = 0;
            array4[4] = 1;
            array4[5] = 2;
            var mesh = new Mesh();
            mesh.vertices = array;
            mesh.triangles = array4;
            mesh.uv = array3;
            mesh.normals = array2;
            this.weaponObject.transform.GetComponent<MeshFilter>().mesh = mesh;
        }

        /// <summary>The controller's per-frame call.</summary>
        public void __ne77b9a9ae9e30b0dbdb6f510() { Update(); }

        public override void Update() {
            base.Update();
            // The button id is passed to apon as buttonId - 1, so ids 1 to 3 become 0 to 2. While
            // apon returns false, the inner circle is hidden every frame.
            if (!MonoBasicLevel.levelManager.arnk().apon(this.buttonId - 1)) {
                this.UnshowInnerCircle();
            }

            string attackButtonName = "";
            string skillButtonName = "";
            string ultimateButtonName = "";
            var pressKey = false;
            var releaseKey = false;
            // Named keys stand in for touches: a key-down sets pressKey and a key-up sets
            // releaseKey. The ultimate key is only checked when both skill and ultimate names are
            // set and apon is true for this button. On that path, releasing either key counts as a
            // release.
            if (!string.IsNullOrEmpty(attackButtonName)) {
                if (Input.GetButtonDown(attackButtonName)) {
                    pressKey = true;
                }
                else {
                    if (Input.GetButtonUp(attackButtonName)) {
                        releaseKey = true;
                    }
                }
            }

            if (!string.IsNullOrEmpty(skillButtonName)) {
                if (!string.IsNullOrEmpty(ultimateButtonName)) {
                    if (Input.GetButtonDown(skillButtonName)) {
                        pressKey = true;
                    }
                    else {
                        if (Input.GetButtonUp(skillButtonName)) {
                            releaseKey = true;
                        }
                    }

                    if (MonoBasicLevel.levelManager.arnk().apon(this.buttonId - 1)) {
                        if (Input.GetButtonDown(ultimateButtonName)) {
                            pressKey = true;
                        }
                        else {
                            if (Input.GetButtonUp(ultimateButtonName) || Input.GetButtonUp(skillButtonName)) {
                                releaseKey = true;
                            }
                        }
                    }
                }
            }

            // A press wins over a release in the same frame. _hasTouch makes a press call
            // OnTouchBegan only once until a release ends it. A release with no press before it
            // only hides the inner circle.
            if (pressKey) {
                if (!this._hasTouch) {
                    this.ShowInnerCircle();
                    this._hasTouch = true;
                    this.OnTouchBegan();
                }
            }
            else {
                if (releaseKey) {
                    this.UnshowInnerCircle();
                    if (this._hasTouch) {
                        this.OnTouchEnded();
                        this._hasTouch = false;
                    }
                }
            }

            this.UpdateHint();
        }

        public void ChangeWeapon(int newResId) {
            this.weaponResId = newResId;
            GameObject gameObject = this.weaponObject;
            // The new object is built under the old one's parent before the old one is destroyed.
            // Destroying a GameObject also destroys its children, so the old cool-down sprite and
            // any effects parented to it go with it.
            this.CreateWeaponObject(gameObject.transform.parent);
            this.CreateCoolDown(this.weaponImgScale);
            UnityEngine.Object.Destroy(gameObject);
        }

        public void CreateCoolDown(float weaponImgScale) {
            var monoFilledSprite =
                UnityEngine.Object.Instantiate((AssetBundleManager.abl().apbh("InLevelUI_V3/CoolDown")
                    as GameObject)) as GameObject;
            monoFilledSprite.name = "WeakenCoolDown";
            monoFilledSprite.transform.parent = this.weaponObject.transform;
            // The cool-down sprite uses the same scale factor as the button and is placed 0.01
            // further along z than the icon.
            monoFilledSprite.transform.localScale = Vector3.one * weaponImgScale;
            monoFilledSprite.transform.localPosition = new Vector3(0f, 0f, 0.01f);
            this.coolDownSprite = monoFilledSprite.GetComponent<MonoFilledSprite>();
        }

        public void StartCoolDown(int spriteIndex, float coolDown) {
            // spriteIndex is one-based, so 1 picks sprites[0]. Starting a cool-down also shows the
            // attack hint for the same number of seconds.
            Sprite sprite = this.coolDownSprite.GetComponent<MonoSpriteContainer>().sprites[spriteIndex - 1];
            this.coolDownSprite.StartCoolDown(sprite, coolDown);
            this.ShowHint(WeaponHint.Attack, coolDown);
        }

        public void StopCoolDown() {
            if (this.coolDownSprite.gameObject != null) {
                this.coolDownSprite.StopCoolDown();
            }

            this.HideHint(WeaponHint.Attack);
        }

        public Transform getWeaponTransform() {
            return this.weaponObject.transform;
        }

        public void ShowHint(WeaponHint weaponHint, float coolDown) {
            // Removing any effect of the same kind first keeps at most one of each. Values other
            // than Danger and Attack create nothing.
            this.HideHint(weaponHint);
            GameObject gameObject = null;
            if (weaponHint == WeaponHint.Danger) {
                gameObject = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/Danger")) as
                    GameObject);
                this.dangerEffect = gameObject;
            }
            else {
                if (weaponHint == WeaponHint.Attack) {
                    gameObject = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/ATK")) as
                        GameObject);
                    this.attackEffect = gameObject;
                    this.attackHintTimer = coolDown;
                }
            }

            if (gameObject != null) {
                ShurikenParticleManager.zk(gameObject.transform, 3100);
                gameObject.transform.parent = this.weaponObject.transform;
                gameObject.transform.localScale = Vector3.one * this.weaponImgScale;
                gameObject.transform.localPosition = Vector3.zero;
                ShurikenParticleManager.zl(gameObject.transform);
            }
        }

        public void UpdateHint() {
            // Counts the attack hint down each frame, so with a 2-second cool-down it is removed
            // about 2 seconds after StartCoolDown. HideHint also zeroes the timer, so the
            // countdown stops however the hint is removed.
            if (this.attackHintTimer > 0f) {
                this.attackHintTimer -= Time.deltaTime;
                if (this.attackHintTimer <= 0f) {
                    this.HideHint(WeaponHint.Attack);
                }
            }

            if (this.attackEffect != null) {
                // While a danger effect exists, -10000 is passed for the attack effect; otherwise
                // the icon's own z is passed.
                TransformExtension.aops(this.attackEffect.transform, (!(this.dangerEffect != null)) ? this.weaponObject.transform.position.z : -10000f);
            }
        }

        public void HideHint(WeaponHint weaponHint) {
            if (weaponHint == WeaponHint.Danger) {
                if (this.dangerEffect) {
                    UnityEngine.Object.Destroy(this.dangerEffect);
                    this.dangerEffect = null;
                }
            }
            else {
                if (weaponHint == WeaponHint.Attack) {
                    if (this.attackEffect != null) {
                        UnityEngine.Object.Destroy(this.attackEffect);
                        this.attackEffect = null;
                    }

                    this.attackHintTimer = 0f;
                }
            }
        }

        public void StartNotify() {
            // Stopping first halts any sound already playing and destroys the previous effect, so
            // each call starts one fresh notify effect. The sound stays silent while sound is
            // muted.
            this.StopNotify();
            if (!AudioGeneralLogicV2.IsSoundMute()) {
                this.warnSound.Play();
            }

            if (this.notifyEffect == null) {
                this.notifyEffect = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/Notify")) as
                    GameObject);
            }

            ShurikenParticleManager.zk(this.notifyEffect.transform, 3100);
            this.notifyEffect.transform.parent = this.weaponObject.transform;
            this.notifyEffect.transform.localScale = Vector3.one * this.weaponImgScale;
            this.notifyEffect.transform.localPosition = Vector3.zero;
            ShurikenParticleManager.zl(this.notifyEffect.transform);
        }

        public void StopNotify() {
            this.warnSound.Stop();
            if (this.notifyEffect != null) {
                UnityEngine.Object.Destroy(this.notifyEffect);
                this.notifyEffect = null;
            }
        }
    }
}
