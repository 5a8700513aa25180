/*
 * A fixed-size pool of BaseMixEffect for one type, holding MixEffectData.Mode[type] effects that
 * are all built from one template at construction. Acquire searches for an inactive effect
 * starting at nextIndex and wrapping around, counting it in activeCount. Release deactivates an
 * active effect and uncounts it. Update ticks the active effects and releases those that report
 * finished. Ids come from a static counter shared by all repositories.
 */
namespace QuavaVan
{
    using UnityEngine;

    public class MixEffectRepository
    {
        private BaseMixEffect[] effects;
        /// <summary>
        /// Pre-incremented, so the first id is 1, and ids stay distinct across every repository.
        /// </summary>
        private static int nextId;
        private int activeCount;
        private int effectType;
        private int nextIndex;

        public MixEffectRepository(int type, UnityEngine.GameObject template)
        {
            this.effectType = type;
            this.effects = new BaseMixEffect[MixEffectData.Mode[this.effectType]];
            this.activeCount = 0;
            this.nextIndex = 0;
            for (int i = 0; i < MixEffectData.Mode[this.effectType]; i++)
            {
                this.effects[i] = new BaseMixEffect(template.transform, this.effectType, ++nextId);
            }
        }

        public void Update()
        {
            for (int i = 0; i < MixEffectData.Mode[this.effectType]; i++)
            {
                if (this.effects[i].IsActive())
                {
                    this.effects[i].UpdateParticle();
                }
                // IsFinished is checked for every effect, active or not; Release ignores inactive
                // ones.
                if (this.effects[i].IsFinished())
                {
                    this.Release(this.effects[i]);
                }
            }
        }

        public void Destroy()
        {
            for (int i = 0; i < this.effects.Length; i++)
            {
                this.effects[i].Destroy();
                this.effects[i] = null;
            }
            this.effects = null;
        }

        public BaseMixEffect Acquire()
        {
            // When the count says the pool is full, the result is null with no search.
            if (this.activeCount >= MixEffectData.Mode[this.effectType])
            {
                return null;
            }
            // In a pool of 3 with nextIndex 2 and effect 2 active, slot 2 is checked first and
            // then slots 0 and 1. nextIndex moves one step per Acquire, not to the slot after the
            // one returned.
            for (int i = this.nextIndex; i < MixEffectData.Mode[this.effectType]; i++)
            {
                if (!this.effects[i].IsActive())
                {
                    this.activeCount++;
                    this.nextIndex++;
                    if (this.nextIndex == MixEffectData.Mode[this.effectType])
                    {
                        this.nextIndex = 0;
                    }
                    return this.effects[i];
                }
            }
            for (int j = 0; j < this.nextIndex; j++)
            {
                if (!this.effects[j].IsActive())
                {
                    this.activeCount++;
                    this.nextIndex++;
                    if (this.nextIndex == MixEffectData.Mode[this.effectType])
                    {
                        this.nextIndex = 0;
                    }
                    return this.effects[j];
                }
            }
            // Reached only when activeCount shows free slots but every effect is active.
            throw new MoleExceptions.InvalidStateException();
        }

        public void Release(BaseMixEffect effect)
        {
            if (effect.GetParticleType() != this.effectType)
            {
                throw new MoleExceptions.InvalidStateException();
            }
            // An inactive effect is ignored, so releasing twice does not lower the count twice.
            if (effect.IsActive())
            {
                effect.Deactivate();
                this.activeCount--;
            }
        }

        public void ReleaseAll()
        {
            if (this.effects != null)
            {
                for (int i = 0; i < this.effects.Length; i++)
                {
                    if (this.effects[i].IsActive())
                    {
                        this.effects[i].Deactivate();
                    }
                }
                // Both the count and the search start go back to zero, matching the fully released
                // pool.
                this.activeCount = 0;
                this.nextIndex = 0;
            }
        }
    }
}
