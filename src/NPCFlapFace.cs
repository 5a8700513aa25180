/*
 * Builds one character's flap face from an integer config. The constructor switches on the config
 * and makes exactly one inherited AddSelectFramesFace call. That call gets the FlapFaceFrames
 * table and the FlapFacePositionsX and FlapFacePositionsY tables, all from the same per-character
 * static data class. Every flap entry starts with 2 and 1; the third argument is 0.125f except for
 * config 806365696, which uses 0.2f. Two configs register nothing and set faceIndex to -1, and any
 * unlisted config throws. The set of accepted configs is the same one NPCDieFace switches on.
 */
using UnityEngine;
namespace QuavaVan
{
    /// <summary>
    /// Declares no fields of its own. Everything the constructor sets lives in BaseCharacterFace,
    /// either through AddSelectFramesFace or through the inherited faceIndex member.
    /// </summary>
    public class NPCFlapFace : BaseCharacterFace
    {
        /// <summary>
        /// The config is matched only against exact case values. Any value not listed, including
        /// one that differs by a single bit or by sign from a listed value, reaches the default
        /// branch and throws.
        /// </summary>
        public NPCFlapFace(int config)
        {
            // Every label is distinct, so their order does not change the result. They are not
            // sorted numerically; for example 806355200 follows 805308416, so search by value when
            // looking for an entry.
            switch (config)
            {
                case 805306624:
                    // Argument layout used by almost every flap entry: 2, 1 and 0.125f, then the
                    // frame table, then a per-character integer (10 here), then the X and Y
                    // tables. For each config the integer matches the one NPCDieFace passes,
                    // except for 806365696.
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_01_Data.FlapFaceFrames, 10, NPC_01_Data.FlapFacePositionsX, NPC_01_Data.FlapFacePositionsY);
                    break;
                case 805306880:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_10_Data.FlapFaceFrames, 10, NPC_10_Data.FlapFacePositionsX, NPC_10_Data.FlapFacePositionsY);
                    break;
                case 805307136:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_20_Data.FlapFaceFrames, 12, NPC_20_Data.FlapFacePositionsX, NPC_20_Data.FlapFacePositionsY);
                    break;
                case 805307392:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_30_Data.FlapFaceFrames, 9, NPC_30_Data.FlapFacePositionsX, NPC_30_Data.FlapFacePositionsY);
                    break;
                case 805307648:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_40_Data.FlapFaceFrames, 10, NPC_40_Data.FlapFacePositionsX, NPC_40_Data.FlapFacePositionsY);
                    break;
                case 805307904:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_50_Data.FlapFaceFrames, 15, NPC_50_Data.FlapFacePositionsX, NPC_50_Data.FlapFacePositionsY);
                    break;
                case 805308160:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_60_Data.FlapFaceFrames, 13, NPC_60_Data.FlapFacePositionsX, NPC_60_Data.FlapFacePositionsY);
                    break;
                case 805308416:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_70_Data.FlapFaceFrames, 14, NPC_70_Data.FlapFacePositionsX, NPC_70_Data.FlapFacePositionsY);
                    break;
                // This label and the next one, 806355456, break the 8053xxxxx run but follow the
                // same layout. They pass 17 and 26.
                case 806355200:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_80_Data.FlapFaceFrames, 17, NPC_80_Data.FlapFacePositionsX, NPC_80_Data.FlapFacePositionsY);
                    break;
                case 806355456:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_90_Data.FlapFaceFrames, 26, NPC_90_Data.FlapFacePositionsX, NPC_90_Data.FlapFacePositionsY);
                    break;
                case 805308672:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_100_Data.FlapFaceFrames, 8, NPC_100_Data.FlapFacePositionsX, NPC_100_Data.FlapFacePositionsY);
                    break;
                case 805308928:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_110_Data.FlapFaceFrames, 10, NPC_110_Data.FlapFacePositionsX, NPC_110_Data.FlapFacePositionsY);
                    break;
                case 805309184:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_120_Data.FlapFaceFrames, 11, NPC_120_Data.FlapFacePositionsX, NPC_120_Data.FlapFacePositionsY);
                    break;
                case 805309440:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_130_Data.FlapFaceFrames, 8, NPC_130_Data.FlapFacePositionsX, NPC_130_Data.FlapFacePositionsY);
                    break;
                case 805309696:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_140_Data.FlapFaceFrames, 15, NPC_140_Data.FlapFacePositionsX, NPC_140_Data.FlapFacePositionsY);
                    break;
                case 805309952:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_150_Data.FlapFaceFrames, 4, NPC_150_Data.FlapFacePositionsX, NPC_150_Data.FlapFacePositionsY);
                    break;
                // 805310208 and -805310208 are distinct cases on NPC_160_Data. The positive value
                // takes FlapFaceFramesShort with 4, and the negative value takes FlapFaceFrames
                // with 24. Both share FlapFacePositionsX and FlapFacePositionsY, mirroring the
                // same split in NPCDieFace.
                case 805310208:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_160_Data.FlapFaceFramesShort, 4, NPC_160_Data.FlapFacePositionsX, NPC_160_Data.FlapFacePositionsY);
                    break;
                // The signed int is compared exactly, so the negative label is its own entry and
                // is never matched by 805310208.
                case -805310208:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_160_Data.FlapFaceFrames, 24, NPC_160_Data.FlapFacePositionsX, NPC_160_Data.FlapFacePositionsY);
                    break;
                case 805310464:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_170_Data.FlapFaceFrames, 15, NPC_170_Data.FlapFacePositionsX, NPC_170_Data.FlapFacePositionsY);
                    break;
                case 805310720:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_180_Data.FlapFaceFrames, 2, NPC_180_Data.FlapFacePositionsX, NPC_180_Data.FlapFacePositionsY);
                    break;
                case 805310976:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_190_Data.FlapFaceFrames, 10, NPC_190_Data.FlapFacePositionsX, NPC_190_Data.FlapFacePositionsY);
                    break;
                case 805311232:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_200_Data.FlapFaceFrames, 10, NPC_200_Data.FlapFacePositionsX, NPC_200_Data.FlapFacePositionsY);
                    break;
                case 805311488:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_210_Data.FlapFaceFrames, 12, NPC_210_Data.FlapFacePositionsX, NPC_210_Data.FlapFacePositionsY);
                    break;
                case 805311744:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_220_Data.FlapFaceFrames, 10, NPC_220_Data.FlapFacePositionsX, NPC_220_Data.FlapFacePositionsY);
                    break;
                case 805312000:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_230_Data.FlapFaceFrames, 15, NPC_230_Data.FlapFacePositionsX, NPC_230_Data.FlapFacePositionsY);
                    break;
                case 805312256:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_240_Data.FlapFaceFrames, 10, NPC_240_Data.FlapFacePositionsX, NPC_240_Data.FlapFacePositionsY);
                    break;
                case 805312512:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_250_Data.FlapFaceFrames, 11, NPC_250_Data.FlapFacePositionsX, NPC_250_Data.FlapFacePositionsY);
                    break;
                case 805312768:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_260_Data.FlapFaceFrames, 8, NPC_260_Data.FlapFacePositionsX, NPC_260_Data.FlapFacePositionsY);
                    break;
                case 805313024:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_270_Data.FlapFaceFrames, 15, NPC_270_Data.FlapFacePositionsX, NPC_270_Data.FlapFacePositionsY);
                    break;
                case 805313280:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_280_Data.FlapFaceFrames, 15, NPC_280_Data.FlapFacePositionsX, NPC_280_Data.FlapFacePositionsY);
                    break;
                case 805313536:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_290_Data.FlapFaceFrames, 15, NPC_290_Data.FlapFacePositionsX, NPC_290_Data.FlapFacePositionsY);
                    break;
                // Like 806355200, this label sits outside the nearby 8053xxxxx run. It passes 30
                // and otherwise follows the usual layout.
                case 806362368:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_300_Data.FlapFaceFrames, 30, NPC_300_Data.FlapFacePositionsX, NPC_300_Data.FlapFacePositionsY);
                    break;
                case 805314048:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_310_Data.FlapFaceFrames, 15, NPC_310_Data.FlapFacePositionsX, NPC_310_Data.FlapFacePositionsY);
                    break;
                case 805314304:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_320_Data.FlapFaceFrames, 11, NPC_320_Data.FlapFacePositionsX, NPC_320_Data.FlapFacePositionsY);
                    break;
                case 805314560:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_330_Data.FlapFaceFrames, 12, NPC_330_Data.FlapFacePositionsX, NPC_330_Data.FlapFacePositionsY);
                    break;
                case 805314816:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_340_Data.FlapFaceFrames, 14, NPC_340_Data.FlapFacePositionsX, NPC_340_Data.FlapFacePositionsY);
                    break;
                case 805315072:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_350_Data.FlapFaceFrames, 14, NPC_350_Data.FlapFacePositionsX, NPC_350_Data.FlapFacePositionsY);
                    break;
                case 805315328:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_360_Data.FlapFaceFrames, 8, NPC_360_Data.FlapFacePositionsX, NPC_360_Data.FlapFacePositionsY);
                    break;
                // NPC_370 has two data classes, Girl and Fox0, under neighbouring configs. They
                // pass 18 and 41.
                case 806364160:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_370_Girl_Data.FlapFaceFrames, 18, NPC_370_Girl_Data.FlapFacePositionsX, NPC_370_Girl_Data.FlapFacePositionsY);
                    break;
                case 806364416:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_370_Fox0_Data.FlapFaceFrames, 41, NPC_370_Fox0_Data.FlapFacePositionsX, NPC_370_Fox0_Data.FlapFacePositionsY);
                    break;
                // These two configs share one body that skips AddSelectFramesFace and stores -1 in
                // the inherited faceIndex. Construction succeeds with no frame table, unlike the
                // default branch, which throws.
                case 806364672:
                case 806364928:
                    this.faceIndex = -1;
                    break;
                case 805316608:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_380_Data.FlapFaceFrames, 8, NPC_380_Data.FlapFacePositionsX, NPC_380_Data.FlapFacePositionsY);
                    break;
                case 805316864:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_390_Data.FlapFaceFrames, 8, NPC_390_Data.FlapFacePositionsX, NPC_390_Data.FlapFacePositionsY);
                    break;
                case 806365696:
                    // The only flap entry with a third argument other than 0.125f. It passes 0.2f
                    // and 48, while NPCDieFace passes 84 for the same config. When changing either
                    // class for this config, the differing values are intentional in the shown
                    // code and are not copied from the other class.
                    this.AddSelectFramesFace(2, 1, 0.2f, NPC_400_Data.FlapFaceFrames, 48, NPC_400_Data.FlapFacePositionsX, NPC_400_Data.FlapFacePositionsY);
                    break;
                case 805317376:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_410_Data.FlapFaceFrames, 18, NPC_410_Data.FlapFacePositionsX, NPC_410_Data.FlapFacePositionsY);
                    break;
                case 805317632:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_420_Data.FlapFaceFrames, 17, NPC_420_Data.FlapFacePositionsX, NPC_420_Data.FlapFacePositionsY);
                    break;
                // NPC_430 splits into L1 and L2 data classes under consecutive configs. Both pass
                // 29.
                case 805317888:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_430_L1_Data.FlapFaceFrames, 29, NPC_430_L1_Data.FlapFacePositionsX, NPC_430_L1_Data.FlapFacePositionsY);
                    break;
                case 805318144:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_430_L2_Data.FlapFaceFrames, 29, NPC_430_L2_Data.FlapFacePositionsX, NPC_430_L2_Data.FlapFacePositionsY);
                    break;
                case 805318400:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_440_Data.FlapFaceFrames, 22, NPC_440_Data.FlapFacePositionsX, NPC_440_Data.FlapFacePositionsY);
                    break;
                case 805318656:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_450_Data.FlapFaceFrames, 18, NPC_450_Data.FlapFacePositionsX, NPC_450_Data.FlapFacePositionsY);
                    break;
                // NPC_460 uses three Stage data classes under consecutive configs. They pass 38,
                // 50 and 59 in stage order.
                case 806367488:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_460_Stage0_Data.FlapFaceFrames, 38, NPC_460_Stage0_Data.FlapFacePositionsX, NPC_460_Stage0_Data.FlapFacePositionsY);
                    break;
                case 806367744:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_460_Stage1_Data.FlapFaceFrames, 50, NPC_460_Stage1_Data.FlapFacePositionsX, NPC_460_Stage1_Data.FlapFacePositionsY);
                    break;
                case 806368000:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_460_Stage2_Data.FlapFaceFrames, 59, NPC_460_Stage2_Data.FlapFacePositionsX, NPC_460_Stage2_Data.FlapFacePositionsY);
                    break;
                case 805319680:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_470_Data.FlapFaceFrames, 26, NPC_470_Data.FlapFacePositionsX, NPC_470_Data.FlapFacePositionsY);
                    break;
                // This is the last listed config. It passes 26, the same as 805319680 above it.
                case 805319936:
                    this.AddSelectFramesFace(2, 1, 0.125f, NPC_480_Data.FlapFaceFrames, 26, NPC_480_Data.FlapFacePositionsX, NPC_480_Data.FlapFacePositionsY);
                    break;
                // Any config without a case throws MoleExceptions.InvalidStateException, so no
                // flap face exists for it. Adding a character means adding a matching case here
                // and in NPCDieFace.
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }
    }
}
