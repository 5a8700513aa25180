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
            rgx = 805315072;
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
            NPC_340.rhc = NPC_350_Data.efw(nextPlaceID);
            NPC_340.rhd = 40f;
            NPC_340.rhe = 1100f;
            NPC_340.rhf = 50f;
            NPC_340.rhh = 20f;
            NPC_340.rhi = 3f;
            NPC_340.rhj = 2f;
            odn = NPC_350_Data.ega(nextPlaceID);
            rho = 0f;
            rhn = 0.5f;
            // Fields set above are read during Init; rhr and odn are assigned again after it, so
            // values Init may overwrite are restored.
            Init(entityObject, 805315072, entityID, level, entityTypeId, actionIDs, changeInts, changeFloats, changeBooleans, changeLevels, mecanim, alwaysActive, followType);
            rhr = NPC_350_Data.efx(nextPlaceID);
            odn = NPC_350_Data.ega(nextPlaceID);
            // When Has23 holds, the per-place values for rhr, rhi and rhc are replaced by entries
            // keyed by ofb.
            if (Has23())
            {
                rhr = UniqueNPCData.iyd(ofb);
                NPC_340.rhi = UniqueNPCData.iwq[ofb];
                NPC_340.rhc = UniqueNPCData.apgv(ofb);
            }
            // Built after Init and the Has23 override, so the scaled value rhr * obs uses the
            // final rhr.
            rhq = new XPer(rhr * obs, false, new Action<float, float, float>(MonoBasicLevel.levelManager.arnf().agyd));
            rhv = string.Empty;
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
            rha = "BaseLayer.NPC_350Attack_1";
            rhb = "BaseLayer.NPC_350Attack_2";
            rhk = "BaseLayer.NPC_350Shoot_1";
            rhl = "BaseLayer.NPC_350Shoot_Loop";
            rhm = "BaseLayer.NPC_350Shoot_2";
            GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/NPC340Laser")) as GameObject;
            AudioSource audioSource = gameObject.GetComponent<AudioSource>();
            audioSource.loop = false;
            oax.Add(audioSource);
            base.FollowPlayer(isClient);
            rhx = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/Particle/ShieldEffect")) as GameObject);
            // The shield effect is placed at the root position before parenting, then shrunk to
            // zero scale and shifted locally, so it starts hidden.
            rhx.transform.position = oar.position;
            rhx.transform.parent = oar.Find("BodyRoot/UpBody/Shiled/Shiled_J");
            rhx.transform.localScale = Vector3.zero;
            rhx.transform.localPosition += new Vector3(0f, -80f, 1f);
            // Find returns null if the child is missing, so this line throws unless the model has
            // an NPC_350_Glow child.
            rht = oap.transform.Find("NPC_350_Glow").renderer.material;
            rhu = 0f;
            rhp = null;
            rhw = NPC_350_Data.efh;
        }

        /// <summary>
        /// Runs the three-stage look state: rhs 0 is the normal look, 1 is after the half-health
        /// change, 2 is dead with the shield hidden.
        /// </summary>
        protected override void CheckDead()
        {
            if (!rhq.IfDead())
            {
                // The rhs == 0 guard means the UV swap runs once, the first time health is at or
                // below half.
                if (rhq.GetPercentage() <= 0.5f && rhs == 0)
                {
                    rhs = 1;
                    // Writing sharedMesh changes the mesh asset itself, so every renderer sharing
                    // it shows the new UVs.
                    Mesh sharedMesh = (oap.transform.Find("NPC_Skin").GetComponent<Renderer>() as SkinnedMeshRenderer).sharedMesh;
                    Vector2[] uv = sharedMesh.uv;
                    // Four UVs starting at index 68 are overwritten; the mesh must have at least
                    // 72 UVs, and efu at least 4 entries.
                    for (int i = 0; i < 4; i++)
                    {
                        uv[68 + i] = NPC_350_Data.efu[i];
                    }
                    sharedMesh.uv = uv;
                }
                if (rhu > 0f)
                {
                    if (rht)
                    {
                        rhu -= Time.deltaTime;
                        // Alpha peaks halfway through the countdown: with rhu 0.5 the alpha is 1,
                        // and with rhu 1 or 0 it is 0. This gives a fade in and out over one
                        // second when rhu starts at 1.
                        rht.color = new Color(1f, 1f, 1f, 1f - 2f * Mathf.Abs(rhu - 0.5f));
                    }
                }
                // The emitter is first told to stop; it is returned with zk(7, ...) only once no
                // particles remain alive, so existing particles finish.
                if (rhz != null)
                {
                    if (ria > 0f)
                    {
                        ria -= Time.deltaTime;
                    }
                    else
                    {
                        if (rhz.GetParticleEmitter().particleSystem.IsAlive())
                        {
                            rhz.GetParticleEmitter().particleSystem.Stop();
                        }
                        else
                        {
                            MonoBasicLevel.levelManager.arnt().zk(7, rhz);
                            rhz = null;
                        }
                    }
                }
            }
            else if (rhs != 2)
            {
                // Setting rhs to 2 makes the shield teardown run only once after death.
                rhs = 2;
                ohs.SetBool("Shild", false);
                oar.Find("BodyRoot/UpBody/Shiled/Shiled_J").localScale = new Vector3(0f, 0f, 0f);
                oar.Find("BodyRoot/UpBody/Shiled/ShiledDecorate/ShiledDecorate_Up/ShiledDecorate_Up_J").localScale = new Vector3(0f, 0f, 0f);
                oar.Find("BodyRoot/UpBody/Shiled/ShiledDecorate/ShiledDecorate_Down/ShiledDecorate_Down_J").localScale = new Vector3(0f, 0f, 0f);
            }
        }

        public override BaseNPC Clone()
        {
            NPC_350 nPC_ = base.Clone() as NPC_350;
            // The clone receives a value taken from this instance's rhq.
            nPC_.aplq().acpr(rhq.acpo());
            return nPC_;
        }
    }
}
