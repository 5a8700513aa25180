/*
 * Haunted-house level on LevelDesignV3A whose hard level is acjt.aqzx() plus the level passed to
 * the constructor. When acjt.arai() is true, stage start creates a SanManager that each call of
 * __nffe679bb831c95b67dc17819 advances, and __n58f7b0780592032e4d8602a3 calls LDV3Data.arbg().
 * Before the base step runs, __n52b8ce9529783f5de541b487 spawns abzc(acju) energy objects and an
 * optional scene item, while __na768f894220cdae2ac798d95 creates abyw(acju) static objects with
 * parameters from acjt. The two public spawners each create one NPC, from araf() or araj(), unless
 * levelManager.aros() is true.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class LevelDesignHauntedHouseA : LevelDesignV3A, ILHauntedHouse
    {
        private SanManager mSanManager;
        private int _hardlevelOffset;

        public LevelDesignHauntedHouseA(int scene, int level) : base(scene, level)
        {
            // level serves as the hard-level offset, so aqzx() 4 with level 3 gives a hard level
            // of 7.
            this._hardlevelOffset = level;
        }

        public override void __n36a9e7f1c95b82ffb99743e0()
        {
            base.__n36a9e7f1c95b82ffb99743e0();
            if (this.__n662bb6846ad57116d123d130())
            {
                this.mSanManager = new SanManager(this);
            }
        }

        public override void __n52b8ce9529783f5de541b487()
        {
            for (int i = 0; i < this.acjt.abzc(this.acju); i++)
            {
                this.SpawnEnergy();
            }
            // A null result from arbv means no scene item is placed.
            if (this.acjt.arbv(this.acju) != null)
            {
                SceneItemInfo info = this.acjt.arbv(this.acju);
                int num2 = this.agbm(info.acak, info.acaj, info.acal, info.acam);
            }
            base.__n52b8ce9529783f5de541b487();
        }

        private void SpawnEnergy()
        {
            Vector3 zero = Vector3.zero;
            zero.x = this.ardb();
            // Each energy object gets a count of 20.
            float energyCount = 20f;
            this.arkd((int) zero.x, energyCount);
        }

        protected override void __na768f894220cdae2ac798d95()
        {
            for (int i = 0; i < this.acjt.abyw(this.acju); i++)
            {
                List<int> parameter = this.acjt.aqzu();
                // Static objects get false as the last argument here.
                this.ExtCreateStaticObjectWithBronIgnored(this.ardb(), UnityEngine.Random.Range(this.agbs(), this.agbt()), parameter, false);
            }
        }

        public override void __nffe679bb831c95b67dc17819()
        {
            base.__nffe679bb831c95b67dc17819();
            if (this.mSanManager != null)
            {
                this.mSanManager.Tick();
            }
        }

        public override int __na37473f76d4814e67eb34285() => 
            this.acjt.aqzx() + this._hardlevelOffset;

        public override void __n58f7b0780592032e4d8602a3()
        {
            if (this.__n662bb6846ad57116d123d130())
            {
                LDV3Data.arbg();
            }
        }

        public SanManager __nf54b6bd467e5893e66a69e5e() => 
            this.mSanManager;

        public void __n3e6b344042971bc7334681df()
        {
            if (!MonoBasicLevel.levelManager.aros())
            {
                float num = this.agbs();
                float num2 = this.agbt();
                Vector3 pos = new Vector3();
                pos.z = UnityEngine.Random.Range(num, num2);
                pos.x = this.ardg();
                bool isLeft = true;
                NpcCreateInfoV3 npcInfo = this.acjt.araf();
                int num3 = this.aaza(npcInfo.acnr, (int) pos.x, (int) pos.z, isLeft, npcInfo.acnt, npcInfo.acnv, npcInfo.acnw, npcInfo.acnx, npcInfo.acny);
                BaseNPC bpc = MonoBasicLevel.levelManager.arnm().ahex(num3);
                // __n04950f6ebfd8a69f60415b1c(0) applies only when ahex finds an NPC for the
                // returned UID.
                if (bpc != null)
                {
                    bpc.__n04950f6ebfd8a69f60415b1c(0);
                }
            }
        }

        public void __nd68f7bf845d67f3870c38017()
        {
            if (!MonoBasicLevel.levelManager.aros())
            {
                float num = this.agbs();
                float num2 = this.agbt();
                Vector3 pos = new Vector3();
                pos.z = UnityEngine.Random.Range(num, num2);
                pos.x = this.ardg();
                bool isLeft = true;
                NpcCreateInfoV3 npcInfo = this.acjt.araj();
                int num3 = this.aaza(npcInfo.acnr, (int) pos.x, (int) pos.z, isLeft, npcInfo.acnt, npcInfo.acnv, npcInfo.acnw, npcInfo.acnx, npcInfo.acny);
                BaseNPC bpc = MonoBasicLevel.levelManager.arnm().ahex(num3);
                if (bpc != null)
                {
                    bpc.__n04950f6ebfd8a69f60415b1c(0);
                }
            }
        }

        public bool __n662bb6846ad57116d123d130() => 
            this.acjt.arai();
    }
}
