/*
 * Shows a "go" arrow for a set time and flashes it before hiding it. Show scales the arrow up and
 * starts a 2.5-second timer. UpdateArrow, called each frame, counts the timer down, starts the
 * flasher once 0.72 seconds or less remain, and scales the arrow to zero when the timer ends. The
 * flasher is also advanced on every frame where its aozx() returns true.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace QuavaVan {
    public class GoArrow {
        private const string servBossPrefabPath = "InLevelUI_V3/GoArrow";
        private const float servScale = 2.5f;
        public const float enterDuraiton = 0.04f;
        public const float stayDuration = 0.04f;
        public const float exitDuration = 0.04f;
        public const int loopCount = 6;
        /// <summary>
        /// Equals loopCount times the enter, stay and exit durations: 6 × (0.04 + 0.04 + 0.04) =
        /// 0.72 seconds, the tail of the show time in which the arrow flashes.
        /// </summary>
        public const float lingerTime = 0.71999997f;
        public static readonly Color flashColor = new Color(1f, 1f, 1f, 0.1f);
        private readonly GameObject arrowObject;
        private readonly Transform arrowTransform;
        private float showTimer;
        protected Flasher flasher;

        public GoArrow() {
            this.arrowObject = Object.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/GoArrow")) as GameObject;
            this.arrowTransform = this.arrowObject.transform;
            // Starts hidden at zero scale until Show is called.
            this.arrowTransform.localScale = Vector3.zero;
            // Horizontally the arrow sits 200 units left of the screen centre that
            // GlobalVars.GetScreenWidth() gives, and 40 units up.
            this.arrowTransform.position = new Vector3(GlobalVars.GetScreenWidth() / 2 - 200, 40, 0);
            this.showTimer = 0.0f;
            this.arrowObject.GetComponent<MeshRenderer>().material.shader = Shader.Find(
                "lanraRa/Both Side Vertex Lit UI With Color Effect");
            this.flasher = new Flasher(this.arrowObject.GetComponent<Renderer>(),
                GoArrow.flashColor, 0.04f, 0.04f, 0.04f, 2, null, 0f, true);
        }

        public void UpdateArrow() {
            if (this.showTimer > 0f) {
                this.showTimer -= Time.deltaTime;
                if (this.showTimer <= 0f) {
                    this.arrowTransform.localScale = Vector3.zero;
                    this.flasher.mp();
                }

                if (this.showTimer <= 0.71999997f) {
                    if (!this.flasher.aozx()) {
                        this.flasher.aozw(6);
                    }
                }
            }

            if (this.flasher.aozx()) {
                this.flasher.mo();
            }
        }

        public void Show() {
            // A second Show before the timer ends restarts the full 2.5 seconds.
            this.showTimer = 2.5f;
            this.arrowTransform.localScale = Vector3.one;
        }
    }
}
