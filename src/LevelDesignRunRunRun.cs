/*
 * Builds a run-style level on top of LevelDesignV3A, overriding its setup hooks to place items,
 * NPCs and the finish. The constructor loads item placement patterns from a JSON asset into
 * _campConfigVec, and the item-spawning override later offsets each pattern point by a reference
 * position before creating the object. NPC spawns choose a position by born type and then shift x
 * by twice GlobalVars.GetRRRCheckOffsetInitZ(), while pattern points already carry one times that
 * value from load time. The finish line x is derived from FirstWaveX, the per-phase length and the
 * situation count, and the final-position trigger places the destination object there.
 */
using System.Collections.Generic;
using QuavaVan.Config;
using SimpleJSON;
using UnityEngine;

namespace QuavaVan
{
    public class LevelDesignRunRunRun : LevelDesignV3A
    {
        // Camp Obj Config
        private List<Vector2>[] _campConfigVec;

        public LevelDesignRunRunRun(int chapterID, int situationID) : base(chapterID, situationID)
        {
            // Runs after the base constructor, so _campConfigVec is filled before any spawn
            // override reads it.
            loadCampObjConfig();
        }

        /// <summary>
        /// Returned as is by the background wave override below.
        /// </summary>
        protected static readonly float[] BG_WAVE_AMPLITUDES = new float[]
        {
            1.0f, 0.0f, 0.0f, 0.0f, 0.0f, 5.0f, 0.0f, 0.0f, 2.0f, 0.0f, 4.0f
        };

        private static readonly string CampObjConfigPath = "Data/RunRunRunObjectPatterns";

        public override void __n36a9e7f1c95b82ffb99743e0()
        {
                // The base setup runs first and the start bonus is added after it, and only when
                // the configured count is positive.
                base.__n36a9e7f1c95b82ffb99743e0();

                // spawn bonus at start
                if (acjt.GetRunItemBonusNumAtStart() > 0.0f)
                {
                    CreateRunItemBonus(acjt.GetRunItemBonusNumAtStart(),true);
                }
        }


        public override void __n52b8ce9529783f5de541b487()
        {
            // Every pattern point is placed relative to this x and to the middle of the level
            // manager's z range.
            int refX = this.agbx();
            // Integer division truncates toward zero, for example min -3 and max 10 give 7 / 2 =
            // 3.
            int refZ = (MonoBasicLevel.levelManager.GetMaximumPosZ() + MonoBasicLevel.levelManager.GetMinimumPosZ()) / 2;

            int newId;

            if (acjt.arbs(acju) != null && acjt.arbs(acju).Count > 0)
            {
                for (int i = 0; i < acjt.arbs(acju).Count; i++)
                {
                    RunItemInfo itemInfo = acjt.arbs(acju)[i];
                    int patternID = itemInfo.patternID;

                    // patternID is 1-based: zero or negative means no pattern, and a positive
                    // value must not exceed the number of patterns loaded from the JSON, or the
                    // array index fails.
                    if (patternID > 0)
                    {
                        // Each point of the pattern creates one object of the item's ID, for
                        // example a stored point (6, -2) with refX 100 and refZ 3 lands at x 106,
                        // z 1.
                        for (int j = 0; j < _campConfigVec[patternID - 1].Count; j++)
                        {
                            int itemID = acjt.arbs(acju)[i].itemID;
                            // Item IDs not listed in the switch create nothing, and the whole
                            // pattern is walked without effect.
                            switch (itemID)
                            {
                                // This ID goes through CreateStaticObject rather than the goods
                                // factory used by most other cases.
                                case 269549824:
                                    
                                    newId = CreateStaticObject(
                                        269549824, 
                                        (int)_campConfigVec[patternID - 1][j].x + refX, 
                                        (int)_campConfigVec[patternID - 1][j].y + refZ,
                                        null,
                                        false);
                                    break;
                                case 270991616:
                                    
                                    newId = MonoBasicLevel.levelManager.arnq().CreateGood(
                                        270991616,
                                        (int)_campConfigVec[patternID - 1][j].x + refX,
                                        (int)_campConfigVec[patternID - 1][j].y + refZ);
                                    break;
                                
                                case 270991872:
                                    newId = MonoBasicLevel.levelManager.arnq().CreateGood(
                                        270991872,
                                        (int)_campConfigVec[patternID - 1][j].x + refX,
                                        (int)_campConfigVec[patternID - 1][j].y + refZ);

                                    break;                                 
                                   
                                // This ID is created through the base class's own creation method
                                // instead of the goods factory.
                                case 274727680:
                                    base.__n56b0b5c83946730ecf5ab1ec(
                                        274727680,
                                        (int)_campConfigVec[patternID - 1][j].x + refX,
                                        (int)_campConfigVec[patternID - 1][j].y + refZ,
                                        false);

                                    break;
                                case 270992128:
                                    newId = MonoBasicLevel.levelManager.arnq().CreateGood(
                                        270992128,
                                        (int)_campConfigVec[patternID - 1][j].x + refX,
                                        (int)_campConfigVec[patternID - 1][j].y + refZ);
                                    break;

                                case 270992384:
                                    newId = MonoBasicLevel.levelManager.arnq().CreateGood(
                                        270992384,
                                        (int)_campConfigVec[patternID - 1][j].x + refX, 
                                        (int)_campConfigVec[patternID - 1][j].y + refZ);
                                    break;

                                case 270992896:
                                    newId = MonoBasicLevel.levelManager.arnq().CreateGood(
                                        270992896, 
                                        (int)_campConfigVec[patternID - 1][j].x + refX,
                                        (int)_campConfigVec[patternID - 1][j].y + refZ);
                                    break;

                                case 270992640:
                                    newId = MonoBasicLevel.levelManager.arnq().CreateGood(
                                        270992640, 
                                        (int)_campConfigVec[patternID - 1][j].x + refX,
                                        (int)_campConfigVec[patternID - 1][j].y + refZ);
                                    break;
                            }
                        }
                    }
                }
            }
            // Runs after all pattern items are placed.
            base.__n52b8ce9529783f5de541b487();
        }




