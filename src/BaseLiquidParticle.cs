/*
 * A pooled liquid drop that flies on a random ballistic path and, once it crosses a
 * depth-dependent floor line, hands over to a second "floor" object that stays for a fixed time.
 * The constructor makes a private copy of the floor template alongside the base particle and,
 * under one combined condition, swaps textures on known child objects. Launch activates the drop
 * and draws its velocity and scales from ParticleData ranges. UpdateParticle then moves, turns and
 * grows the drop each frame until it lands, and afterwards only counts down floorTimer. IsFinished
 * turns true when that countdown has run out.
 */
namespace QuavaVan
{
    using System;
    using UnityEngine;

    public class BaseLiquidParticle : BaseParticle
    {
        /// <summary>
        /// Owned by this particle: created in the constructor and destroyed in Destroy.
        /// </summary>
        protected UnityEngine.Transform floorParticle;
        /// <summary>
        /// World units per second; while airborne, y loses 4000 per second.
        /// </summary>
        protected UnityEngine.Vector3 velocity;
        protected float targetScale;
        /// <summary>
        /// Set to 1.5 on landing and counted down by deltaTime; landed switches UpdateParticle from
        /// flight to countdown.
        /// </summary>
        protected float floorTimer;
        protected bool landed;

        public BaseLiquidParticle(UnityEngine.Transform template, int type, int id, UnityEngine.Transform floorTemplate) : base(template, type, id)
        {
            // Each particle gets its own floor copy, so every pooled drop can leave a mark of its
            // own.
            this.floorParticle = UnityEngine.Object.Instantiate(floorTemplate) as UnityEngine.Transform;
            this.floorParticle.aops(-10000f);
            // Only when all three checks hold are the two textures loaded and written. Matching is
            // by the instance name, which Instantiate gives a "(Clone)" suffix; any other name
            // leaves the textures unchanged.
            if (SPGeneralLogic.IsKorea() && (!AudioGeneralLogicV2.IsBloodOff() && (GlobalVars.atw != 10)))
            {
                Texture2D mainTexture = AssetBundleManager.abl().apbh("Restrict/Blood_V2_05") as Texture2D;
                UnityEngine.Texture2D alphaTexture = AssetBundleManager.abl().apbh("Restrict/Blood_V2_05_Alpha") as UnityEngine.Texture2D;
                string name = this.particle.name;
                switch (name)
                {
                    case "SingleBlood_01(Clone)":
                        this.particle.transform.Find("SingleBlood_01_P").renderer.material.SetTexture("_MainTex", mainTexture);
                        this.particle.transform.Find("SingleBlood_01_P").renderer.material.SetTexture("_AlphaTex", alphaTexture);
                        break;

                    case "SingleBlood_02(Clone)":
                        this.particle.transform.Find("SingleBlood_02_P").renderer.material.SetTexture("_MainTex", mainTexture);
                        this.particle.transform.Find("SingleBlood_02_P").renderer.material.SetTexture("_AlphaTex", alphaTexture);
                        break;

                    case "MeatBlood_01(Clone)":
                        this.particle.transform.Find("MeatBlood_01_P").renderer.material.SetTexture("_MainTex", mainTexture);
                        this.particle.transform.Find("MeatBlood_01_P").renderer.material.SetTexture("_AlphaTex", alphaTexture);
                        break;
                }
                // The same texture swap for the floor copy, matched on its own instance name.
                name = this.floorParticle.name;
                switch (name)
                {
                    case "FloorBlood(Clone)":
                        this.floorParticle.transform.Find("FloorBlood_01_P").renderer.material.SetTexture("_MainTex", mainTexture);
                        this.floorParticle.transform.Find("FloorBlood_01_P").renderer.material.SetTexture("_AlphaTex", alphaTexture);
                        break;

                    case "FloorMeatBlood(Clone)":
                        this.floorParticle.transform.Find("FloorMeatBlood_01_P").renderer.material.SetTexture("_MainTex", mainTexture);
                        this.floorParticle.transform.Find("FloorMeatBlood_01_P").renderer.material.SetTexture("_AlphaTex", alphaTexture);
                        break;
                }
            }
            this.velocity = new UnityEngine.Vector3(0f, 0f, 0f);
            this.targetScale = 1f;
            this.floorTimer = 0f;
            this.landed = false;
        }

        public override void Destroy()
        {
            // The floor copy is destroyed here because base.Destroy only handles the drop itself.
            UnityEngine.Object.Destroy(this.floorParticle.gameObject);
            this.floorParticle = null;
            base.Destroy();
        }

