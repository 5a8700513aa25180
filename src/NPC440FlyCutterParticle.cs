/*
 * Plays a fly cutter animation and sets its countdown from the duration table on each reset. There
 * is no Update override here, so per-frame behaviour comes from the base class. Cancel parks the
 * object below the scene and rewinds the clip.
 */
using UnityEngine;

namespace QuavaVan
{
    public class NPC440FlyCutterParticle : BasePreAnimatedParticle
    {
        private const float ANIMATION_SPEED = 1f;

        public NPC440FlyCutterParticle(Transform trans, int index, int level) :
            base(BasePreAnimatedParticle.Create(trans, 2f), index, level)
        {
            anim[ParticleData.ANIM_NAME[index]].speed = ANIMATION_SPEED;
        }

        public override void ResetParticle(Vector3 position, bool reverseOrientation)
        {
            base.ResetParticle(position, reverseOrientation);
            // Assigned after the base reset so this value is the one that holds.
            timeout = ParticleData.DURATION[index] / ANIMATION_SPEED;
        }

        public override void Cancel()
        {
            if (!isAlive) { throw new MoleExceptions.InvalidStateException(); }
            isAlive = false;
            TransformExtension.SetPositionY(transform, -10000f);
            anim[ParticleData.ANIM_NAME[index]].time = 0f;
            anim.Stop();
        }
    }
}
