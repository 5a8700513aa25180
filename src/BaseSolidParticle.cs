/*
 * Moves a particle that is thrown with a random velocity, pulled down every frame, bounced off a
 * floor whose height depends on z, and spun according to the sign of its x speed. aaf must set
 * velocity, scale, spin speed and the bounce limit before updates start. The per-frame method
 * moves the particle, and the check method returns true once the bounce count reaches the limit.
 */
using UnityEngine;
using System;

namespace QuavaVan
{
    public class BaseSolidParticle : BaseParticle
    {
        protected Vector3 aaa;
        protected float aab;
        protected int aac;
        protected int aad;
        protected int aae;

        public BaseSolidParticle(Transform transform, int value1, int value2)
            : base(transform, value1, value2)
        {
            aaa = new Vector3(0f, 0f, 0f);
            aab = 1f;
            aac = 0;
            aad = 360;
            aae = 0;
        }

        public void aaf(Vector3 position, bool mirror, int xSpeedIndex, int ySpeedIndex)
        {
            // Speed ranges come from the ParticleData tables by index. A zero scale range picks
            // the grow-in path, the spin is 360 per second, and three bounces are allowed.
            aaf(position, mirror, ParticleData.hmn[xSpeedIndex], ParticleData.hmo[ySpeedIndex], ParticleData.hmp, Vector2.zero, 360, 3);
        }

        public void aaf(Vector3 position, bool mirror, Vector2 xSpeedRange, Vector2 ySpeedRange, Vector2 zSpeedRange, Vector2 scaleRange, int rotationSpeed, int maxBounces)
        {
            base.__nca358758f6d27e6cf4527293(position);
            aad = rotationSpeed;
            aae = maxBounces;
            aaa = new Vector3(UnityEngine.Random.Range(xSpeedRange.x, xSpeedRange.y), UnityEngine.Random.Range(ySpeedRange.x, ySpeedRange.y), UnityEngine.Random.Range(zSpeedRange.x, zSpeedRange.y));
            if (mirror)
            {
                aaa.x = -aaa.x;
            }

            // With a zero range, the particle starts at a scale from hmr and grows toward a target
            // drawn from hmq. Otherwise it starts at its final scale.
            if (scaleRange == Vector2.zero)
            {
                float startScale = UnityEngine.Random.Range(ParticleData.hmr.x, ParticleData.hmr.y);
                oc.aoqi(startScale);
                oc.aoqj(startScale);
                aab = UnityEngine.Random.Range(ParticleData.hmq.x, ParticleData.hmq.y);
            }
            else
            {
                aab = UnityEngine.Random.Range(scaleRange.x, scaleRange.y);
                oc.aoqi(aab);
                oc.aoqj(aab);
            }

            oc.aoqt(UnityEngine.Random.Range(0, 360));
            aac = 0;
        }

        public override void __n452ba1ddef80246c48be7690()
        {
            base.__n452ba1ddef80246c48be7690();
        }

        public override void __ne77b9a9ae9e30b0dbdb6f510()
        {
            if (!od())
            {
                return;
            }
            // Below the floor z*agxh, the bounce count rises, speed is scaled by 0.618 and y is
            // reversed: (100, -200, 50) becomes (61.8, 123.6, 30.9).
            if (oc.position.y < oc.position.z * LevelConstants.agxh)
            {
                aac = aac + 1;
                aaa = aaa * 0.618f;
                aaa.y = -aaa.y;
                oc.aopr(oc.position.z * LevelConstants.agxh);
            }
            oc.position = oc.position + (aaa * UnityEngine.Time.deltaTime);
            // The y speed drops by 4000 per second, applied after this frame's move.
            aaa.y -= 4000f * UnityEngine.Time.deltaTime;
            if (aaa.x > 0f)
            {
                oc.aoqz(aad * UnityEngine.Time.deltaTime);
            }
            else
            {
                oc.aoqw(aad * UnityEngine.Time.deltaTime);
            }

            if (oc.localScale.x < aab)
            {
                // Grows 5.2 per second and is clamped at aab, so it never overshoots the target.
                float scale = oc.localScale.y + 5.2f * UnityEngine.Time.deltaTime;
                oc.aoqi(scale);
                oc.aoqj(scale);
                if (oc.localScale.x >= aab)
                {
                    oc.aoqi(aab);
                    oc.aoqj(aab);
                }
            }
        }

        public override bool __n2f0fd1e89b8de1d57292742e()
        {
            if (!od())
            {
                return false;
            }
            if (aac >= aae)
            {
                return true;
            }
            return false;
        }



    }


}