        public void Launch(UnityEngine.Vector3 position, bool flip, int horizontalIndex, int verticalIndex)
        {
            base.Activate(position);
            // Each axis is drawn uniformly between the x and y of a range. The horizontal and
            // vertical ranges are picked by index, so both indices must be valid for
            // ParticleData.hmn and hmo; the depth range is always hmp.
            this.velocity = new UnityEngine.Vector3(UnityEngine.Random.Range(ParticleData.hmn[horizontalIndex].x, ParticleData.hmn[horizontalIndex].y), UnityEngine.Random.Range(ParticleData.hmo[verticalIndex].x, ParticleData.hmo[verticalIndex].y), UnityEngine.Random.Range(ParticleData.hmp.x, ParticleData.hmp.y));
            // flip mirrors only the horizontal direction; vertical and depth speeds stay as drawn.
            if (flip)
            {
                this.velocity.x = -this.velocity.x;
            }
            UnityEngine.Vector2 vector = ParticleData.hmr;
            // The starting scale goes to both aoqi and aoqj. When targetScale is drawn at or below
            // it, the growth step in UpdateParticle never runs, and the drop keeps this scale.
            float scale = UnityEngine.Random.Range(vector.x, ParticleData.hmr.y);
            this.particle.aoqi(scale);
            this.particle.aoqj(scale);
            this.targetScale = UnityEngine.Random.Range(ParticleData.hmq.x, ParticleData.hmq.y);
            // Clearing these puts a reused particle back into flight mode.
            this.floorTimer = 0f;
            this.landed = false;
        }

        public override void Deactivate()
        {
            base.Deactivate();
            // The floor copy gets the same aops(-10000f) call that base.Deactivate gives the drop,
            // so a mark left by an earlier landing is treated the same way.
            this.floorParticle.aops(-10000f);
        }

        public override void UpdateParticle()
        {
            if (base.IsActive())
            {
                // Once landed, each frame only subtracts deltaTime from the 1.5-second timer.
                // IsFinished reports true as soon as it reaches zero or below.
                if (this.landed && (this.floorTimer > 0f))
                {
                    this.floorTimer -= Time.deltaTime;
                }
                else
                {
                    Vector3 position = this.particle.position;
                    // The floor height scales with depth: the drop lands when y falls below z
                    // times LevelConstants.agxh.
                    if (position.y < (this.particle.position.z * LevelConstants.agxh))
                    {
                        // The mark takes the drop's position and x scale; the drop itself then
                        // gets aops(-10000f).
                        this.floorParticle.position = this.particle.position;
                        this.floorParticle.aoqi(this.particle.localScale.x);
                        this.floorParticle.aoqj(this.particle.localScale.x);
                        this.particle.aops(-10000f);
                        this.floorTimer = 1.5f;
                        this.landed = true;
                    }
                    else
                    {
                        // Position moves with this frame's velocity before gravity is applied. At
                        // 60 frames per second, vy falls by about 66.7 per frame.
                        this.particle.position += this.velocity * Time.deltaTime;
                        this.velocity.y += -4000f * Time.deltaTime;
                        UnityEngine.Vector3 from = new UnityEngine.Vector3(this.velocity.x, this.velocity.y, 0f);
                        // Vector3.Angle is unsigned (0 to 180), so the sign comes from the
                        // horizontal direction. For example, velocity (1, 0) gives 90 and
                        // aoqt(-90), while (-1, 0) gives aoqt(90).
                        if (this.velocity.x > 0f)
                        {
                            this.particle.aoqt(-UnityEngine.Vector3.Angle(UnityEngine.Vector3.up, from));
                        }
                        else
                        {
                            this.particle.aoqt(UnityEngine.Vector3.Angle(UnityEngine.Vector3.up, from));
                        }
                        UnityEngine.Vector3 localScale = this.particle.localScale;
                        // Growth is 5.2 per second, capped at targetScale. From 0.5 toward 1 at 60
                        // frames per second, it adds about 0.087 per frame; on the sixth frame it
                        // overshoots and is clamped to 1.
                        if (localScale.x < this.targetScale)
                        {
                            UnityEngine.Vector3 currentScale = this.particle.localScale;
                            float f = currentScale.y + (5.2f * Time.deltaTime);
                            this.particle.aoqi(f);
                            this.particle.aoqj(f);
                            if (this.particle.localScale.x >= this.targetScale)
                            {
                                this.particle.aoqi(this.targetScale);
                                this.particle.aoqj(this.targetScale);
                            }
                        }
                    }
                }
            }
        }

        public override bool IsFinished()
        {
            // Inactive drops and drops still in flight never count as finished.
            if (!base.IsActive())
            {
                return false;
            }
            if (this.landed)
            {
                return (this.floorTimer <= 0f);
            }
            return false;
        }
    }
}
