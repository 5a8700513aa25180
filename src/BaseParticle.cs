/*
 * Base of the pooled particles. Each one instantiates its own copy of a template and keeps the
 * type and id it was given. An active flag is switched by Activate and Deactivate, each of which
 * throws on a repeated call, so every Activate must be paired with exactly one Deactivate.
 * UpdateParticle, IsFinished and GetTransform are defaults that subclasses override. The alias
 * members forward to them, so an override is reached through every name.
 */
namespace QuavaVan
{
    using System;
    using UnityEngine;

    public class BaseParticle
    {
        private int type;
        private int id;
        protected bool isActive;
        protected UnityEngine.Transform particle;

        public BaseParticle(UnityEngine.Transform template, int type, int id)
        {
            // The copy belongs to this particle and is destroyed in Destroy; the template itself
            // is left alone.
            this.particle = UnityEngine.Object.Instantiate(template) as UnityEngine.Transform;
            this.type = type;
            this.id = id;
            this.isActive = false;
            // A new particle starts inactive and gets the same aops(-10000f) call that Deactivate
            // uses.
            this.particle.aops(-10000f);
        }

        public virtual void Destroy()
        {
            UnityEngine.Object.Destroy(this.particle.gameObject);
            this.particle = null;
        }

        public bool IsActive()
        {
            return this.isActive;
        }

        public virtual void Activate(UnityEngine.Vector3 position)
        {
            // Activating an active particle throws, so a pool must never hand out the same
            // particle twice.
            if (this.isActive)
            {
                throw new MoleExceptions.MoreThanOneReferenceException();
            }
            this.isActive = true;
            this.particle.position = position;
            // aops gets the z of the given position minus 1; for example, z = 5 gives aops(4).
            this.particle.aops(this.particle.position.z - 1f);
        }

        public virtual void Deactivate()
        {
            // Deactivating an inactive particle throws, so callers check IsActive first, as
            // MixEffectRepository.Release does.
            if (!this.isActive)
            {
                throw new MoleExceptions.InvalidStateException();
            }
            this.isActive = false;
            this.particle.aops(-10000f);
        }

        public int GetParticleType()
        {
            return this.type;
        }

        public int GetId()
        {
            return this.id;
        }

        public virtual void UpdateParticle()
        {
        }

        // The members above under the names the subclasses override and call. Each hands on to
        // the written member, so an override under either name runs.
        protected UnityEngine.Transform oc { get { return this.particle; } set { this.particle = value; } }
        protected bool ob { get { return this.isActive; } set { this.isActive = value; } }
        public bool od() { return IsActive(); }
        public int apad() { return GetParticleType(); }
        public virtual void __nca358758f6d27e6cf4527293(UnityEngine.Vector3 position) { Spawn(position); }
        public virtual void Spawn(UnityEngine.Vector3 position) { Activate(position); }
        // The repository recollects under the written name; a particle's own release (a shadow
        // drops the target it followed) is written under the other.
        public virtual void Recollect() { __n452ba1ddef80246c48be7690(); }
        public virtual void Clear() { Destroy(); }
        public virtual void __n452ba1ddef80246c48be7690() { Deactivate(); }
        public virtual void __ne77b9a9ae9e30b0dbdb6f510() { UpdateParticle(); }
        public virtual bool __n2f0fd1e89b8de1d57292742e() { return IsFinished(); }
        public virtual UnityEngine.Transform __n2b4c342f5433ebe591a1da77() { return GetTransform(); }
        public virtual void __nbd4fc42a21f1f860a1030e6e() { Clear(); }

        public virtual bool IsFinished()
        {
            // A plain particle never reports itself finished.
            return false;
        }

        public virtual UnityEngine.Transform GetTransform()
        {
            return this.particle;
        }
    }
}
