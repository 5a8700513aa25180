/*
 * A shield buff bound to a Transform rather than a player. Damage given to AbsorbDamage is applied
 * to an XPer value, and each hit replays a shield animation at a random spot. Once XPer.arek()
 * reports true, __n68aa2e2ee5dff96e3355e6c7 is called. The shield object is created in the
 * constructor and the particle in Begin; End destroys both.
 */
using UnityEngine;

namespace QuavaVan
{
    public class ProtectingBuff : BaseBuff
    {
        private XPer mValue;

        protected GameObject mShieldObj;

        protected GameObject mShieldParticle;

        protected ParticleEmitter mParticleEmitter;

        protected Transform mOwnerTransform;

        public ProtectingBuff(Transform ownerTransform, float value, float time, bool haveReversedEffect) : base(time,
            16)
        {
            // haveReversedEffect only chooses which arnf() field goes into XPer: agyd when true,
            // agye when false.
            if (haveReversedEffect)
            {
                mValue = new XPer(value, false, MonoBasicLevel.levelManager.arnf().agyd);
            }
            else
            {
                mValue = new XPer(value, false, MonoBasicLevel.levelManager.arnf().agye);
            }
            mShieldObj = (Object.Instantiate(AssetBundleManager.abl().apbh("Effect/Particle/ShieldEffect")) as GameObject);
            mShieldObj.transform.position = ownerTransform.position;
            mShieldObj.transform.parent = ownerTransform;
            // Zero scale keeps the shield invisible until the first PlayHitEffect sets it to one.
            mShieldObj.transform.localScale = Vector3.zero;
            mShieldObj.transform.localPosition += new Vector3(0f, 0f, 1f);
            mOwnerTransform = ownerTransform;
        }

        public override void Begin()
        {
            mShieldParticle =
                (Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/NPC130BuffParticle")) as
                    GameObject);
            mParticleEmitter = mShieldParticle.particleEmitter;
            mShieldParticle.renderer.materials[0].renderQueue = 3100;
            mShieldParticle.transform.parent = mOwnerTransform;
            mShieldParticle.transform.localPosition = new Vector3(0f, 90f, 3f);
        }

        protected override void OnUpdate()
        {
        }

        /// <summary>
        /// End depends on Begin having assigned mParticleEmitter and mShieldParticle.
        /// </summary>
        public override void End()
        {
            Object.Destroy(mShieldObj);
            mParticleEmitter.emit = false;
            Object.Destroy(mShieldParticle);
        }

        public void AbsorbDamage(float value)
        {
            mValue.acpn(value);
            if (mValue.arek())
            {
                __n68aa2e2ee5dff96e3355e6c7();
            }

            // The hit effect plays on every absorbed hit, including the one that triggers
            // __n68aa2e2ee5dff96e3355e6c7.
            PlayHitEffect();
        }

        public void PlayHitEffect()
        {
            bool flag = mShieldObj.animation.Play("ShieldEffectAni");
            mShieldObj.transform.localScale = Vector3.one;
            Vector2 offset = Random.insideUnitCircle;
            // insideUnitCircle gives x and y within [-1, 1], so x spans ±10 and the height (y -
            // 0.2) * 30 spans -36 to 24. An offset of (0.5, 0.5) gives (5, 9, 1).
            mShieldObj.transform.localPosition = new Vector3(offset.x * 10f, (offset.y - 0.2f) * 30f, 1f);
        }
    }
}
