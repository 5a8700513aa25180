/*
 * Sets up a stage-scaled NPC_120-based enemy that also exposes healing values through IHealer. The
 * constructor fills stats from NPC_250_Data for the current stage and calls qvr with this type's
 * resource id. It then builds a flasher and a hidden action particle parented to the body, sets
 * timings in odo, runs the reset routine, clears odv and appends a magic sound to oax. healPower
 * and healRate are stored once here and returned unchanged by the two getters at the end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class NPC_250 : NPC_120, IHealer
    {
        protected float healPower;
        protected float healRate;

        public NPC_250(
        GameObject NPCModel, int entityId, int Level, bool _born,int _deadeffect, List<int> resID, List<int> animID, List<int> latestID, List<int> forgeID, List<int> drawing
        ,bool _animatorenable, bool _rotate180, int _NPCWeapid
        ) :
            base()
        {
            int stageID = MonoBasicLevel.levelManager.aroz();
            qut = "NPC_120Run";
            quu = "NPC_120Hit";
            quv = "NPC_120Act";

            // Same death-clip odds as the other variants: 10% Die_3, 45% Die_2, 45% Die_1.
            float type1 = UnityEngine.Random.value;
            if (type1 < 0.1f)
            {
                quw = "NPC_120Die_3";
            }
            else if (type1 < 0.55f)
            {
                quw = "NPC_120Die_2";
            }
            else
            {
                quw = "NPC_120Die_1";
            }
            qux = "NPC_120Born";

            oba = 60;
            obb = NPC_250_Data.dik(stageID);
            obc = 100;
            obd = 125f;
            obe = 160f;
            obf = 120f;
            obg = 1f;
            obh = 866f;
            obm = NPC_250_Data.apdz(stageID);
            odn = NPC_250_Data.dil(stageID);
            this.qva = 5f;
            NPC_120.qvc = 1.66667f;
            qve = NPC_250_Data.die(stageID);
            qvf = NPC_250_Data.dif(stageID);
            qvg = NPC_250_Data.dig(stageID);
            qvh = NPC_250_Data.dih(stageID);
            healPower = NPC_250_Data.dii(stageID);
            healRate = NPC_250_Data.dij(stageID);

            this.qvr(
                NPCModel, 805312512, entityId, Level, _deadeffect, resID, animID, latestID, forgeID, drawing, _animatorenable, _rotate180, _NPCWeapid
            );

            // The flasher and the particle are built after qvr, once the model is set up. The
            // particle starts with emit off and is parented to oar so it follows the body; render
            // queue 3100 draws it in the transparent range.
            qvm = new Flasher(this.__n5aed7c4675fb4d97c356f668(), qvn, 0.3f, 0.66667f, 0.3f, 1);

            qvo = GameObject.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/NPC120ActParticle")) as GameObject;
            qvp = qvo.particleEmitter;
            qvp.emit = false;
            qvo.renderer.materials[0].renderQueue = 3100;
            qvo.transform.parent = oar;

            odo = new float[] {0.6f, 6f, 0f, 3f, 2f};

            if (this.__nd06c8c4e25bc1b0d9a54de5e())
            {
                // Special variants take the larger of their UniqueNPCData.iwq entry and odo[4] +
                // 1. With odo[4] = 2 the floor is 3, so an entry of 2.5 gives 3 and an entry of 4
                // gives 4.
                this.qva = UniqueNPCData.iwq[ofb] > odo[4] + 1 ? UniqueNPCData.iwq[ofb] : odo[4] + 1;
            }

            this.__naf6e7a8f6997348343d9e0e7(_born);

            // Cleared after the reset routine, so the enemy starts without a move target.
            odv = null;

            qvq = new int[] {27, 9};

            AudioSource audio1 = (GameObject.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPCEffect/MagicSound")) as GameObject).GetComponent<AudioSource>();
            audio1.loop = false;
            oax.Add(audio1);
        }

        /// <summary>
        /// Returns the stage value read from dii in the constructor.
        /// </summary>
        public float __n60a74ccd9a3eeb9ee39d0fbd()
        {
            return healPower;
        }

        /// <summary>
        /// Returns the stage value read from dij in the constructor.
        /// </summary>
        public float __ne48ad1d01f74999036479911()
        {
            return healRate;
        }
    }
}
