/*
 * Sets up an NPC_130-based enemy whose per-place stats come from NPC_360_Data, keyed by the place
 * ID from the level manager's aroz(). The constructor fills these fields and static NPC_130
 * values, calls Init, then builds a Flasher, an attached particle emitter and a sound source.
 * ActBuff picks a filter layer at random and chooses between three InteractiveManager calls. The
 * getters hand back the fragile-time bounds stored at construction, and both darkness values are
 * fixed at 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class NPC_360 : NPC_130, IFragiler, IWeaker
    {
        protected const float ActRange = 260f;
        /// <summary>
        /// These four bounds are read once from NPC_360_Data in the constructor, and the matching
        /// getters return them unchanged.
        /// </summary>
        protected float minArtsFragileTimes;
        protected float maxArtsFragileTimes;
        protected float minWaterArtsFragileTimes;
        protected float maxWaterArtsFragileTimes;

        public NPC_360(GameObject entityObject, int entityID, int level, bool isClient, int entityTypeId, List<int> actionIDs, List<int> changeInts, List<int> changeFloats, List<int> changeBooleans, List<int> changeLevels, bool mecanim, bool alwaysActive, int followType)
        {
            // Every NPC_360_Data lookup below uses this one place ID, so all the stats come from
            // the same place.
            int nextPlaceID = MonoBasicLevel.levelManager.aroz();
            qwh = 805315328;
            qwi = "NPC_360Run";
            qwj = "NPC_360Hit";
            qwk = "NPC_360Act";
            // Random.value lies in [0, 1]. Below 0.1 picks Die_3 (about 10%), from 0.1 up to 0.55
            // picks Die_2 (about 45%), and the rest picks Die_1. For example, 0.3 gives Die_2.
            float dieValue = UnityEngine.Random.value;
            if (dieValue < 0.1f)
            {
                qwl = "NPC_360Die_3";
            }
            else if (dieValue < 0.55)
            {
                qwl = "NPC_360Die_2";
            }
            else
            {
                qwl = "NPC_360Die_1";
            }
            qwm = "NPC_360Die_2";
            qwn = "NPC_360Born";
            oba = 60;
            obb = NPC_360_Data.ehv(nextPlaceID);
            obc = 100;
            obd = 66f;
            obe = 66f;
            obf = 120f;
            obg = 1f;
            obh = 866f;
            obm = NPC_360_Data.apem(nextPlaceID);
            odn = NPC_360_Data.ehw(nextPlaceID);
            // qwq and qws are static on NPC_130, so these writes change the values seen by every
            // instance that reads them, not only this one.
            NPC_130.qwq = 5f;
            NPC_130.qws = 1.6f;
            qwu = NPC_360_Data.eho(nextPlaceID);
            qwv = NPC_360_Data.ehp(nextPlaceID);
            minArtsFragileTimes = NPC_360_Data.ehq(nextPlaceID);
            maxArtsFragileTimes = NPC_360_Data.ehr(nextPlaceID);
            minWaterArtsFragileTimes = NPC_360_Data.ehs(nextPlaceID);
            maxWaterArtsFragileTimes = NPC_360_Data.eht(nextPlaceID);
            qww = NPC_360_Data.ehu(nextPlaceID);
            // Init comes after the per-place fields are filled and before the Flasher, particle
            // and sound setup that follows.
            Init(entityObject, 805315328, entityID, level, entityTypeId, actionIDs, changeInts, changeFloats, changeBooleans, changeLevels, mecanim, alwaysActive, followType);
            qxb = new Flasher(GetRenderer(), qxc, 0.3f, 0.66667f, 0.3f, 1, null, 0f, true);
            qxd = (UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Effect/PureParticle/NPC130ActParticle")) as GameObject);
            qxe = qxd.particleEmitter;
            // The emitter starts with emission off, so it shows no particles until emit is set to
            // true.
            qxe.emit = false;
            // Queue 3100 is above Unity's standard transparent queue of 3000, so this material
            // draws after ordinary transparent geometry.
            qxd.renderer.materials[0].renderQueue = 3100;
            // Parenting to oar makes the particle object follow this NPC's transform.
            qxd.transform.parent = oar;
            odo = new float[]
            {
                0.6f,
                6f,
                0f,
                3f,
                1.667f
            };
            base.FollowPlayer(isClient);
            odv = null;
            GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.abl().apbh("Audio/Sound/NPCEffect/MagicSound")) as GameObject;
            AudioSource audioSource = gameObject.GetComponent<AudioSource>();
            audioSource.loop = false;
            oax.Add(audioSource);
        }

        protected override void ActBuff()
        {
            // The layer is 17 when Random.value is at most 0.5 and 16 otherwise, so each is chosen
            // about half the time.
            int filterLayer = (UnityEngine.Random.value <= 0.5) ? 17 : 16;
            // With ArtsAffector true, targets are gathered with nvb. Otherwise a player for whom
            // apph() holds is passed straight to apis, and if there is no such player, targets are
            // gathered with nvh instead.
            if (ArtsAffector())
            {
                List<ICollision> actionTarget = InteractiveManager.nyy(this, EntityData.nvb, new int[]
                {
                    filterLayer
                });
            }
            else
            {
                BasicPlayer basicPlayer = MonoBasicLevel.levelManager.arnk();
                if (basicPlayer != null && basicPlayer.apph())
                {
                    InteractiveManager.apis(this, basicPlayer, new int[]
                    {
                        filterLayer
                    });
                }
                else
                {
                    List<ICollision> actionTarget = InteractiveManager.nyy(this, EntityData.nvh, new int[]
                    {
                        filterLayer
                    });
                }
            }
            // The base ActBuff runs after the targeting step above, whichever branch was taken.
            base.ActBuff();
        }

        /// <summary>
        /// Both darkness getters return a constant 1, not a per-place value.
        /// </summary>
        public float GetArtsDarkness()
        {
            return 1f;
        }

        public float GetMinArtsFragileTimes()
        {
            return minArtsFragileTimes;
        }

        public float GetMaxArtsFragileTimes()
        {
            return maxArtsFragileTimes;
        }

        public float GetWaterArtsDarkness()
        {
            return 1f;
        }

        public float GetMinWaterArtsFragileTimes()
        {
            return minWaterArtsFragileTimes;
        }

        public float GetMaxWaterArtsFragileTimes()
        {
            return maxWaterArtsFragileTimes;
        }

        // The two triples above under the names the interactions call, laid out as NPC_260 lays
        // out its own: chance, rate, duration; the first triple weakens, the second makes fragile.
        public float __nd164c52bd61f51fbc290533b() { return GetArtsDarkness(); }
        public float __nae1a37cd03b1a14adcd21616() { return GetMinArtsFragileTimes(); }
        public float __n57589bce2c19b8f1fe68accf() { return GetMaxArtsFragileTimes(); }
        public float __na54ea6ca6463b21207d1c74c() { return GetWaterArtsDarkness(); }
        public float __n5692a83b2b71e9efce4fa23a() { return GetMinWaterArtsFragileTimes(); }
        public float __n7b8cedd02dc269dabcb39249() { return GetMaxWaterArtsFragileTimes(); }
    }
}
