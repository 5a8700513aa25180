/*
 * Drives a colour pulse on every material of a renderer. Each cycle fades from the rest colour to
 * the flash colour, holds it, fades back, then pauses. The constructor turns the four durations
 * into cumulative end times. StartFlash sets how many cycles to run, and Update, called once per
 * frame, advances elapsed time, picks the phase and writes the colour. When a cycle's time is used
 * up, Update counts it off and starts the next; a count of 999 never runs out and loops until
 * Stop. Stop writes a resting colour and clears the count. The many alias methods each forward to
 * one of these.
 */
namespace QuavaVan
{
    using System;
    using UnityEngine;

    public class Flasher
    {
        /// <summary>
        /// flashType 1 writes "_Emission" and 2 writes "_Color"; the constructor rejects any other
        /// value.
        /// </summary>
        public const int PLAYER_FLASH = 1;
        public const int SENTROY_FLASH = 2;

        /// <summary>
        /// A count of exactly 999 is never decremented, so the flash repeats until Stop.
        /// </summary>
        public const int LOOP_FLASH = 999;

        /// <summary>The phases of one cycle: On is fade-in and hold, Off is fade-out and pause.</summary>
        public enum FlashState
        {
            None,
            On,
            Off
        }

        /// <summary>The flash types under the names the effects pass: the colour property.</summary>
        public static class FlashType
        {
            public const int MaterialProp = SENTROY_FLASH;
        }

        /// <summary>
        /// Chooses what Stop writes: restColor when true, otherwise the type's default colour.
        /// </summary>
        private bool resetToRestColor;
        /// <summary>
        /// Stays None unless the skipState constructor sets it.
        /// </summary>
        private FlashState skipState;
        private string colorProperty;
        private UnityEngine.Renderer renderer;
        private UnityEngine.Color restColor;
        private UnityEngine.Color flashColor;
        private int remainingFlashes;
        private float fadeInTime;
        private float holdTime;
        private float fadeOutTime;
        private float pauseTime;
        /// <summary>
        /// Cumulative phase ends. With fade-in 0.2, hold 0.1, fade-out 0.3 and pause 0.4, the
        /// phases end at 0.2, 0.3, 0.6 and 1.0.
        /// </summary>
        private float fadeInEnd;
        private float holdEnd;
        private float fadeOutEnd;
        private float cycleDuration;
        private float elapsed;
        private static readonly UnityEngine.Color DefaultEmissionColor = new UnityEngine.Color(0.392f, 0.392f, 0.392f, 1f);
        private static readonly UnityEngine.Color DefaultColor = new UnityEngine.Color(1f, 1f, 1f, 1f);

