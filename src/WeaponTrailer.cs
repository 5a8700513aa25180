using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// Drives the WeaponTrail behind a melee weapon: a swing starts the trail, which fades in, and
    /// the end of the swing stops it, which fades it out. whr() runs once a frame.
    /// </summary>
    public class WeaponTrailer
    {
        private WeaponTrail trail;
        private float fadeInTime;
        private float fadeOutTime;
        private float alpha;
        private bool playing;

        public WeaponTrailer(Transform weapon, WeaponTrail trail, float width)
        {
            this.trail = trail;
            this.trail.Width = width;
            this.trail.Emit = false;
        }

        /// <summary>
        /// Moves the trail's alpha towards 1 while playing and towards 0 after a stop; the trail
        /// emits while any of it shows.
        /// </summary>
        public void whr()
        {
            if (this.playing)
            {
                this.alpha = this.fadeInTime > 0f ? Mathf.Min(1f, this.alpha + Time.deltaTime / this.fadeInTime) : 1f;
            }
            else
            {
                this.alpha = this.fadeOutTime > 0f ? Mathf.Max(0f, this.alpha - Time.deltaTime / this.fadeOutTime) : 0f;
            }
            Color color = this.trail.TrailColor;
            color.a = this.alpha;
            this.trail.TrailColor = color;
            this.trail.Emit = this.playing || this.alpha > 0f;
        }

        /// <summary>True from a start until the next stop.</summary>
        public bool apre()
        {
            return this.playing;
        }

        /// <summary>
        /// Starts a trail of the given colour whose points live lifetime seconds, fading in over
        /// fadeInTime; the next stop fades it out over fadeOutTime.
        /// </summary>
        public void whr(float fadeInTime, float fadeOutTime, float lifetime, Color color)
        {
            this.fadeInTime = fadeInTime;
            this.fadeOutTime = fadeOutTime;
            this.trail.Lifetime = lifetime;
            this.trail.TrailColor = new Color(color.r, color.g, color.b, this.alpha);
            this.playing = true;
            this.trail.Emit = true;
        }

        public void whs()
        {
            this.playing = false;
        }
    }
}
