/*
 * Sets up a stage-scaled archer enemy that builds on NPC_110 and runs a timed two-arrow volley.
 * The constructor fills the inherited stats, animation names and timings. Values that vary by
 * stage come from NPC_240_Data via the current stage id. It then calls quc with this type's
 * resource id, appends a bow-draw sound and an arrow-shot sound to oax, and calls the reset
 * routine with the born flag. The attack method counts odq down from odo[5] and releases one
 * volley partway through. When odq reaches zero it hands control back through odp, qti and qtk.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace QuavaVan
{
    public class NPC_240 : NPC_110
    {
        public NPC_240(
        GameObject NPCModel, int entityId, int Level, bool _born,int _deadeffect, List<int> resID, List<int> animID ,List<int> latestID, List<int> forgeID, List<int> drawing
        ,bool _animatorenable, bool _rotate180, int _NPCWeapid
        ) :
            base()
        {
            int stageID = MonoBasicLevel.levelManager.aroz();
            qsy = 805312256;
            qsz = "NPC_110Run";
            qta = "NPC_110Hit";
            qtb = "NPC_110NearAttack";
            qtc = "NPC_110FarAttack";
            qtd = "NPC_110TakeArrow";
            // One roll picks the death clip for the instance's lifetime. Below 0.1 gives Die_3
            // (10%), 0.1 up to 0.55 gives Die_2 (45%), and anything else gives Die_1 (45%).
            float type1 = UnityEngine.Random.value;
            if (type1 < 0.1f)
            {
                qte = "NPC_110Die_3";
            }
            else if (type1 < 0.55)
            {
                qte = "NPC_110Die_2";
            }
            else
            {
                qte = "NPC_110Die_1";
            }
            qtf = "NPC_110Born";
            oba = 60;
            obb = NPC_240_Data.dgn(stageID);
            obc = 100;
            obd = 50f;
            obe = 50f;
            obf = 120f;
            obg = 1f;
            obh = 866f;
            obm = NPC_240_Data.apdy(stageID);qtn = 0.11f;
            qto = 90f;
            qtp = 65f;
            qtq = 100f;
            qtr = 0.8f;
            qts = 800f;
            qtt = NPC_240_Data.dgo(stageID);
            // qtu, qtx and qty are written through the NPC_110 type name, so they are static. The
            // values written by the most recently built instance are the ones every
            // NPC_110-derived enemy reads, including the attack method below.
            NPC_110.qtu = NPC_240_Data.dgq(stageID);qtv = 0.834f;
            qtw = NPC_240_Data.dgr(stageID);
            NPC_110.qtx = 900f;
            NPC_110.qty = 300f;
            odn = NPC_240_Data.dgp(stageID);

            // Runs after every stat field is filled, so the base setup sees the stage values
            // rather than defaults.
            this.quc(
                NPCModel, 805312256, entityId, Level, _deadeffect, resID, animID, latestID, forgeID, drawing, _animatorenable, _rotate180, _NPCWeapid
            );

            AudioSource bowDrawSound = (GameObject.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/BowDraw")) as GameObject).GetComponent<AudioSource>();
            bowDrawSound.loop = false;
            oax.Add(bowDrawSound);

            AudioSource arrowFireSound = (GameObject.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPC/ArrowShot")) as GameObject).GetComponent<AudioSource>();
            arrowFireSound.loop = false;
            oax.Add(arrowFireSound);

            // odo[5] is the full attack length that the attack method counts down from. It is
            // overwritten on the next line, so 1.916 seconds is the value actually used.
            odo = new float[] {0.6f, 0f, 0f, 3.4f, 0f, 0f};
            odo[5] = 1.916f;

            this.__naf6e7a8f6997348343d9e0e7(_born);

            // Scales the arrow spawn offset qua, which the attack method adds to or subtracts from
            // the body position, so special variants launch arrows 30% farther from their origin.
            if (this.__nd06c8c4e25bc1b0d9a54de5e())
            {
                qua *= 1.3f;
            }
        }

        protected override void __n7eddc22b5fb2e3edcb7fbd4f()
        {
            if (!HasMoveTarget())
            {
                return;
            }

            Vector3 targetPosition = odv.__nbd4fc42a21f1f860a1030e6e();

            // Exact float equality is true only on the first tick after odq was set to odo[5].
            // Once odq is decremented it never matches again in this cycle, so the flags and the
            // hand particle are set up once per attack.
            if (odq == odo[5])
            {
                qtj = true;
                qtl = false;

                oar.Find("NPC_10/UpBody/RightArm/RightHand/Arrow/Arrow 1/FireParticle").particleEmitter.emit = true;
            }

            odq -= Time.deltaTime;

            // With odo[5] = 1.916 and qtv = 0.834, Frame2 is about 0.318. The volley therefore
            // leaves after roughly 1.6 seconds of the 1.916-second attack, and qtl stops it from
            // firing again on later ticks.
            float Frame2 = odo[5] * (1 - qtv);
            if (odq < Frame2 && !qtl)
            {
                qtl = true;

                // Fires two arrows. Index 0 goes straight at the aim point. Index 1 is offset on x
                // and z by 0 to 149 units each, with a random sign per axis.
                for (int arrowIndex = 0; arrowIndex < 2; arrowIndex++)
                {
                    Vector3 spread = new Vector3(
                        Mathf.Sign(UnityEngine.Random.value - 0.5f) * UnityEngine.Random.Range(0, 150),
                        0f,
                        Mathf.Sign(UnityEngine.Random.value - 0.5f) * UnityEngine.Random.Range(0, 150));
                    if (arrowIndex == 0)
                    {
                        spread = Vector3.zero;
                    }

                    // When localScale.x is positive, shots head toward −x. A target more than qty
                    // (300) units on that side is aimed at directly; otherwise the arrow goes to a
                    // fixed point qty units ahead at the archer's own z. The else branch mirrors
                    // this for the other facing.
                    if (oar.localScale.x > 0f)
                    {
                        if (odv.__nbd4fc42a21f1f860a1030e6e().x - oar.position.x + NPC_110.qty < 0f)
                        {
                            MonoBasicLevel.levelManager.arnr().agvv(
                                (int)oar.position.x + (int)qua.x, (int)qua.y, oar.position.z + qua.z, qub,
                                (int)(targetPosition.x + spread.x), (int)(targetPosition.z + spread.z),
                                qtw, (float)obq, this, oam);
                        }
                        else
                        {
                            MonoBasicLevel.levelManager.arnr().agvv(
                                (int)oar.position.x + (int)qua.x, (int)qua.y, oar.position.z + qua.z, qub,
                                (int)(oar.position.x - NPC_110.qty + spread.x), (int)(oar.position.z + spread.z),
                                qtw, (float)obq, this, oam);
                        }
                    }
                    else
                    {
                        if (odv.__nbd4fc42a21f1f860a1030e6e().x - oar.position.x - NPC_110.qty > 0f)
                        {
                            MonoBasicLevel.levelManager.arnr().agvv(
                                oar.position.x - qua.x, qua.y, oar.position.z + qua.z, qub,
                                (int)(targetPosition.x + spread.x), (int)(targetPosition.z + spread.z),
                                qtw, (float)obq, this, oam);
                        }
                        else
                        {
                            MonoBasicLevel.levelManager.arnr().agvv(
                                oar.position.x - qua.x, qua.y, oar.position.z + qua.z, qub,
                                (int)(oar.position.x + NPC_110.qty + spread.x), (int)(oar.position.z + spread.z),
                                qtw, (float)obq, this, oam);
                        }
                    }
                }
            }

            // End of the attack: the particle is switched off and odq is reset from odo[1]. qti
            // takes the shared NPC_110.qtu value, and odp and qtk are set for the next state.
            if (odq <= 0)
            {
                oar.Find("NPC_10/UpBody/RightArm/RightHand/Arrow/Arrow 1/FireParticle").particleEmitter.emit = false;

                odp = 1;
                odq = odo[1];
                qti = NPC_110.qtu;
                qtk = true;
            }
        }
    }
}
