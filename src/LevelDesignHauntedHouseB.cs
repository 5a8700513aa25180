/*
 * Haunted-house level on LevelDesignV3B, built like the A variant but from acle and aclf. Its hard
 * level is acle.aqzx() plus the constructor's level, and the two-argument constructor passes
 * neverStop false. With acle.arai() true, stage start creates a SanManager that each call of
 * __nffe679bb831c95b67dc17819 advances, and __n58f7b0780592032e4d8602a3 calls LDV3Data.arbg().
 * Energy and static objects take their x from ardl(), and the NPC spawners take theirs from
 * ardn(). Unlike the A variant, there is no scene item, static objects get true as the last
 * argument, and the spawners have no aros() check.
 */
namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class LevelDesignHauntedHouseB : LevelDesignV3B, ILHauntedHouse
    {
        private SanManager mSanManager;
        private int _hardlevelOffset;

        public LevelDesignHauntedHouseB(int scene, int level, bool neverStop) : base(scene, level, neverStop)
        {
            // level is the hard-level offset added to acle.aqzx().
            this._hardlevelOffset = level;
        }

        public LevelDesignHauntedHouseB(int scene, int level) : this(scene, level, false)
        {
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
            for (int i = 0; i < this.acle.abzc(this.aclf); i++)
            {
                this.SpawnEnergy();
            }
            base.__n52b8ce9529783f5de541b487();
        }

        protected override void __na768f894220cdae2ac798d95()
        {
            for (int i = 0; i < this.acle.abyw(this.aclf); i++)
            {
                List<int> parameter = this.acle.aqzu();
                this.ExtCreateStaticObjectWithBronIgnored(this.ardl(), UnityEngine.Random.Range(this.agbs(), this.agbt()), parameter, true);
            }
        }

        private void SpawnEnergy()
        {
            Vector3 zero = Vector3.zero;
            zero.x = this.ardl();
            // Each energy object gets a count of 20.
            float energyCount = 20f;
            this.arkd((int) zero.x, energyCount);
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
            this.acle.aqzx() + this._hardlevelOffset;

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
            float num = this.agbs();
            float num2 = this.agbt();
            Vector3 pos = new Vector3();
            pos.z = UnityEngine.Random.Range(num, num2);
            pos.x = this.ardn();
            bool isLeft = true;
            NpcCreateInfoV3 npcInfo = this.acle.araf();
            int num3 = this.aaza(npcInfo.acnr, (int) pos.x, (int) pos.z, isLeft, npcInfo.acnt, npcInfo.acnv, npcInfo.acnw, npcInfo.acnx, npcInfo.acny);
            BaseNPC bpc = MonoBasicLevel.levelManager.arnm().ahex(num3);
            // __n04950f6ebfd8a69f60415b1c(0) applies only when ahex finds an NPC for the returned
            // UID.
            if (bpc != null)
            {
                bpc.__n04950f6ebfd8a69f60415b1c(0);
            }
        }

        public void __nd68f7bf845d67f3870c38017()
        {
            float num = this.agbs();
            float num2 = this.agbt();
            Vector3 pos = new Vector3();
            pos.z = UnityEngine.Random.Range(num, num2);
            pos.x = this.ardn();
            bool isLeft = true;
            NpcCreateInfoV3 npcInfo = this.acle.araj();
            int num3 = this.aaza(npcInfo.acnr, (int) pos.x, (int) pos.z, isLeft, npcInfo.acnt, npcInfo.acnv, npcInfo.acnw, npcInfo.acnx, npcInfo.acny);
            BaseNPC bpc = MonoBasicLevel.levelManager.arnm().ahex(num3);
            if (bpc != null)
            {
                bpc.__n04950f6ebfd8a69f60415b1c(0);
            }
        }

        public bool __n662bb6846ad57116d123d130() => 
            this.acle.arai();
    }
}
