/*
 * Sets up a stage whose hard level, drop id and drop chance come from MapGeneralLogicDataV2,
 * looked up by map, stage index and player rank, and hands the setup to LevelDesignSuperV3A
 * through acfv. The override __nce43ee4403938454977cd110 places the stage's end: drops given by
 * LevelGeneralLogicV2 are laid out in a column, otherwise a local drop is chosen with LDRandom,
 * and then a destination is placed 300 to the right.
 */
namespace QuavaVan
{
    using UnityEngine;

    public class LevelDesignV3S : LevelDesignSuperV3A
    {
        private int dropItemType;
        private int dropId;
        private float dropChance;
        private int hardLevel;

        public LevelDesignV3S(int levelId, int levelParam, int stageIndex, int mapId)
        {
            int playerRank = PlayerGeneralLogicV2.aqpm();
            this.hardLevel = MapGeneralLogicDataV2.xad(mapId, stageIndex, playerRank);
            base.acfv(levelId, this.hardLevel, levelParam, 0, 50, 0);
            SuperDebug.Log(10, "LevelDesignV3S");
            this.dropId = MapGeneralLogicDataV2.xaa(mapId, stageIndex, playerRank);
            this.dropChance = MapGeneralLogicDataV2.wzv(mapId, stageIndex, playerRank);
            SuperDebug.Log(10, "dropID:" + this.dropId + "  dropPos:" + this.dropChance);
        }

        public Vector3 acnq()
        {
            Vector3 position = Vector3.zero;
            float minZ = this.agbs();
            float maxZ = this.agbt();
            position.z = (minZ * 0.5f) + (maxZ * 0.5f);
            // z is on the band's middle line and x comes from the base's acgn.
            position.x = base.acgn();
            return position;
        }

        public override void __nce43ee4403938454977cd110()
        {
            SuperDebug.Log(10, "CreateFinalDestination");
            base.acgc();
            Vector3 position = this.acnq();
            bool dropCreated = false;
            int serverDropCount = LevelGeneralLogicV2.aqib().Length;
            if (serverDropCount > 0)
            {
                position = this.acnq();
                Vector3 itemPosition = position;
                // Drops are stacked 80 apart in z around the middle line: 3 drops with a middle of
                // 300 land at 420, 340 and 260.
                int firstZ = (int)(position.z + (((serverDropCount * 80) * 1f) / 2f));
                for (int i = 0; i < serverDropCount; i++)
                {
                    itemPosition.z = firstZ - (80 * i);
                    SuperDebug.Log(10, "GetDropIDFromServer" + itemPosition.z);
                    int itemId = MonoBasicLevel.levelManager.arnq().ahiq(itemPosition, LevelGeneralLogicV2.aqhs()[i], LevelGeneralLogicV2.aqib()[i], LevelGeneralLogicV2.aqif()[i]);
                }
                dropCreated = true;
            }
            else
            {
                if (this.dropId != 0)
                {
                    // When LDRandom.Value exceeds dropChance, the drop id is replaced: one in five
                    // of those cases gets 0xbe2 and the rest get 0xbe1.
                    if (LDRandom.Value() > this.dropChance)
                    {
                        if (LDRandom.Value() < 0.2)
                        {
                            this.dropId = 0xbe2;
                        }
                        else
                        {
                            this.dropId = 0xbe1;
                        }
                    }
                }
            }
            this.dropItemType = 0x10260100;
            // This also runs after the column drops, so a nonzero dropId adds one more item at the
            // middle line.
            if (this.dropId != 0)
            {
                position = this.acnq();
                int itemId = MonoBasicLevel.levelManager.arnq().ahiq(position, this.dropItemType, this.dropId, 1);
                dropCreated = true;
            }
            if (dropCreated)
            {
                base.acgb();
            }
            // Placed 300 to the right of the last drop position, or of the middle point when
            // nothing dropped.
            int destinationId = this.agbm(0x10410100, (int)position.x + 300, (int)position.z);
        }

        public override float __n7fac881506fcb40e1779538a()
        {
            return 0f;
        }

        public override float __nc7b99f1c681eaad2096f54c0()
        {
            return 0f;
        }

        public override int __n9d1e0e2d9459d06523ad13e2()
        {
            return MapGeneralLogicDataV2.wzz(LevelGeneralLogicV2.aqhr(), LevelGeneralLogicV2.znl() + 1, PlayerGeneralLogicV2.aqpm());
        }

        public override int __nbeead77994cf573341ec17b5()
        {
            return MapGeneralLogicDataV2.wzy(LevelGeneralLogicV2.aqhr(), LevelGeneralLogicV2.znl() + 1, PlayerGeneralLogicV2.aqpm());
        }

        protected override int __n064b59039fc2d97b04d82933()
        {
            // 800 + wave distance × (waves − 1) + 820 + 500; 5 waves 400 apart give 800 + 1600 +
            // 1320 = 3720.
            return (((800 + (((int)this.acey.aqzr()) * (this.acey.arag() - 1))) + 820) + 500);
        }
    }
}
