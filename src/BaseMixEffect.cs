/*
 * A pooled animated effect whose life follows the Animator states "Playing" and "Finished".
 * Activate starts "Playing" and arms a one-frame guard. UpdateParticle uses up the guard only
 * while that state is current, and Finish switches to "Finished". IsFinished needs both the
 * "Finished" state and a used-up guard, so the effect cannot end before it has been seen playing.
 * Release hands the effect back to its type's pool through the level manager.
 */
namespace QuavaVan
{
    using UnityEngine;

    public class BaseMixEffect : BaseParticle
    {
        public UnityEngine.Animator animator;
        /// <summary>
        /// Set to 1 by Activate, so at least one update in "Playing" must pass before IsFinished
        /// can be true.
        /// </summary>
        private int playFrames;

        public BaseMixEffect(UnityEngine.Transform template, int type, int id) : base(template, type, id)
        {
            // 0xc1c is render queue 3100. It is written once here to the first material of every
            // renderer under the copy.
            MixEffectManager.SetRenderQueue(this.particle, 0xc1c);
            this.animator = this.particle.GetComponent<UnityEngine.Animator>();
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public override void UpdateParticle()
        {
            base.UpdateParticle();
            if (this.animator.GetCurrentAnimatorStateInfo(0).nameHash == UnityEngine.Animator.StringToHash("BaseLayer.Playing"))
            {
                if (this.playFrames > 0)
                {
                    this.playFrames--;
                }
            }
        }

        public override bool IsFinished()
        {
            // Both conditions must hold. An effect that is still in "Playing", or that reached
            // "Finished" without one update in "Playing", does not finish.
            return ((this.animator.GetCurrentAnimatorStateInfo(0).nameHash == UnityEngine.Animator.StringToHash("BaseLayer.Finished")) && (this.playFrames <= 0));
        }

        public override UnityEngine.Transform GetTransform()
        {
            return this.particle;
        }

        public override void Activate(UnityEngine.Vector3 position)
        {
            base.Activate(position);
            this.animator.Play("Playing", 0);
            this.playFrames = 1;
            // The game object is enabled only after base.Activate has positioned it; Deactivate
            // disables it again.
            this.particle.gameObject.SetActive(true);
        }

        public override void Deactivate()
        {
            base.Deactivate();
            this.particle.gameObject.SetActive(false);
        }

        public virtual void Release()
        {
            // The pool is chosen by this effect's type, and the pool checks that type again before
            // deactivating.
            MonoBasicLevel.levelManager.arnu().Release(base.GetParticleType(), this);
        }

        public virtual void Finish()
        {
            this.animator.Play("Finished", 0);
        }
    }
}