        public Flasher(UnityEngine.Renderer renderer, UnityEngine.Color flashColor, float fadeInTime, float holdTime, float fadeOutTime, int flashType, Nullable<UnityEngine.Color> baseColor = new Nullable<UnityEngine.Color>(), float pauseTime = 0f, bool resetToRestColor = true)
        {
            this.renderer = renderer;
            this.flashColor = flashColor;
            // Without baseColor, the rest colour is the type's default. An unknown type already
            // throws here, in GetDefaultColor.
            this.restColor = !baseColor.HasValue ? GetDefaultColor(flashType) : baseColor.Value;
            this.fadeInTime = fadeInTime;
            this.holdTime = holdTime;
            this.fadeOutTime = fadeOutTime;
            this.pauseTime = pauseTime;
            this.fadeInEnd = this.fadeInTime;
            this.holdEnd = this.fadeInEnd + this.holdTime;
            this.fadeOutEnd = this.holdEnd + this.fadeOutTime;
            this.cycleDuration = this.fadeOutEnd + this.pauseTime;
            this.remainingFlashes = 0;
            this.elapsed = 0f;
            this.resetToRestColor = resetToRestColor;
            switch (flashType)
            {
                case 1:
                    this.colorProperty = "_Emission";
                    break;

                case 2:
                    this.colorProperty = "_Color";
                    break;

                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }

        /// <summary>
        /// A "_Color" flasher; a skipState of Off leaves out the fade-out and pause, so each cycle
        /// ends at the flash colour, which then stays (the particles' fade-aways).
        /// </summary>
        public Flasher(UnityEngine.Renderer renderer, UnityEngine.Color flashColor, float fadeInTime, float holdTime, float fadeOutTime, FlashState skipState)
            : this(renderer, flashColor, fadeInTime, holdTime, fadeOutTime, 2)
        {
            this.skipState = skipState;
            if (skipState == FlashState.Off)
            {
                this.fadeOutEnd = this.holdEnd;
                this.cycleDuration = this.holdEnd;
            }
        }

        public static UnityEngine.Color GetDefaultColor(int flashType)
        {
            switch (flashType)
            {
                case 1:
                    return DefaultEmissionColor;

                case 2:
                    return DefaultColor;
            }
            throw new MoleExceptions.InvalidStateException();
        }

        public void StartFlash(int count)
        {
            // Restarts from the beginning of a cycle. No colour is written until the next Update.
            this.remainingFlashes = count;
            this.elapsed = 0f;
        }

        public void Flash()
        {
            this.StartFlash(1);
        }

        public void SetSingleFlash()
        {
            // Unlike StartFlash, this keeps elapsed, so a cycle already running carries on with a
            // count of one.
            this.remainingFlashes = 1;
        }

        public void Update()
        {
            // With a count of zero, Update writes nothing, and the last written colour stays.
            if (this.remainingFlashes > 0)
            {
                this.elapsed += UnityEngine.Time.deltaTime;
                if (this.elapsed < this.fadeInEnd)
                {
                    // The fraction is elapsed over fadeInEnd; 0.05 of 0.2 is 25% of the way to the
                    // flash colour. With a fade-in of 0, this branch cannot run, because elapsed
                    // is never below 0.
                    this.SetColor(this.colorProperty, UnityEngine.Color.Lerp(this.restColor, this.flashColor, this.elapsed / this.fadeInEnd));
                }
                else if ((this.elapsed >= this.fadeInEnd) && (this.elapsed < this.holdEnd))
                {
                    this.SetColor(this.colorProperty, this.flashColor);
                }
                else if ((this.elapsed >= this.holdEnd) && (this.elapsed < this.fadeOutEnd))
                {
                    // The fraction is measured from holdEnd over fadeOutTime. With holdEnd 0.3 and
                    // fade-out 0.3, elapsed 0.45 gives halfway back to rest.
                    this.SetColor(this.colorProperty, UnityEngine.Color.Lerp(this.flashColor, this.restColor, (this.elapsed - this.holdEnd) / this.fadeOutTime));
                }
                else if (this.elapsed >= this.fadeOutEnd && this.skipState != FlashState.Off)
                {
                    // During the pause, the rest colour is written. With skipState Off this branch
                    // is skipped, so the flash colour stays.
                    this.SetColor(this.colorProperty, this.restColor);
                }
                // The end-of-cycle check comes after the colour write of the same frame, so a
                // finishing cycle has already written restColor (unless skipState is Off). Elapsed
                // restarts at 0, and the rest of the frame time is not carried over.
                if (this.elapsed >= this.cycleDuration)
                {
                    if (this.remainingFlashes != 999)
                    {
                        this.remainingFlashes--;
                    }
                    this.elapsed = 0f;
                }
            }
        }

        public void Stop()
        {
            UnityEngine.Color color;
            if (this.resetToRestColor)
            {
                this.SetColor(this.colorProperty, this.restColor);
            }
            else
            {
                // Without reset, the colour is the type's default, which can differ from a custom
                // baseColor passed in.
                switch (this.colorProperty)
                {
                    case "_Emission":
                        color = DefaultEmissionColor;
                        break;

                    case "_Color":
                        color = DefaultColor;
                        break;

                    default:
                        throw new MoleExceptions.InvalidStateException();
                }
                this.SetColor(this.colorProperty, color);
            }
            // Clearing the count makes IsFlashing false and stops Update from writing.
            this.remainingFlashes = 0;
            this.elapsed = 0f;
        }

        protected void SetColor(string property, UnityEngine.Color color)
        {
            // A null renderer, a null materials array and null entries are all skipped.
            if (this.renderer != null)
            {
                if (this.renderer.materials != null)
                {
                    for (int i = 0; i < this.renderer.materials.Length; i++)
                    {
                        if (this.renderer.materials[i] != null)
                        {
                            this.renderer.materials[i].SetColor(property, color);
                        }
                    }
                }
            }
        }

        public bool IsFlashing()
        {
            return (this.remainingFlashes > 0);
        }

        public float GetCycleDuration()
        {
            return this.cycleDuration;
        }

        public float GetFadeInTime()
        {
            return this.fadeInTime;
        }

        public float GetHoldTime()
        {
            return this.holdTime;
        }

        public float GetFadeOutTime()
        {
            return this.fadeOutTime;
        }

        public float GetPauseTime()
        {
            return this.pauseTime;
        }

        public void aozw(int count) { StartFlash(count); }
        public bool aozx() { return IsFlashing(); }
        // Recollecting particles, hiding arrows, the player's death and closing panels call it.
        public void mp() { Stop(); }
        public void mo() { Update(); }
        public void OnBegin(int count) { StartFlash(count); }
        public void OnUpdate() { Update(); }
        public void OnEnd() { Stop(); }
        public void Run(int count) { StartFlash(count); }
        public bool IsRunning() { return IsFlashing(); }
        public void Reset() { Stop(); }
        // The screens' forms (index page, tutorial and weak guide).
        public bool IsEnabled() { return IsFlashing(); }
        public void Enable(int count) { StartFlash(count); }
        public void SetLoopTimes(int count) { StartFlash(count); }
        public void Finish() { Stop(); }
        // The enemies' and their particles' forms.
        public void startCount(int count) { StartFlash(count); }
        public void SetNumberOfFlashes(int count) { StartFlash(count); }
        public void PlayPattern(int count) { StartFlash(count); }
        public void oneProcess() { Update(); }
        public bool IsPlaying() { return IsFlashing(); }
        public void countLoopStop() { Stop(); }
        public void Destroy() { Stop(); }
        // The levels', weapons' and screens' forms.
        public bool IsDone() { return IsFlashing(); }
        public bool IsFinishIncrease() { return IsFlashing(); }
        public bool IsFlashStart() { return IsFlashing(); }
        public bool IsInLoop() { return IsFlashing(); }
        public bool isIdle() { return IsFlashing(); }
        public void Activate(int count) { StartFlash(count); }
        public void SetTargetPhase(int count) { StartFlash(count); }
        public void ExecuteFlash(int count) { StartFlash(count); }
        public void RunFlashLoop(int count) { StartFlash(count); }
        public void reactivate(int count) { StartFlash(count); }
        public void Play(int count) { StartFlash(count); }
        public void SetRefCount(int count) { StartFlash(count); }
        public void flashBasedOnPer(int count) { StartFlash(count); }
        /// <summary>
        /// These only advance the running flash by one frame; none of them starts one.
        /// </summary>
        public void Apply() { Update(); }
        public void FlashOnce() { Update(); }
        public void DoUpdate() { Update(); }
        public void OnTick() { Update(); }
        public void ManualUpdate() { Update(); }
        public void update() { Update(); }
        public void Deactivate() { Stop(); }
        public void Restore() { Stop(); }
        public void Revert() { Stop(); }
        public void StopFlash() { Stop(); }
        // The list scroller starts its add flashers with a cycle count and its remove flashers with
        // one flash, and plays them each tick.
        public void SetCycle(int count) { StartFlash(count); }
        public void CapturePost() { Flash(); }
        /// <summary>
        /// Unlike Play(int), which starts cycles, the argument-less Play advances one frame.
        /// </summary>
        public void Play() { Update(); }
    }
}
