namespace QuavaVan
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// A scrolling wave stage: the stage data's waves come as the player advances, one each wave
    /// distance, from the right edge of the screen. After the last wave, once no enemy is left,
    /// the final destination stands at the stage's end.
    /// </summary>
    public class LevelDesignV3A : BaseLevelDesignExt
    {
        private const int StartX = 100;
        /// <summary>
        /// The run before the first wave.
        /// </summary>
        protected const int FirstWaveX = 800;
        private const int DestinationId = 0x10410100;
        protected LDV3Data acjt;
        protected int acju;
        private RegularDistanceMetronome metronome;

        /// <summary>
        /// For designs that load their stage data themselves.
        /// </summary>
        protected LevelDesignV3A()
        {
        }

        public LevelDesignV3A(int levelId, int hardLevel)
        {
            this.InitStage(levelId, hardLevel, this.GetLevelPath(levelId, 0));
        }

        /// <summary>
        /// Loads the stage data and sets up the lane, the stage's length and the player's start.
        /// </summary>
        protected void InitStage(int levelId, int hardLevel, string path)
        {
            SuperDebug.Log(10, "LevelDesignV3A levelID=" + levelId + ";hardLevel(param)=" + hardLevel);
            this.acjt = new LDV3Data(path, true);
            this.agbe = this.acjt.arac();
            this.agav = SceneData.GetSceneDown(this.agbe);
            this.agau = SceneData.GetSceneUp(this.agbe);
            this.agbh = this.acjt.arak();
            this.agbb = true;
            this.agax = this.agat = this.__n064b59039fc2d97b04d82933();
            this.agba = this.agat + 1;
            base.__n7cb7c4547cf2653590d7a9ac(StartX, (this.agbs() + this.agbt()) / 2);
            base.aaxi = new LevelDesignGatheredData();
            base.aaxi.abbq = 0;
            base.aaxi.abbr = this.acjt.aqzq();
            base.aaxi.abbs = 1;
        }

        /// <summary>
        /// The stage data's path: level 7 reads Level10007, or Level007 when that is missing.
        /// </summary>
        protected virtual string GetLevelPath(int levelNumber, int levelVariant)
        {
            return "Data/Levels/Level" + levelNumber.ToString("10000");
        }

        /// <summary>
        /// 800 before the first wave, the wave distance between waves, then 820 and 500 to the end.
        /// </summary>
        protected override int __n064b59039fc2d97b04d82933()
        {
            return FirstWaveX + (int)this.acjt.aqzr() * (this.acjt.arag() - 1) + 820 + 500;
        }

        public override void __n36a9e7f1c95b82ffb99743e0()
        {
            base.__n36a9e7f1c95b82ffb99743e0();
            this.acju = 0;
            this.metronome = base.CreateRegularDistanceMetronome(0f, this.acjt.aqzr(), this.acjt.arag(), new Action(this.__n52b8ce9529783f5de541b487));
            if (this.__nca6c6588fa01171b20074034() >= 0)
            {
                base.AddTriggerAtDistance(this.__nca6c6588fa01171b20074034(), new Action(this.__n320e5e302b7c4c1bca978524));
            }
        }

        /// <summary>
        /// One wave: its enemies, elites and bosses, its treasures and its objects.
        /// </summary>
        public virtual void __n52b8ce9529783f5de541b487()
        {
            SuperDebug.Log(10, "MetronomeCore0wave." + this.acju + ": pos=" + base.GetPlayerPosition().x);
            this.__n9bc23741223ce09509d6bc0f();
            List<NpcCreateInfoV3> elites = this.acjt.arbq(this.acju);
            if (elites != null)
            {
                for (int i = 0; i < elites.Count; i++)
                {
                    // Elites and bosses take the ahead-of-the-player slot (born type 10) unless
                    // the data asks for a random born type.
                    this.__n3b1b07a15d2ef91320f5ba77(elites[i], this.acjt.arar() ? this.acjt.arbl() : 10);
                }
            }
            List<NpcCreateInfoV3> bosses = this.acjt.arby(this.acju);
            if (bosses != null)
            {
                for (int i = 0; i < bosses.Count; i++)
                {
                    this.__n3b1b07a15d2ef91320f5ba77(bosses[i], this.acjt.arau() ? this.acjt.arbl() : 10);
                }
            }
            this.__na768f894220cdae2ac798d95();
            this.__n48986d85f8c0a0601ef7c44a();
            this.acju++;
            if (this.acju == this.acjt.arag() && this.__nca6c6588fa01171b20074034() < 0)
            {
                base.AddNpcLeftCountTriggerV2(0, new Action(this.CreateFinalDestination));
            }
        }

        /// <summary>
        /// The wave's normal enemies.
        /// </summary>
        protected virtual void __n9bc23741223ce09509d6bc0f()
        {
            for (int i = 0; i < this.acjt.abyx(this.acju); i++)
            {
                this.SpawnNpc(this.acjt.araa());
            }
        }

        /// <summary>
        /// The wave's objects, ahead of the player.
        /// </summary>
        protected virtual void __n48986d85f8c0a0601ef7c44a()
        {
            List<int> objectIds = this.acjt.arbz(this.acju);
            if (objectIds != null)
            {
                for (int i = 0; i < objectIds.Count; i++)
                {
                    base.__n56b0b5c83946730ecf5ab1ec(objectIds[i], this.ardb(), UnityEngine.Random.Range(this.agbs(), this.agbt()), true);
                }
            }
        }

        /// <summary>
        /// An elite or boss of the wave, by its born type (1 front, 2 around, 3 back, 10 the
        /// ahead-of-the-player slot); this stage brings every enemy in from the screen's right edge.
        /// </summary>
        protected virtual void __n3b1b07a15d2ef91320f5ba77(NpcCreateInfoV3 info, int bornType)
        {
            this.SpawnNpc(info);
        }

        /// <summary>
        /// The wave's treasure heaps, ahead of the player.
        /// </summary>
        protected virtual void __na768f894220cdae2ac798d95()
        {
            for (int i = 0; i < this.acjt.abyw(this.acju); i++)
            {
                base.ExtCreateStaticObject(this.ardb(), UnityEngine.Random.Range(this.agbs(), this.agbt()), this.acjt.aqzu(), true);
            }
        }

        protected void SpawnNpc(NpcCreateInfoV3 info)
        {
            if (MonoBasicLevel.levelManager.aros())
            {
                return;
            }
            int x = this.ardg();
            int z = UnityEngine.Random.Range(this.agbs(), this.agbt());
            int npcId = (info.acnz == 0) ? base.aaza(info.acnr, x, z, true, info.acnt, info.acnv, info.acnw, info.acnx, info.acny) : base.aaza(info.acnr, info.acnz, x, z, true, info.acnt, info.acnv, info.acnw, info.acnx, info.acny);
            if (info.acoa > 0)
            {
                this.aayg = info.acoa;
                base.aaza(npcId, new OnNpcBorn(this.aazd));
            }
            if (info.acob > 0)
            {
                this.aayh = info.acob;
                base.aaza(npcId, new OnNpcDie(this.aaze));
            }
            if (info.acoc > 0f)
            {
                base.aaza(npcId, info.acoc, info.acod, new OnTriggerNPCHpRatioDrop(this.aaza));
            }
        }

        protected virtual void CreateFinalDestination()
        {
            SuperDebug.Log(10, "CreateFinalDestination");
            this.agbm(DestinationId, this.__n4e399d0536e9eb556ea05e7c(), (this.agbs() + this.agbt()) / 2);
        }

        /// <summary>
        /// The x of the final destination.
        /// </summary>
        public virtual int __n4e399d0536e9eb556ea05e7c()
        {
            return this.agat - 500;
        }

        /// <summary>
        /// The x at which the player sets off the final trigger; below 0 the stage has none and
        /// its destination comes after the last wave is cleared.
        /// </summary>
        public virtual int __nca6c6588fa01171b20074034()
        {
            return -1;
        }

        /// <summary>
        /// The player reached the final trigger's x.
        /// </summary>
        public virtual void __n320e5e302b7c4c1bca978524()
        {
            this.CreateFinalDestination();
        }

        /// <summary>
        /// The x of the final destination as the running stage last placed it; -1 while it is
        /// being placed.
        /// </summary>
        protected float _finalDestinationPosXForRRR = -1f;

        /// <summary>
        /// The bonus items of a running stage: num coins ahead of the player, or ahead of the
        /// player's start when the stage begins.
        /// </summary>
        protected void CreateRunItemBonus(float num, bool atStart)
        {
            for (int i = 0; i < (int)num; i++)
            {
                int x = atStart ? (this.agbx() + UnityEngine.Random.Range(300, 600)) : this.ardb();
                MonoBasicLevel.levelManager.arnq().CreateGood(EntityClassifier.run_coin01, x, UnityEngine.Random.Range(this.agbs(), this.agbt()));
            }
        }

        /// <summary>
        /// A born spot behind the player, on a random depth of the lane.
        /// </summary>
        protected Vector3 GetBehindOfPlayerRandomBornPos()
        {
            return new Vector3(base.GetPlayerPosition().x - UnityEngine.Random.Range(300, 600), 0f, UnityEngine.Random.Range(this.agbs(), this.agbt()));
        }

        /// <summary>
        /// A born x inside the screen.
        /// </summary>
        protected int GetInMapChallengeBornPosX()
        {
            int right = MonoBasicLevel.levelManager.arop();
            return UnityEngine.Random.Range(right - GlobalVars.GetScreenWidth(), right);
        }

        /// <summary>
        /// The number of waves.
        /// </summary>
        public float ardk()
        {
            return this.acjt.arag();
        }

        /// <summary>
        /// An x ahead of the player for treasures and objects.
        /// </summary>
        public int ardb()
        {
            return (int)base.GetPlayerPosition().x + UnityEngine.Random.Range(300, 600);
        }

        /// <summary>
        /// The x at which enemies come in: just past the screen's right edge.
        /// </summary>
        public int ardg()
        {
            return MonoBasicLevel.levelManager.arop() + 100;
        }

        public override int __na37473f76d4814e67eb34285()
        {
            return this.acjt.aqzx();
        }

        public override int __n19e3cd7e6f87199d50a61a6f()
        {
            return this.acju;
        }
    }
}
