/*
 * Sets up an NPC_430Life1 subtype whose stats come from NPC_430_L2_Data, many of them looked up by
 * the level id from MonoBasicLevel.levelManager.aroz(). The constructor fills those fields, then
 * runs oir with the shared setup arguments, pik, face registration, pij and finally
 * __naf6e7a8f6997348343d9e0e7. That last call creates an NPC_430Life2_AI, links the
 * MonoNPC430Life1Script on oap back to this object, picks the starting state and sets render
 * queues under oar. Animator integer changes to 7 or 8 also call odx.kji(8).
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class NPC_430Life2 : NPC_430Life1
    {
        public NPC_430Life2(GameObject goNPC, int belongCampID, int modeState, bool isUpper, int tag, List<int> comboSkillList,
            List<int> idleSkillList, List<int> start_idleSkillList, List<int> birthSkillList, List<int> dieSkillList, bool needBorn, bool disableReborn, int ignoreCollisionMask)
        {
            pie = NPC_430_REBORN_STEP.DONE;
            
            int levelID = MonoBasicLevel.levelManager.aroz();
            oba = 60;
            obb = NPC_430_L2_Data.apfn(levelID);  
            obc = 100;
            obm = NPC_430_L2_Data.fwz(levelID);
            obf = 120f;
            obg = 1;
            obh = 866f;
            oiq = 5;
            pgw = new SafeFloat(NPC_430_L2_Data.apfo(levelID));
            pgx = new SafeFloat(NPC_430_L2_Data.fxb(levelID));
            pgy = new SafeFloat(NPC_430_L2_Data.fxc(levelID));
            pgz = new SafeFloat(NPC_430_L2_Data.fxd(levelID));
            pha = new SafeInt(NPC_430_L2_Data.apfp(levelID));
            phb = new SafeInt(NPC_430_L2_Data.apfq(levelID));
            phc = new SafeFloat(NPC_430_L2_Data.fxe(levelID));
            phd = new SafeFloat(NPC_430_L2_Data.fxf(levelID));
            phe = new SafeFloat(NPC_430_L2_Data.fxg(levelID));
            phf = new SafeFloat(NPC_430_L2_Data.fxh(levelID));
            phg = new SafeFloat(NPC_430_L2_Data.fxi(levelID));
            phh = new SafeFloat(NPC_430_L2_Data.fxj(levelID));
            phi = new SafeFloat(NPC_430_L2_Data.fxk(levelID));
            // Copies phh's value, so this line must come after phh is assigned.
            pgq = phh.value;
            phj = new SafeInt(NPC_430_L2_Data.fuu.value);
            phk = new SafeFloat(NPC_430_L2_Data.fuv.value);
            phl = new SafeFloat(NPC_430_L2_Data.fuw.value);
            phm = new SafeFloat(NPC_430_L2_Data.fux.value);
            phn = NPC_430_L2_Data.fuy;
            pho = NPC_430_L2_Data.fuz;
            php = new SafeFloat(NPC_430_L2_Data.fva.value);
            phq = NPC_430_L2_Data.fvb;
            phr = NPC_430_L2_Data.fvc;
            phs = NPC_430_L2_Data.fvd;
            pht = new SafeFloat(NPC_430_L2_Data.fve.value);
            phu = NPC_430_L2_Data.fvf;
            phv = NPC_430_L2_Data.fvg;
            phw = NPC_430_L2_Data.fvh;
            phx = NPC_430_L2_Data.fvi;
            phy = NPC_430_L2_Data.fvj;
            phz = NPC_430_L2_Data.fvk;
            pia = NPC_430_L2_Data.fvl;
            pib = new SafeFloat(NPC_430_L2_Data.fvm.value);
            pic = NPC_430_L2_Data.fvn;
            pid = new SafeFloat(NPC_430_L2_Data.fvo.value);

            // NPC Config & Init
            oii = new float[] { 0.9f, 0f, 4.3f };
            oir(goNPC, 805318144, belongCampID, modeState, tag, comboSkillList, idleSkillList, 
                     start_idleSkillList, birthSkillList, dieSkillList, needBorn, disableReborn, ignoreCollisionMask, levelID);
            pik();
            __nb6ab33666ebe6081591b2ed2();
            pij();
            __naf6e7a8f6997348343d9e0e7(isUpper);
        }

        protected override void __naf6e7a8f6997348343d9e0e7(bool a)
        {
            odt = 0f;
            odu = 0f;
            odr = 0f;
            ods = 0f;
            // Random.value lies in 0 to 1 inclusive, so pge starts anywhere from 0 to 5.
            pge = UnityEngine.Random.value*5f;
            // The AI's base constructor calls the NPC_430Life2_AI InitSkills override, so its
            // skill map exists once this line returns.
            oij = new NPC_430Life2_AI(this);
            oap.GetComponent<MonoNPC430Life1Script>().InitState(this);
            // The non-upper start sets odp to 0, sets odq from oii[0], which is 0.9, and calls
            // __n1b47e3acf9cd496936430df4, which is empty in this class. The upper start instead
            // sets the animator's State integer to 1 and odp to 1.
            if (!a)
            {
                odp = 0;
                odq = oii[0];
                __n1b47e3acf9cd496936430df4();
            }
            else
            {
                oih.SetInteger("State", 1);
                odp = 1;
            }
            
            pif = ((Component) oar).GetComponentInChildren<SkinnedMeshRenderer>();
            pig = ((Component)oar.Find("Root/RushTrail_1")).GetComponent<PigeonCoopToolkit.Effects.Trails.Trail>();
            pig.TrailData.TrailMaterial.renderQueue = 3100;
            pih = ((Component)oar.Find("Root/RushTrail_2")).GetComponent<PigeonCoopToolkit.Effects.Trails.Trail>();
            pih.TrailData.TrailMaterial.renderQueue = 3100;
            pii = oar.Find("Root/UpBody/Fire/Heart");
            ShurikenParticleManager.zl(pii, 3100);

            bool flag = oec.jpd(new PNPCHardSkinBuff(this, 0.57f, 9999f));
        }

        protected override void __nb6ab33666ebe6081591b2ed2()
        {
            // Faces get ids 5 to 8. Faces 6 and 7 share the fwt, fwu and fwv data and differ only
            // in the second and third arguments.
            odx.kji(new BaseCharacterFace(5, 
                5, 0.5f, NPC_430_L2_Data.fwq, 29, NPC_430_L2_Data.fwr, NPC_430_L2_Data.fws));
            odx.kji(new BaseCharacterFace(6, 
                4, 3f, NPC_430_L2_Data.fwt, 29, NPC_430_L2_Data.fwu, NPC_430_L2_Data.fwv));
            odx.kji(new BaseCharacterFace(7, 
                7, 0.75f, NPC_430_L2_Data.fwt, 29, NPC_430_L2_Data.fwu, NPC_430_L2_Data.fwv));
            odx.kji(new BaseCharacterFace(8, 
                4, 2f, NPC_430_L2_Data.fww, 29, NPC_430_L2_Data.fwx, NPC_430_L2_Data.fwy));
        }

        protected override void __n1b47e3acf9cd496936430df4()
        {
        }

        public override bool __nd06f5aa956644f69c80b9236()
        {
            // True only while layer 0 of oih is in the state whose full path is
            // BaseLayer.Npc_430_L1Born.
            return oih.GetCurrentAnimatorStateInfo(0).nameHash == Animator.StringToHash("BaseLayer.Npc_430_L1Born");
        }

        public override void __n24255ef5d941493b9978f3aa(string paramName, int paramValue)
        {
            oih.SetInteger(paramName, paramValue);
            // The parameter is set for every value. Only 7 and 8 add the odx.kji(8) call; 4, 5 and
            // any other value do nothing more.
            switch (paramValue)
            {
                case 4:
                case 5: break;
                case 7:
                case 8:
                    odx.kji(8);
                    break;
            }
        }
    }
}
