/*
 * Plays a blade impact animation. Its skin material fades in over the first 0.1 seconds, then its
 * specular tint goes to black over the next 0.1 seconds. After that a trail emits until the
 * countdown is within 0.015 seconds of its end. Elapsed time is measured against the table
 * duration captured at construction, while the countdown is reset from the same table. Cancel
 * stops the clip and switches the trail off.
 */
using UnityEngine;
using PigeonCoopToolkit.Effects.Trails;

namespace QuavaVan
{
    public class NPC480BladeImpact : BasePreAnimatedParticle
    {
        private const float ANIMATION_SPEED = 1f;

        private Material mat;
        private float maxTimeout;

        private SmoothTrail trail;

        public NPC480BladeImpact(Transform trans, int index, int level) :
            base(BasePreAnimatedParticle.Create(trans, 1f), index, level)
        {
            anim[ParticleData.ANIM_NAME[index]].speed = ANIMATION_SPEED;
            trail = transform.Find("Blade/Root/Trailnpc480blade").GetComponent<SmoothTrail>();
            // The trail and the skin both move to render queue 3100, so they draw after Unity's
            // default transparent queue of 3000.
            trail.TrailData.TrailMaterial.renderQueue = 3100;
            trail.Emit = false;
            mat = transform.Find("Skin").renderer.materials[0];
            mat.renderQueue = 3100;
            maxTimeout = ParticleData.DURATION[index];
        }

        public override void Update()
        {
            if (isPlaying())
            {
                timeout -= Time.deltaTime;
                float timepassed = maxTimeout - timeout;

                if (timepassed <= 0.1f)
                {
                    // At 0.05 seconds elapsed the ratio is 0.5: the color alpha becomes 0.5 and
                    // _Amount becomes 0.75.
                    mat.SetColor("_Color", Color.Lerp(new Color(1f, 1f, 1f, 0f), new Color(1f, 1f, 1f, 1f), timepassed / 0.1f));
                    mat.SetColor("_SpecColor", Color.Lerp(new Color(1f, 1f, 1f, 0f), new Color(1f, 1f, 1f, 1f), timepassed / 0.1f));
                    mat.SetFloat("_Amount", Mathf.Lerp(1f, 0.5f, timepassed / 0.1f));
                }
                else if (timepassed <= 0.2f)
                {
                    // At 0.15 seconds elapsed the ratio is 0.5: the specular color is halfway to
                    // black and _Amount is 0.25.
                    mat.SetColor("_SpecColor", Color.Lerp(new Color(1f, 1f, 1f, 1f), new Color(0f, 0f, 0f, 1f), (timepassed - 0.1f) / 0.1f));
                    mat.SetFloat("_Amount", Mathf.Lerp(0.5f, 0f, (timepassed - 0.1f) / 0.1f));
                }
                else if (timeout > 0.015f)
                {
                    // Emit is written only when it changes, so each phase switch sets it once.
                    if (!trail.Emit)
                        trail.Emit = true;
                }
                else if (trail.Emit)
                {
                    trail.Emit = false;
                }

            }
        }

        public override void ResetParticle(Vector3 position, bool reverseOrientation)
        {
            base.ResetParticle(position, reverseOrientation);
            timeout = ParticleData.DURATION[index] / ANIMATION_SPEED;
        }

        public override void Cancel()
        {
            if (!isAlive) { throw new MoleExceptions.InvalidStateException(); }
            isAlive = false;
            TransformExtension.SetPositionY(transform, -10000f);
            anim[ParticleData.ANIM_NAME[index]].time = 0f;
            anim.Stop();
            trail.Emit = false;
        }
    }
}
