namespace QuavaVan
{
    using UnityEngine;

    /// <summary>
    /// The scrolling wave stage of the later chapters: its stage data comes from a path of its
    /// own, and its end holds the stage's drops before the final destination.
    /// </summary>
    public class LevelDesignSuperV3A : LevelDesignV3A
    {
        private bool isEnding;

        protected LDV3Data acey
        {
            get { return this.acjt; }
        }

        /// <summary>
        /// For designs that call acfv themselves.
        /// </summary>
        protected LevelDesignSuperV3A()
        {
        }

        public LevelDesignSuperV3A(int levelId, int hardLevel) : this(levelId, 0, hardLevel, 0, 1)
        {
        }

        public LevelDesignSuperV3A(int levelNumber, int levelVariant, int hardLevel, int param4, int version)
        {
            this.acfv(levelNumber, hardLevel, levelVariant, param4, 50, version);
        }

        /// <summary>
        /// Loads the stage of the level, at its hard level and variant; the NPC index is kept
        /// with the gathered data.
        /// </summary>
        protected void acfv(int levelId, int hardLevel, int levelVariant, int param4, int npcIndex, int version)
        {
            SuperDebug.Log(10, "LevelDesignSuperV3A levelID=" + levelId + ";hardLevel=" + hardLevel + ";variant=" + levelVariant + ";version=" + version);
            base.InitStage(levelId, hardLevel, this.GetLevelPath(levelId, levelVariant));
            base.aaxi.abbs = npcIndex;
        }

        /// <summary>
        /// The x of the stage's end, where the drops and the destination stand.
        /// </summary>
        public int acgn()
        {
            return this.agat - 800;
        }

        /// <summary>
        /// The end begins: no wave comes any more.
        /// </summary>
        protected void acgc()
        {
            this.isEnding = true;
        }

        /// <summary>
        /// The stage's drops stand.
        /// </summary>
        protected void acgb()
        {
            SuperDebug.Log(10, "Final drops placed; ending=" + this.isEnding);
        }

        public override void __n52b8ce9529783f5de541b487()
        {
            if (this.isEnding)
            {
                return;
            }
            base.__n52b8ce9529783f5de541b487();
        }

        protected override void CreateFinalDestination()
        {
            this.__nce43ee4403938454977cd110();
        }

        /// <summary>
        /// The final destination at the end; the later stages place their drops before it.
        /// </summary>
        public override void __nce43ee4403938454977cd110()
        {
            this.acgc();
            this.agbm(0x10410100, this.acgn() + 300, (this.agbs() + this.agbt()) / 2);
        }
    }
}
