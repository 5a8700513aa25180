/*
 * Tracks a sanity value stored as the level's current health, drains it on a timer, and maps its
 * ratio to one of five levels that set a screen vignette size and which timed effects fire. Tick
 * drives this each frame: it recomputes the level, applies the periodic decay through ChangeSan,
 * and when the effect timer runs out invokes the current level's actions and reloads the timer
 * from that level. Init must run first (the constructor calls it) because it fills levelSettings,
 * which Tick and UpdateLevel index without checks. Player effects go through ApplyEffect; haunt
 * events go to the haunted house passed in.
 */
namespace QuavaVan {
    using System.Collections.Generic;
    using System;
    using UnityEngine;

    public class SanManager {
        public const int LevelCount = 5;
        /// <summary>
        /// Indexed by level number: UpdateLevel reads ahgs as the ratio threshold and ahgr as the
        /// level, and Tick reads ahgu as the actions and ahgt as the next effect delay.
        /// </summary>
        private SanLevelSetting[] levelSettings;
        /// <summary>
        /// Starts at 0 although Init sets full san, which UpdateLevel maps to level 4, so the first
        /// Tick sees a change and refreshes the vignette.
        /// </summary>
        private int currentLevel;
        private global::SafeFloat effectTimer = new SafeFloat(0f);
        private global::SafeFloat decayTimer = new SafeFloat(0f);
        public static float MaxSan = 100f;
        /// <summary>
        /// With the decay below, san falls from 100 to 0 after eight decays: seven leave 9, and the
        /// eighth is clamped from -4 to 0.
        /// </summary>
        private static float SanDecayInterval = 10f;
        private static float SanDecayAmount = 13f;
        /// <summary>
        /// TriggerSevereEffect draws from this set; each code here also appears in AllEffectTypes
        /// and has a case in ApplyEffect.
        /// </summary>
        public static readonly int[] SevereEffectTypes = new int[]
        {
            67,
            2
        };
        public static readonly int[] AllEffectTypes = new int[]
        {
            67,
            2,
            10,
            11,
            24
        };
        private const float OverlayAlpha = 0.7f;
        private const float VignetteRangeMin = 1.7f;
        private const float VignetteRangeMax = 2.2f;
        private const float VignetteScalePerLevel = 0.9f;
        /// <summary>
        /// UpdateScreenEffect scales this by 1 + level * 0.9, so level 0 gives 12 and level 4 gives
        /// 12 * 4.6 = 55.2, the factor Init applies at full san.
        /// </summary>
        private static Vector3 BaseVignetteScale = new Vector3(12f, 12f, 12f);
        private bool screenEffectEnabled = true;
        private ILHauntedHouse hauntedHouse;

        public SanManager(ILHauntedHouse a) {
            this.hauntedHouse = a;
            this.Init();
        }

        public void Init() {
            this.SetSan(MaxSan);
            this.decayTimer.value = SanDecayInterval;
            this.levelSettings = new SanLevelSetting[5];
            List<Action> list = new List<Action>();
            list.Add(new Action(this.TriggerRandomEffect));
            list.Add(new Action(this.TriggerHauntEventB));
            this.levelSettings[0] = new SanLevelSetting(0, 0.01f, 10f, list);
            list = new List<Action>();
            list.Add(new Action(this.TriggerRandomEffect));
            list.Add(new Action(this.TriggerHauntEventA));
            this.levelSettings[1] = new SanLevelSetting(1, 0.25f, 15f, list);
            list = new List<Action>();
            list.Add(new Action(this.TriggerRandomEffect));
            this.levelSettings[2] = new SanLevelSetting(2, 0.5f, 20f, list);
            list = new List<Action>();
            list.Add(new Action(this.TriggerSevereEffect));
            this.levelSettings[3] = new SanLevelSetting(3, 0.75f, 25f, list);
            // This level has no actions, so when its timer expires Tick only rearms it.
            this.levelSettings[4] = new SanLevelSetting(4, 1f, 30f, new List<Action>());
            // The first effect check comes 30 seconds after Init, whatever the starting level.
            this.effectTimer.value = 30f;
            if (this.screenEffectEnabled) {
                MonoBasicLevel.levelManager.arnj().InitInsideWorldUI();
                MonoBasicLevel.levelManager.arnj().GetInsideWorldMask().GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, OverlayAlpha);
                MonoBasicLevel.levelManager.arnj().agos(VignetteRangeMin, VignetteRangeMax, BaseVignetteScale * 4.6f);
            }
        }

        public void Tick() {
            if (!MonoBasicLevel.levelManager.arog()) {
                return;
            }
            if (!MonoBasicLevel.levelManager.arnk().appb()) {
                return;
            }
            // The level is refreshed before the timers so that expiring actions and the reloaded
            // delay belong to the current ratio.
            this.UpdateLevel();
            this.decayTimer.value -= Time.deltaTime;
            if (this.decayTimer.value <= 0f) {
                this.ChangeSan(-SanDecayAmount);
                this.decayTimer.value = SanDecayInterval;
            }
            this.effectTimer.value -= Time.deltaTime;
            if (this.effectTimer.value <= 0f) {
                // Null entries in the action list are skipped rather than invoked.
                foreach (Action current in this.levelSettings[this.currentLevel].ahgu) {
                    if (current != null) {
                        current();
                    }
                }
                // The delay is taken from the level at the moment of firing, so a level change
                // only alters the interval after the next expiry.
                this.effectTimer.value = this.levelSettings[this.currentLevel].ahgt;
            }
            this.ShowDebugInfo();
        }

