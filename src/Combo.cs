/*
 * Tracks kill combos during a level and shows the running count on a kill UI object. The
 * constructor finds or creates that object, picks its position from the value GlobalVars.aut()
 * returns and zeroes the counters. UpdateCombo is then called each frame: it compares the level's
 * defeated-enemy count with the last count it saw, then starts, grows or ends a combo, and calls
 * Draw while a combo is running and drawing is enabled. A combo ends once three seconds pass with
 * no new kill. When a running combo grows past the stored best, the best is raised and fed to
 * achievement progress.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace QuavaVan {
    public class Combo {
        private const int DEFAULT_POS_X = 340;
        private const int DEFAULT_POS_Y = 200;
        private const int LAYOUT2_POS_X = 380;
        private const int LAYOUT2_POS_Y = 264;
        private const int LAYOUT3_POS_X = 428;
        private const int LAYOUT3_POS_Y = 200;
        private const float COMBO_DURATION = 3f;
        /// <summary>
        /// Static, so every Combo shares the position chosen by the most recent constructor.
        /// UpdateCombo moves the object back here when a combo ends.
        /// </summary>
        private static int posX;
        private static int posY;
        private Transform comboTransform;
        private TextMesh killText;
        private float comboTimer;
        private SafeInt lastKillNum;
        private SafeInt comboKills;
        private SafeInt maxCombo;
        /// <summary>
        /// The count last written to killText, so Draw only rebuilds the string when the count
        /// changes. It starts at 0, so the first non-zero combo is always written.
        /// </summary>
        private int displayedCombo;
        private bool drawEnabled = true;

        public Combo(GameObject comboObj) {
            if (comboObj == null) {
                comboObj = Object.Instantiate(AssetBundleManager.abl().apbh("InLevelUI_V3/KillUI")) as GameObject;
            }

            this.comboTransform = comboObj.transform;
            this.killText = (this.comboTransform
                .Find("KillText")
                .GetComponent("TextMesh") as TextMesh);

            // An aut() value of 2 uses the LAYOUT2 position (380, 264), 3 uses LAYOUT3 (428, 200),
            // and any other value uses the default (340, 200).
            if (GlobalVars.aut() == 2) {
                posX = 380;
                posY = 264;
            }
            else {
                if (GlobalVars.aut() == 3) {
                    posX = 428;
                    posY = 200;
                }
                else {
                    posX = 340;
                    posY = 200;
                }
            }

            this.comboTransform.position = new Vector3(
                Combo.posX,
                Combo.posY,
                -10000.0f
            );

            this.lastKillNum = new SafeInt(0, 0.0f);
            this.comboKills = new SafeInt(0, 0.0f);
            this.maxCombo = new SafeInt(0, 0.0f);
        }

        public void UpdateCombo() {
            // With no combo running, any kills since lastKillNum start one. Example: lastKillNum 5
            // and a defeated count of 7 give a combo of 2, with the timer at 3 seconds. maxCombo
            // is not touched here; it only changes when a running combo grows.
            if (this.comboKills.valueWithoutCheck == 0) {
                if (this.lastKillNum.valueWithoutCheck != MonoBasicLevel.levelManager.arne().GetNumEnemiesDefeat()) {
                    int num = this.lastKillNum.value;
                    int num2 = this.comboKills.value;
                    num2 = MonoBasicLevel.levelManager.arne().GetNumEnemiesDefeat() - num;
                    num = MonoBasicLevel.levelManager.arne().GetNumEnemiesDefeat();
                    this.lastKillNum.value = num;
                    this.comboKills.value = num2;
                    this.comboTimer = 3f;
                }
            }
            else if (this.comboTimer <= 0f) {
                // The timer ran out, so the combo drops to 0. lastKillNum catches up with the
                // current count so those kills cannot start a new combo, and the object returns to
                // its resting position.
                int num = this.lastKillNum.value;
                int num2 = this.comboKills.value;
                num = MonoBasicLevel.levelManager.arne().GetNumEnemiesDefeat();
                num2 = 0;
                this.lastKillNum.value = num;
                this.comboKills.value = num2;
                this.comboTransform.position = new Vector3(
                    Combo.posX,
                    Combo.posY,
                    -10000.0f
                );
            }
            else if (this.lastKillNum.valueWithoutCheck != MonoBasicLevel.levelManager.arne().GetNumEnemiesDefeat()) {
                // A combo is running and new kills arrived, so they are added and the 3-second
                // window restarts. Example: combo 2, lastKillNum 7 and a count now of 9 give combo
                // 4. If maxCombo was 3, it becomes 4 and the five achievement missions get
                // progress 4.
                int num = this.lastKillNum.value;
                int num2 = this.comboKills.value;
                int num3 = this.maxCombo.value;
                num2 += MonoBasicLevel.levelManager.arne().GetNumEnemiesDefeat() - num;
                num = MonoBasicLevel.levelManager.arne().GetNumEnemiesDefeat();
                if (num3 < num2) {
                    num3 = num2;
                    AchievementGeneralLogic.SetMissionProgress(num3, 103);
                    AchievementGeneralLogic.SetMissionProgress(num3, 104);
                    AchievementGeneralLogic.SetMissionProgress(num3, 105);
                    AchievementGeneralLogic.SetMissionProgress(num3, 145);
                    AchievementGeneralLogic.SetMissionProgress(num3, 146);
                }

                this.lastKillNum.value = num;
                this.comboKills.value = num2;
                this.maxCombo.value = num3;
                MonoBasicLevel.levelManager.arnk().apny().ugj(this.comboKills.valueWithoutCheck);
                this.comboTimer = 3f;
            }
            else {
                this.comboTimer -= Time.deltaTime;
            }

            if (this.comboKills.valueWithoutCheck != 0 && this.drawEnabled) {
                this.Draw();
            }
        }

        public void Draw() {
            TransformExtension.aops(this.comboTransform, 0f);
            int num = this.comboKills.valueWithoutCheck;
            if (this.displayedCombo != num) {
                this.killText.text = num + "";
                this.displayedCombo = num;
            }
        }

        public int getComboKills() {
            return this.comboKills.value;
        }

        public int getMaxCombo() {
            return this.maxCombo.valueWithoutCheck;
        }

        public void SetDrawEnabled(bool enableDraw) {
            this.drawEnabled = enableDraw;
        }

        public void DebugLog() {
            // Logs the sum of the three counters as one number, not the separate values.
            int num = this.lastKillNum.value;
            num += this.comboKills.value;
            num += this.maxCombo.value;
            SuperDebug.Log(LogCat.RESOURCE, string.Empty + num);
        }
    }
}