        protected override void __n9bc23741223ce09509d6bc0f()
        {

            // Creates acjt.abyx(acju) NPCs, each with fresh creation info from acjt.araa().
            for (int i = 0; i < acjt.abyx(acju); ++i)
            {
                NpcCreateInfoV3 npcInfo = acjt.araa();
                SuperDebug.Log(10, "Create a thief NPC !");
                // x is agby() plus the same lateral offset applied to other NPCs, and z is random
                // between agbs() and agbt().
                int newId = base.aaza(805308160,  agby() + GetLateralCheckOffset(),UnityEngine.Random.Range(this.agbs(), this.agbt()), false, null,
                    npcInfo.acnv,
                    npcInfo.acnw,
                    npcInfo.acnx,
                    npcInfo.acny);
            }
        }

        /// <summary>
        /// For example an init Z of 3.7 gives (int)7.4 = 7.
        /// </summary>
        private int GetLateralCheckOffset()
        {
            return (int)(GlobalVars.GetRRRCheckOffsetInitZ() * 2);
        }

        /// <summary>
        /// Added to every pattern x at load time, for example 3.7 gives 3, so spawned items sit one
        /// offset to the side while NPCs sit two.
        /// </summary>
        private int GetCampOffSet()
        {
            return (int)(GlobalVars.GetRRRCheckOffsetInitZ() * 1);
        }

        /// <summary>
        /// Empty, so the base implementation of this hook does not run for this level.
        /// </summary>
        protected override void __n48986d85f8c0a0601ef7c44a()
        {
        }

        protected override void __n3b1b07a15d2ef91320f5ba77(NpcCreateInfoV3 info, int bornType)
        {
            // When aros() is true no NPC is created and no callback is registered.
            if (MonoBasicLevel.levelManager.aros())
            {
                return;
            }

            float curNpcMinPosZ = this.agbs();
            float curNpcMaxPosZ = this.agbt();
            Vector3 posPicker;
            bool canCheckObstacle;

            // Born type 10 spawns at the middle of the z range at ardb(), type 2 behind the
            // player, type 3 at a random z at the in-map challenge x, and every other type at a
            // random z at ardg(), the only case with obstacle checking turned on.
            if (bornType == 10)
            {
                posPicker.z = (curNpcMinPosZ + curNpcMaxPosZ) / 2.0f;
                posPicker.x = this.ardb();
                canCheckObstacle = false;
            }
            else
            {
                if (bornType == 2)
                {
                    posPicker = GetBehindOfPlayerRandomBornPos();
                    canCheckObstacle = false;
                }
                else
                {
                    if (bornType == 3)
                    {
                        posPicker.z = Random.Range(curNpcMinPosZ, curNpcMaxPosZ);
                        posPicker.x = GetInMapChallengeBornPosX();
                        canCheckObstacle = false;
                    }
                    else
                    {
                        posPicker.z = Random.Range(curNpcMinPosZ, curNpcMaxPosZ);
                        posPicker.x = this.ardg();
                        canCheckObstacle = true;
                    }
                }
            }

            if (info.acnt != null)
            {
                // acnt gets the entries of acnu appended, which needs equal counts; a mismatch is
                // logged and aborts the spawn with an exception before any NPC is created.
                if (info.acnt.Count == info.acnu.Count)
                {
                    info.acnt.AddRange(info.acnu);
                }
                else
                {
                    SuperDebug.Log(10, "Elite preset error, missing preset for a elite skill!");
                    throw new MoleExceptions.InvalidStateException();
                }
            }

            // Applied after the born-type choice, so every born type, including behind-player
            // positions, is shifted by the same lateral offset.
            posPicker.x = posPicker.x + GetLateralCheckOffset();

            int id;

            // A zero acnz selects the creation overload without that argument.
            if (info.acnz == 0)
            {
                id = base.aaza(info.acnr, (int)posPicker.x, (int)posPicker.z, canCheckObstacle, info.acnt,
                    info.acnv,
                    info.acnw,
                    info.acnx,
                    info.acny);
            }
            else
            {
                id = base.aaza(info.acnr, info.acnz, (int)posPicker.x, (int)posPicker.z, canCheckObstacle,
                    info.acnt,
                    info.acnv,
                    info.acnw,
                    info.acnx,
                    info.acny);
            }

            // The action IDs for born and die callbacks live in single fields of the level, so
            // each NPC spawned with a positive value replaces the value stored by the previous
            // one.
            if (info.acoa > 0)
            {
                this.aayg = info.acoa;
                base.aaza(id, new OnNpcBorn(this.aazd));
            }

            if (info.acob > 0)
            {
                this.aayh = info.acob;
                base.aaza(id, new OnNpcDie(this.aaze));
            }

            if (info.acof > 0)
            {
                _nOnBornAnimActionId = info.acof;
                base.aaza(id, new OnNpcBorn(NpcBornAnimAction));
            }

            if (info.acog > 0)
            {
                _nOnDeadAnimActionId = info.acog;
                base.aaza(id, new OnNpcDie(NpcDeadAnimAction));
            }

            // Registers an HP-ratio trigger only for a positive threshold, passing acod along with
            // it.
            if (info.acoc > 0.0f)
            {
                base.aaza(id, info.acoc, info.acod, new OnTriggerNPCHpRatioDrop(this.aaza));
            }

            // The same callback target is hooked both to this NPC's death and to the player's
            // death.
            if (info._callActionOnNpcId > 0)
            {
                base.aaza(id, new OnNpcDie(CallActionOnNpcIfAllDead));
                base.TriggerWhenPlayerDie(id, new OnTriggerPlayerDie(CallActionOnNpcIfPlayerDie));
            }
        }
       

