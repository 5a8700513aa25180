/*
 * Sets up a stage-scaled NPC_130-based enemy that can apply a fragile or weak effect and exposes
 * its rates through IFragiler and IWeaker. The constructor reads stats and effect values from
 * NPC_260_Data for the current stage and calls qxf with this type's resource id. It then builds a
 * flasher and a hidden action particle, sets timings, runs the reset routine and appends a magic
 * sound to oax. On each use of its action, the override picks ability 16 or 17 at even odds and
 * sends it to a target chosen by the enemy's state and the primary player. It then defers to the
 * base action.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class NPC_260 : NPC_130, IFragiler, IWeaker
    {
        protected const float npcTypeValue = 260f;
        protected float fragileRate;
        protected float fragileDuration;
        protected float weakRate;
        protected float weakDuration;

        public NPC_260(
        GameObject NPCModel, int entityId, int Level, bool _born,int _deadeffect, List<int> resID, List<int> animID, List<int> latestID, List<int> forgeID, List<int> drawing
        ,bool _animatorenable, bool _rotate180, int _NPCWeapid
        ) :
            base()
        {
            int stageID = MonoBasicLevel.levelManager.aroz();
            qwh = 805312768;
            qwi = "NPC_130Run";
            qwj = "NPC_130Hit";
            qwk = "NPC_130Act";

            float type1 = UnityEngine.Random.value;
            if (type1 < 0.1f)
            {
                qwl = "NPC_130Die_3";
            }
            else if (type1 < 0.55)
            {
                qwl = "NPC_130Die_2";
            }
            else
            {
                qwl = "NPC_130Die_1";
            }
            qwn = "NPC_130Born";

            oba = 60;
            obb = NPC_260_Data.dkg(stageID);
            obc = 100;
            obd = 66f;
            obe = 66f;
            obf = 120f;
            obg = 1f;
            obh = 866f;
            obm = NPC_260_Data.apea(stageID);
            odn = NPC_260_Data.dkh(stageID);
            // qwq and qws are static on NPC_130. Every NPC_130-derived enemy shares the values
            // written by the latest constructor, including the special-variant override further
            // down.
            NPC_130.qwq = 5f;
            NPC_130.qws = 1.6f;
            qwu = NPC_260_Data.djz(stageID);
            qwv = NPC_260_Data.dka(stageID);
            fragileRate = NPC_260_Data.dkb(stageID);
            fragileDuration = NPC_260_Data.dkc(stageID);
            weakRate = NPC_260_Data.dkd(stageID);
            weakDuration = NPC_260_Data.dke(stageID);
            qww = NPC_260_Data.dkf(stageID);

            this.qxf(
                NPCModel, 805312768, entityId, Level, _deadeffect, resID, animID, latestID, forgeID, drawing, _animatorenable, _rotate180, _NPCWeapid
            );

            qxb = new Flasher(this.__n5aed7c4675fb4d97c356f668(), qxc, 0.3f, 0.66667f, 0.3f, 1);

            qxd = GameObject.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/NPC130ActParticle")) as GameObject;
            qxe = qxd.particleEmitter;
            qxe.emit = false;
            qxd.renderer.materials[0].renderQueue = 3100;
            qxd.transform.parent = oar;

            odo = new float[] {0.6f, 6f, 0f, 3f, 1.667f};

            if (this.__nd06c8c4e25bc1b0d9a54de5e())
            {
                // Special variants raise the shared qwq to the larger of their iwq entry and
                // odo[4] + 1, which is 2.667. An entry of 2 gives 2.667, and an entry of 5 gives
                // 5.
                NPC_130.qwq = UniqueNPCData.iwq[ofb] > odo[4] + 1 ? UniqueNPCData.iwq[ofb] : odo[4] + 1;
            }

            this.__naf6e7a8f6997348343d9e0e7(_born);

            odv = null;

            AudioSource audio1 = (GameObject.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPCEffect/MagicSound")) as GameObject).GetComponent<AudioSource>();
            audio1.loop = false;
            oax.Add(audio1);
        }

        /// <summary>
        /// Values above 0.5 choose ability 16 and the rest choose 17. The target is EntityData.nvb
        /// when the first check holds. Otherwise it is the primary player, if one exists and passes
        /// its check, and failing both it is EntityData.nvh. The base action always runs
        /// afterwards.
        /// </summary>
        protected override void __ne9619023f7ad0507ccc2f44d()
        {
            int abilityid = UnityEngine.Random.value > 0.5 ? 16 : 17;

            if (this.__n025988bb70dbf30b6dc64ff8())
            {
                InteractiveManager.nyy(this, EntityData.nvb, new int[] { abilityid });
            }
            else
            {
                BasicPlayer primaryPlayer = MonoBasicLevel.levelManager.arnk();

                if (primaryPlayer != null && primaryPlayer.__ne7cf46a078fed4fafd0b5e3a())
                {
                    InteractiveManager.apis(this, primaryPlayer, new int[] { abilityid });
                }
                else
                {
                    InteractiveManager.nyy(this, EntityData.nvh, new int[] { abilityid });
                }
            }

            base.__ne9619023f7ad0507ccc2f44d();
        }

        /// <summary>
        /// Returns a fixed 1 rather than a stage value, unlike the rate and duration getters.
        /// </summary>
        public float __nd164c52bd61f51fbc290533b()
        {
            return 1;
        }

        public float __nae1a37cd03b1a14adcd21616()
        {
            return fragileRate;
        }

        public float __n57589bce2c19b8f1fe68accf()
        {
            return fragileDuration;
        }

        /// <summary>
        /// Also fixed at 1, mirroring the fragile counterpart above.
        /// </summary>
        public float __na54ea6ca6463b21207d1c74c()
        {
            return 1;
        }

        public float __n5692a83b2b71e9efce4fa23a()
        {
            return weakRate;
        }

        public float __n7b8cedd02dc269dabcb39249()
        {
            return weakDuration;
        }
    }
}
