namespace QuavaVan
{
    using System;
    using UnityEngine;

    /// <summary>
    /// A pooled object that is instantiated once and reused. It is hidden by parking it at z -10000
    /// and must strictly alternate between Activate and Deactivate.
    /// </summary>
    public class BaseParticle
    {
        private int type;
        private int id;
        protected bool isActive;
        protected UnityEngine.Transform particle;

        public BaseParticle(UnityEngine.Transform template, int type, int id)
        {
            this.particle = UnityEngine.Object.Instantiate(template) as UnityEngine.Transform;
            this.type = type;
            this.id = id;
            this.isActive = false;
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
            // A second Activate without a Deactivate would mean two owners hold the same pooled
            // object, so it throws.
            if (this.isActive)
            {
                throw new MoleExceptions.MoreThanOneReferenceException();
            }
            this.isActive = true;
            this.particle.position = position;
            // Moves the particle one unit forward in z from the requested position.
            this.particle.aops(this.particle.position.z - 1f);
        }

        public virtual void Deactivate()
        {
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

        public virtual bool IsFinished()
        {
            return false;
        }

        public virtual UnityEngine.Transform GetTransform()
        {
            return this.particle;
        }
    }
}