        public override void __nce43ee4403938454977cd110()
        {
            SuperDebug.Log(10, "CreateFinalDestination");
            // Reset to -1 before the destination object is created.
            _finalDestinationPosXForRRR = -1f;
            float minimumPosZ = this.agbs();
            float maximumPosZ = this.agbt();
            // Placed at the finish line x from __n4e399d0536e9eb556ea05e7c and at the middle of
            // the current NPC z range.
            int id = this.agbm(272761088, __n4e399d0536e9eb556ea05e7c(), (int)((minimumPosZ + maximumPosZ) / 2.0f));
        }

        private void loadCampObjConfig()
        {
            // Each entry under "Patterns" is an array of points, each read from its "x" and "z"
            // fields.
            TextAsset txt = AssetBundleData.LoadAsset(CampObjConfigPath) as TextAsset;
            JSONNode listC = JSON.Parse(txt.text)["Patterns"];

            _campConfigVec = new List<Vector2>[listC.Count];

            for (int i = 0; i < listC.Count; i++)
            {
                _campConfigVec[i] = new List<Vector2>();

                for (int j = 0; j < listC[i].Count; j++)
                {
                    // The camp offset is added here once, so changing GlobalVars after
                    // construction does not move already loaded patterns.
                    _campConfigVec[i].Add(new Vector2(listC[i][j]["x"].AsFloat + GetCampOffSet(), listC[i][j]["z"].AsFloat));
                }
            }
        }
        

        

        public override void __n320e5e302b7c4c1bca978524()
        {
            SuperDebug.Log(10, "OnPositionXTriggerFinal: pos=" + GetPlayerPosition().x);
            // Reaching the trigger position creates the final destination object.
            __nce43ee4403938454977cd110();
        }

        public override int __nca6c6588fa01171b20074034()
        {
            // For example, with FirstWaveX 800, 200 per phase and 8 situations, this is 800 + 200
            // × 3 + 50 = 1450. That is 4 phases and 825 units short of the finish line at 800 + 200
            // × 7 + 875 = 2275.
            return (int)(FirstWaveX + acjt.aqzr() * (acjt.arag() - 5) + 50.0f);
        }

        public override int __n4e399d0536e9eb556ea05e7c()
        {
            // For example FirstWaveX 800, 200 per phase and 8 situations give 800 + 1400 + 875 =
            // 2275.
            return (int)(FirstWaveX + acjt.aqzr() * (acjt.arag() - 1) + 875.0f);
        }

        public override float[] __n42809720add7c9285d851b6b()
        {
            // The shared static array itself is returned, so a caller that writes into it changes
            // it for every instance.
            return BG_WAVE_AMPLITUDES;
        }

        public override int __n1041c8358b05357711c5ed04()
        {
            // Both QTE bounds come straight from acjt, with no check that the minimum does not
            // exceed the maximum.
            return acjt.GetRunQTENumMin();
        }

        public override int __n52ea4c3bb569c1f05997042a()
        {
            return acjt.GetRunQTENumMax();
        }
    }
}
