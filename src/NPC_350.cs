using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class NPC_350 : NPC_340
    {
        public NPC_350(GameObject entityObject, int entityID, int level, bool isClient, int entityTypeId, List<int> actionIDs, List<int> changeInts, List<int> changeFloats, List<int> changeBooleans, List<int> changeLevels, bool mecanim, bool alwaysActive, int followType)
        {
            int nextPlaceID = MonoBasicLevel.levelManager.aroz();
            typeFlags = 805315072;
            oba = 60;
            obb = NPC_350_Data.efy(nextPlaceID);
            obd = 66f;
            obe = 66f;
            obf = 120f;
            obg = 1f;
            obh = 866f;
            obm = NPC_350_Data.apel(nextPlaceID);
            odi = 0.11f;
            odj = 45f;
            odk = 100f;
            ode = 0.8f;
            odf = 90f;
            odl = 800f;
            odm = NPC_350_Data.efz(nextPlaceID);
            obc = 100;
            laserDamage = NPC_350_Data.efw(nextPlaceID);
            NPC_340.laserThickness = 40f;
            NPC_340.laserLength = 1100f;
            NPC_340.laserForce = 50f;
            NPC_340.laserDepthRange = 20f;
            laserInterval = 3f;
            NPC_340.laserDuration = 2f;
            odn = NPC_350_Data.ega(nextPlaceID);
            laserHitTimer = 0f;
            laserTimer = 0.5f;
            // Fields set above are read during Init; shieldLifeRate and odn are assigned again
            // after it, so
            // values Init may overwrite are restored.
            Init(entityObject, 805315072, entityID, level, entityTypeId, actionIDs, changeInts, changeFloats, changeBooleans, changeLevels, mecanim, alwaysActive, followType);
            shieldLifeRate = NPC_350_Data.efx(nextPlaceID);
            odn = NPC_350_Data.ega(nextPlaceID);
            // When Has23 holds, the per-place values for shieldLifeRate, laserInterval and
            // laserDamage are replaced by entries keyed by ofb.
            if (Has23())
            {
                shieldLifeRate = UniqueNPCData.GetAttackSpeed(ofb);
                laserInterval = UniqueNPCData.iwq[ofb];
                laserDamage = UniqueNPCData.GetAttack(ofb);
            }
            // Built after Init and the Has23 override, so the scaled value shieldLifeRate * obs
            // uses the final shieldLifeRate.
            shieldLife = new XPer(shieldLifeRate * obs, false, new Action<float, float, float>(MonoBasicLevel.levelManager.arnf().agyd));
            extraText = string.Empty;
            odo = new float[]
            {
                0.833f,
                0f,
                0f,
                3.4f,
                0.49f,
                0f
            };
            oht = "BaseLayer.NPC_350Born";
            ohu = "BaseLayer.NPC_350Run";
            ohw = "BaseLayer.NPC_350Die";
            attack1StateName = "BaseLayer.NPC_350Attack_1";
            attack2StateName = "BaseLayer.NPC_350Attack_2";
            shoot1StateName = "BaseLayer.NPC_350Shoot_1";
            shootLoopStateName = "BaseLayer.NPC_350Shoot_Loop";
            shoot2StateName = "BaseLayer.NPC_350Shoot_2";
            GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/NPC340Laser")) as GameObject;
            AudioSource audioSource = gameObject.GetComponent<AudioSource>();
            audioSource.loop = false;
            oax.Add(audioSource);
            base.FollowPlayer(isClient);
            shieldEffect = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/Particle/ShieldEffect")) as GameObject);
            // The shield effect is placed at the root position before parenting, then shrunk to
            // zero scale and shifted locally, so it starts hidden.
            shieldEffect.transform.position = oar.position;
            shieldEffect.transform.parent = oar.Find("BodyRoot/UpBody/Shiled/Shiled_J");
            shieldEffect.transform.localScale = Vector3.zero;
            shieldEffect.transform.localPosition += new Vector3(0f, -80f, 1f);
            // Find returns null if the child is missing, so this line throws unless the model has
            // an NPC_350_Glow child.
            glowMaterial = oap.transform.Find("NPC_350_Glow").renderer.material;
            glowTimer = 0f;
            bossLaserEffect = null;
            laserColor = NPC_350_Data.efh;
        }

        /// <summary>
        /// Runs the three-stage look state: shieldStage 0 is the normal look, 1 is after the
        /// half-health
        /// change, 2 is dead with the shield hidden.
        /// </summary>
        protected override void CheckDead()
        {
            if (!shieldLife.IfDead())
            {
                // The shieldStage == 0 guard means the UV swap runs once, the first time health
                // is at or
                // below half.
                if (shieldLife.GetPercentage() <= 0.5f && shieldStage == 0)
                {
                    shieldStage = 1;
                    // The UVs are written into a copy of the mesh owned by this renderer, so other
                    // renderers sharing the original asset keep their look.
                    SkinnedMeshRenderer skinRenderer = oap.transform.Find("NPC_Skin").GetComponent<Renderer>() as SkinnedMeshRenderer;
                    Mesh sharedMesh = UnityEngine.Object.Instantiate(skinRenderer.sharedMesh) as Mesh;
                    Vector2[] uv = sharedMesh.uv;
                    // Four UVs starting at index 68 are overwritten; the mesh must have at least
                    // 72 UVs, and efu at least 4 entries.
                    for (int i = 0; i < 4; i++)
                    {
                        uv[68 + i] = NPC_350_Data.efu[i];
                    }
                    sharedMesh.uv = uv;
                    skinRenderer.sharedMesh = sharedMesh;
                }
                if (glowTimer > 0f)
                {
                    if (glowMaterial)
                    {
                        glowTimer -= Time.deltaTime;
                        // Alpha peaks halfway through the countdown: with glowTimer 0.5 the alpha is 1,
                        // and with glowTimer 1 or 0 it is 0. This gives a fade in and out over one
                        // second when glowTimer starts at 1.
                        glowMaterial.color = new Color(1f, 1f, 1f, 1f - 2f * Mathf.Abs(glowTimer - 0.5f));
                    }
                }
                // The emitter is first told to stop; it is returned with zk(7, ...) only once no
                // particles remain alive, so existing particles finish.
                if (laserChargeParticle != null)
                {
                    if (laserChargeTime > 0f)
                    {
                        laserChargeTime -= Time.deltaTime;
                    }
                    else
                    {
                        if (laserChargeParticle.GetTransform().particleSystem.IsAlive())
                        {
                            laserChargeParticle.GetTransform().particleSystem.Stop();
                        }
                        else
                        {
                            MonoBasicLevel.levelManager.arnt().zk(7, laserChargeParticle);
                            laserChargeParticle = null;
                        }
                    }
                }
            }
            else if (shieldStage != 2)
            {
                // Setting shieldStage to 2 makes the shield teardown run only once after death.
                shieldStage = 2;
                ohs.SetBool("Shild", false);
                oar.Find("BodyRoot/UpBody/Shiled/Shiled_J").localScale = new Vector3(0f, 0f, 0f);
                oar.Find("BodyRoot/UpBody/Shiled/ShiledDecorate/ShiledDecorate_Up/ShiledDecorate_Up_J").localScale = new Vector3(0f, 0f, 0f);
                oar.Find("BodyRoot/UpBody/Shiled/ShiledDecorate/ShiledDecorate_Down/ShiledDecorate_Down_J").localScale = new Vector3(0f, 0f, 0f);
            }
        }

        public override BaseNPC Clone()
        {
            NPC_350 nPC_ = base.Clone() as NPC_350;
            // The clone receives a value taken from this instance's shieldLife.
            nPC_.GetShieldLife().SetCur(shieldLife.GetCurrent());
            return nPC_;
        }
    }
}