        /// <summary>
        /// Walks levels from 4 down to 0 and keeps the last one whose ahgs exceeds the ratio, which
        /// is the lowest index above it; with Init's thresholds a ratio of 0.3 matches 4, 3 and 2,
        /// giving level 2. A ratio of 1 or more matches none, so it stays at level 4.
        /// </summary>
        private void UpdateLevel() {
            int num = 4;
            float num2 = this.GetSanRatio();
            for (int i = 4; i >= 0; i--) {
                if (num2 < this.levelSettings[i].ahgs) {
                    num = this.levelSettings[i].ahgr;
                }
            }
            if (this.currentLevel != num) {
                this.currentLevel = num;
                if (this.screenEffectEnabled) {
                    this.UpdateScreenEffect();
                }
            }
        }

        public float GetSanRatio() {
            return this.GetSan() / MaxSan;
        }

        public float GetSan() {
            return MonoBasicLevel.levelManager.arne().GetCurrHealth();
        }

        public float SetSan(float a) {
            return MonoBasicLevel.levelManager.arne().UpdateCurHealth(a);
        }

        /// <summary>
        /// Adds the delta, clamps to the range 0 to MaxSan, and does nothing while the player's
        /// appb() check fails.
        /// </summary>
        public void ChangeSan(float a) {
            if (!MonoBasicLevel.levelManager.arnk().appb()) {
                return;
            }
            float num = this.GetSan();
            float num2 = this.GetSan();
            num += a;
            num = Mathf.Min(MaxSan, num);
            num = Mathf.Max(0f, num);
            // Only a net change of at least 5 after clamping reports 76 or 75; a decay of 13 from
            // a san of 3 ends at 0, a change of -3, so no report is made.
            if (num - num2 <= -5f) {
                MonoBasicLevel.levelManager.arnt().zl(76, MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e());
            } else if (num - num2 >= 5f) {
                MonoBasicLevel.levelManager.arnt().zl(75, MonoBasicLevel.levelManager.arnk().__nbd4fc42a21f1f860a1030e6e());
            }
            this.SetSan(num);
        }

        public void ShowDebugInfo() {
            // Builds and shows the text only while GlobalVars.aul is set.
            if (!GlobalVars.aul) {
                return;
            }
            string text = string.Concat(new object[]
            {
                "lv :",
                this.currentLevel,
                "San :",
                this.GetSan().ToString("F0"),
                "\nEv :",
                this.effectTimer.value.ToString("F2"),
                "Sd :",
                this.decayTimer.value.ToString("F2")
            });
            MonoGizmoManager.GetInstance().SetCommonText(text);
        }

        /// <summary>
        /// Returns without effect when there is no player or the code has no case.
        /// </summary>
        public void ApplyEffect(int a) {
            BasicPlayer basicPlayer = MonoBasicLevel.levelManager.arnk();
            if (basicPlayer == null) {
                return;
            }
            switch (a) {
                case 10:
                    basicPlayer.__n16fdec6a5a7d083d56c1b1c8(0.3f, 3f);
                    return;
                case 11:
                    basicPlayer.__n8d7f7d4d96368539325e532f(0.4f, 3f);
                    return;
                case 67:
                    basicPlayer.__n216aad30ea7f64d1050f8268(2f);
                    return;
                case 2:
                    basicPlayer.__nf1833f8544fdcd7c59e04a15(0.3f, 3f, 0);
                    return;
                case 24:
                    basicPlayer.__nad406961a6518e07ac4e4003(3f);
                    return;
                default:
                    return;
            }
        }

        public void ApplyToPlayer(float a) {
            BasicPlayer basicPlayer = MonoBasicLevel.levelManager.arnk();
            // The value is passed on only when a player exists and its appb() check succeeds.
            if (basicPlayer == null || !basicPlayer.appb()) {
                return;
            }
            basicPlayer.apnl().__n730cf5cef8fe9097fe1f450c(a);
        }

        protected void UpdateScreenEffect() {
            // While arpa() is true the vignette is left unchanged, even though currentLevel has
            // already moved.
            if (MonoBasicLevel.levelManager.arpa()) {
                return;
            }
            MonoBasicLevel.levelManager.arnj().agos(VignetteRangeMin, VignetteRangeMax, BaseVignetteScale * (1f + (float) this.currentLevel * VignetteScalePerLevel));
        }

        public bool CheckHauntedHouse() {
            return this.hauntedHouse.__n662bb6846ad57116d123d130();
        }

        public void TriggerSevereEffect() {
            // Random.Range with int bounds excludes the upper bound, so every index of the array
            // can be picked and none falls past its end.
            int num = UnityEngine.Random.Range(0, SanManager.SevereEffectTypes.Length);
            this.ApplyEffect(SanManager.SevereEffectTypes[num]);
        }

        public void TriggerRandomEffect() {
            int num = UnityEngine.Random.Range(0, SanManager.AllEffectTypes.Length);
            this.ApplyEffect(SanManager.AllEffectTypes[num]);
        }

        public void TriggerHauntEventA() {
            this.hauntedHouse.__n3e6b344042971bc7334681df();
        }

        public void TriggerHauntEventB() {
            this.hauntedHouse.__nd68f7bf845d67f3870c38017();
        }
    }
}
