/*
 * Builds one character's face from an integer config. The constructor switches on the config and
 * makes exactly one inherited AddSelectFramesFace call. That call gets the DieFaceFrames table and
 * the DieFacePositionsX and DieFacePositionsY tables, all from the same per-character static data
 * class. Every die entry passes the same leading arguments 4, 20 and 99999f, so entries differ
 * only in the data class and the integer after the frame table. Two configs register no frames and
 * set faceIndex to -1 instead. Any unlisted config throws, so the caller gets no object for it,
 * and NPCFlapFace accepts exactly the same set of configs.
 */
using UnityEngine;
namespace QuavaVan
{
    /// <summary>
    /// Declares no fields of its own. Everything the constructor sets lives in BaseCharacterFace,
    /// either through AddSelectFramesFace or through the inherited faceIndex member.
    /// </summary>
    public class NPCDieFace : BaseCharacterFace
    {
        /// <summary>
        /// The config is matched only against exact case values, with no range, mask or bit test. A
        /// value that differs from a listed one in any bit falls to the default branch and throws.
        /// </summary>
        public NPCDieFace(int config)
        {
            // Case order has no effect because every label is distinct, and C# rejects duplicate
            // labels at compile time. The labels are not in numeric order; for example 806355200
            // sits between 805308416 and 805308672, so find an entry by its value rather than by
            // its position.
            switch (config)
            {
                case 805306624:
                    // Argument layout used by every die entry: 4, 20 and 99999f, then the frame
                    // table, then an integer that varies per character (10 here), then the X and Y
                    // tables. For each config, that integer equals the one NPCFlapFace passes,
                    // except for 806365696.
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_01_Data.DieFaceFrames, 10, NPC_01_Data.DieFacePositionsX, NPC_01_Data.DieFacePositionsY);
                    break;
                case 805306880:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_10_Data.DieFaceFrames, 10, NPC_10_Data.DieFacePositionsX, NPC_10_Data.DieFacePositionsY);
                    break;
                case 805307136:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_20_Data.DieFaceFrames, 12, NPC_20_Data.DieFacePositionsX, NPC_20_Data.DieFacePositionsY);
                    break;
                case 805307392:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_30_Data.DieFaceFrames, 9, NPC_30_Data.DieFacePositionsX, NPC_30_Data.DieFacePositionsY);
                    break;
                case 805307648:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_40_Data.DieFaceFrames, 10, NPC_40_Data.DieFacePositionsX, NPC_40_Data.DieFacePositionsY);
                    break;
                case 805307904:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_50_Data.DieFaceFrames, 15, NPC_50_Data.DieFacePositionsX, NPC_50_Data.DieFacePositionsY);
                    break;
                case 805308160:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_60_Data.DieFaceFrames, 13, NPC_60_Data.DieFacePositionsX, NPC_60_Data.DieFacePositionsY);
                    break;
                case 805308416:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_70_Data.DieFaceFrames, 14, NPC_70_Data.DieFacePositionsX, NPC_70_Data.DieFacePositionsY);
                    break;
                // This label and 806355456 fall outside the run of nearby values but are handled
                // the same way as their neighbours. Only the data class and the integer differ: 17
                // here and 26 for the next entry.
                case 806355200:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_80_Data.DieFaceFrames, 17, NPC_80_Data.DieFacePositionsX, NPC_80_Data.DieFacePositionsY);
                    break;
                case 806355456:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_90_Data.DieFaceFrames, 26, NPC_90_Data.DieFacePositionsX, NPC_90_Data.DieFacePositionsY);
                    break;
                case 805308672:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_100_Data.DieFaceFrames, 8, NPC_100_Data.DieFacePositionsX, NPC_100_Data.DieFacePositionsY);
                    break;
                case 805308928:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_110_Data.DieFaceFrames, 10, NPC_110_Data.DieFacePositionsX, NPC_110_Data.DieFacePositionsY);
                    break;
                case 805309184:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_120_Data.DieFaceFrames, 11, NPC_120_Data.DieFacePositionsX, NPC_120_Data.DieFacePositionsY);
                    break;
                case 805309440:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_130_Data.DieFaceFrames, 8, NPC_130_Data.DieFacePositionsX, NPC_130_Data.DieFacePositionsY);
                    break;
                case 805309696:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_140_Data.DieFaceFrames, 15, NPC_140_Data.DieFacePositionsX, NPC_140_Data.DieFacePositionsY);
                    break;
                case 805309952:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_150_Data.DieFaceFrames, 4, NPC_150_Data.DieFacePositionsX, NPC_150_Data.DieFacePositionsY);
                    break;
                // 805310208 and its negative -805310208 are separate cases on the same
                // NPC_160_Data class. The positive value takes DieFaceFramesShort with 4, and the
                // negative value takes DieFaceFrames with 24. Both reuse the same
                // DieFacePositionsX and DieFacePositionsY tables, so only the frame table and the
                // integer change with the sign.
                case 805310208:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_160_Data.DieFaceFramesShort, 4, NPC_160_Data.DieFacePositionsX, NPC_160_Data.DieFacePositionsY);
                    break;
                // The switch compares the signed int exactly, so this label is never reached
                // through 805310208. It needs its own entry in both face classes.
                case -805310208:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_160_Data.DieFaceFrames, 24, NPC_160_Data.DieFacePositionsX, NPC_160_Data.DieFacePositionsY);
                    break;
                case 805310464:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_170_Data.DieFaceFrames, 15, NPC_170_Data.DieFacePositionsX, NPC_170_Data.DieFacePositionsY);
                    break;
                case 805310720:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_180_Data.DieFaceFrames, 2, NPC_180_Data.DieFacePositionsX, NPC_180_Data.DieFacePositionsY);
                    break;
                case 805310976:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_190_Data.DieFaceFrames, 10, NPC_190_Data.DieFacePositionsX, NPC_190_Data.DieFacePositionsY);
                    break;
                case 805311232:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_200_Data.DieFaceFrames, 10, NPC_200_Data.DieFacePositionsX, NPC_200_Data.DieFacePositionsY);
                    break;
                case 805311488:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_210_Data.DieFaceFrames, 12, NPC_210_Data.DieFacePositionsX, NPC_210_Data.DieFacePositionsY);
                    break;
                case 805311744:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_220_Data.DieFaceFrames, 10, NPC_220_Data.DieFacePositionsX, NPC_220_Data.DieFacePositionsY);
                    break;
                case 805312000:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_230_Data.DieFaceFrames, 15, NPC_230_Data.DieFacePositionsX, NPC_230_Data.DieFacePositionsY);
                    break;
                case 805312256:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_240_Data.DieFaceFrames, 10, NPC_240_Data.DieFacePositionsX, NPC_240_Data.DieFacePositionsY);
                    break;
                case 805312512:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_250_Data.DieFaceFrames, 11, NPC_250_Data.DieFacePositionsX, NPC_250_Data.DieFacePositionsY);
                    break;
                case 805312768:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_260_Data.DieFaceFrames, 8, NPC_260_Data.DieFacePositionsX, NPC_260_Data.DieFacePositionsY);
                    break;
                case 805313024:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_270_Data.DieFaceFrames, 15, NPC_270_Data.DieFacePositionsX, NPC_270_Data.DieFacePositionsY);
                    break;
                case 805313280:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_280_Data.DieFaceFrames, 15, NPC_280_Data.DieFacePositionsX, NPC_280_Data.DieFacePositionsY);
                    break;
                case 805313536:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_290_Data.DieFaceFrames, 15, NPC_290_Data.DieFacePositionsX, NPC_290_Data.DieFacePositionsY);
                    break;
                // Like 805306624, this label sits outside the surrounding 8053xxxxx run. It uses
                // 30, the largest integer in this part of the list.
                case 806362368:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_300_Data.DieFaceFrames, 30, NPC_300_Data.DieFacePositionsX, NPC_300_Data.DieFacePositionsY);
                    break;
                case 805314048:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_310_Data.DieFaceFrames, 15, NPC_310_Data.DieFacePositionsX, NPC_310_Data.DieFacePositionsY);
                    break;
                case 805314304:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_320_Data.DieFaceFrames, 11, NPC_320_Data.DieFacePositionsX, NPC_320_Data.DieFacePositionsY);
                    break;
                case 805314560:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_330_Data.DieFaceFrames, 12, NPC_330_Data.DieFacePositionsX, NPC_330_Data.DieFacePositionsY);
                    break;
                case 805314816:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_340_Data.DieFaceFrames, 14, NPC_340_Data.DieFacePositionsX, NPC_340_Data.DieFacePositionsY);
                    break;
                case 805315072:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_350_Data.DieFaceFrames, 14, NPC_350_Data.DieFacePositionsX, NPC_350_Data.DieFacePositionsY);
                    break;
                case 805315328:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_360_Data.DieFaceFrames, 8, NPC_360_Data.DieFacePositionsX, NPC_360_Data.DieFacePositionsY);
                    break;
                // NPC_370 is split across two data classes, Girl and Fox0, under neighbouring
                // configs. They pass 18 and 41 respectively.
                case 806364160:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_370_Girl_Data.DieFaceFrames, 18, NPC_370_Girl_Data.DieFacePositionsX, NPC_370_Girl_Data.DieFacePositionsY);
                    break;
                case 806364416:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_370_Fox0_Data.DieFaceFrames, 41, NPC_370_Fox0_Data.DieFacePositionsX, NPC_370_Fox0_Data.DieFacePositionsY);
                    break;
                // These two configs share one body that calls AddSelectFramesFace with no tables
                // and stores -1 in the inherited faceIndex. Unlike unlisted configs they do not
                // throw, so construction succeeds with no frame table added.
                case 806364672:
                case 806364928:
                    this.faceIndex = -1;
                    break;
                case 805316608:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_380_Data.DieFaceFrames, 8, NPC_380_Data.DieFacePositionsX, NPC_380_Data.DieFacePositionsY);
                    break;
                case 805316864:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_390_Data.DieFaceFrames, 8, NPC_390_Data.DieFacePositionsX, NPC_390_Data.DieFacePositionsY);
                    break;
                // For 806365696 this class passes 84, while NPCFlapFace passes 48 and a third
                // argument of 0.2f. It is the only config whose arguments differ between the two
                // classes beyond their fixed leading values.
                case 806365696:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_400_Data.DieFaceFrames, 84, NPC_400_Data.DieFacePositionsX, NPC_400_Data.DieFacePositionsY);
                    break;
                case 805317376:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_410_Data.DieFaceFrames, 18, NPC_410_Data.DieFacePositionsX, NPC_410_Data.DieFacePositionsY);
                    break;
                case 805317632:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_420_Data.DieFaceFrames, 17, NPC_420_Data.DieFacePositionsX, NPC_420_Data.DieFacePositionsY);
                    break;
                // NPC_430 uses two data classes, L1 and L2, under consecutive configs 805317888
                // and 805318144. Both pass 29.
                case 805317888:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_430_L1_Data.DieFaceFrames, 29, NPC_430_L1_Data.DieFacePositionsX, NPC_430_L1_Data.DieFacePositionsY);
                    break;
                case 805318144:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_430_L2_Data.DieFaceFrames, 29, NPC_430_L2_Data.DieFacePositionsX, NPC_430_L2_Data.DieFacePositionsY);
                    break;
                case 805318400:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_440_Data.DieFaceFrames, 22, NPC_440_Data.DieFacePositionsX, NPC_440_Data.DieFacePositionsY);
                    break;
                case 805318656:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_450_Data.DieFaceFrames, 18, NPC_450_Data.DieFacePositionsX, NPC_450_Data.DieFacePositionsY);
                    break;
                // NPC_460 uses three Stage data classes under consecutive configs 806367488,
                // 806367744 and 806368000. They pass 38, 50 and 59, in that order.
                case 806367488:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_460_Stage0_Data.DieFaceFrames, 38, NPC_460_Stage0_Data.DieFacePositionsX, NPC_460_Stage0_Data.DieFacePositionsY);
                    break;
                case 806367744:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_460_Stage1_Data.DieFaceFrames, 50, NPC_460_Stage1_Data.DieFacePositionsX, NPC_460_Stage1_Data.DieFacePositionsY);
                    break;
                case 806368000:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_460_Stage2_Data.DieFaceFrames, 59, NPC_460_Stage2_Data.DieFacePositionsX, NPC_460_Stage2_Data.DieFacePositionsY);
                    break;
                case 805319680:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_470_Data.DieFaceFrames, 26, NPC_470_Data.DieFacePositionsX, NPC_470_Data.DieFacePositionsY);
                    break;
                // This is the last listed config. NPC_470 and NPC_480 both pass 26.
                case 805319936:
                    this.AddSelectFramesFace(4, 20, 99999f, NPC_480_Data.DieFaceFrames, 26, NPC_480_Data.DieFacePositionsX, NPC_480_Data.DieFacePositionsY);
                    break;
                // Any config without a case throws MoleExceptions.InvalidStateException before the
                // constructor returns. A new character needs a case here and a matching one in
                // NPCFlapFace, or constructing either face for it fails.
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
        }
    }
}
