/*
 * Picks the hit-state face data for an NPC from its avatar id and hands it to BuildInner, which
 * this class inherits because it does not declare it. The constructor is a single switch. Each
 * listed id maps to the HIT_IDLE members of one *_Data class from QuavaVan.Config plus a per-id
 * number, and the first three arguments are 3, 10 and 1.0f for every id. Two ids only set
 * faceIndex to -1. Any id that is not listed throws InvalidStateException, so an instance exists
 * only for a known id. NPCNormalFace keeps the same id list for the normal state.
 */
using QuavaVan.Config;
using QuavaVan.MoleExceptions;

namespace QuavaVan
{

/// <summary>
/// NPCHitFace declares no fields or methods of its own. Everything it sets goes through BuildInner
/// or faceIndex, both reached through BaseCharacterFace. The constructor has no base(...) call, so
/// BaseCharacterFace's parameterless constructor runs first and the switch's work comes after it.
/// </summary>
public class NPCHitFace : BaseCharacterFace
{

    /* ========== constructor ========== */

    public NPCHitFace(int avatarId)
    {
        // The switch compares avatarId only against constants. C# rejects two equal case labels at
        // compile time, so an id cannot be listed twice by mistake. The order of the cases has no
        // effect on which one runs.
        switch (avatarId)
        {
            // Every BuildInner call in this switch has the same shape. It passes 3, 10 and 1.0f,
            // then from one data class the idle data, a per-id number, the forever path and the
            // sequence path. For the same id, NPCNormalFace passes the same data class and, for
            // all ids but 806365696, the same number. Only the three leading values and the
            // NORMAL_ member names differ.
            case 805306624:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_01_Data.HIT_IDLE_00,
                    10,
                    NPC_01_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_01_Data.HIT_IDLE_SEQ_PATH_00);
                // Each non-empty case ends in break because C# forbids running on from one
                // non-empty case into the next. Leaving a break out is a compile error, not a
                // silent fall-through.
                break;
            case 805306880:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_10_Data.HIT_IDLE_00,
                    10,
                    NPC_10_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_10_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805307136:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_20_Data.HIT_IDLE_00,
                    12,
                    NPC_20_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_20_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805307392:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_30_Data.HIT_IDLE_00,
                    9,
                    NPC_30_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_30_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805307648:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_40_Data.HIT_IDLE_00,
                    10,
                    NPC_40_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_40_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805307904:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_50_Data.HIT_IDLE_00,
                    15,
                    NPC_50_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_50_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805308160:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_60_Data.HIT_IDLE_00,
                    13,
                    NPC_60_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_60_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805308416:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_70_Data.HIT_IDLE_00,
                    14,
                    NPC_70_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_70_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 806355200:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_80_Data.HIT_IDLE_00,
                    17,
                    NPC_80_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_80_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 806355456:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_90_Data.HIT_IDLE_00,
                    26,
                    NPC_90_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_90_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805308672:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_100_Data.HIT_IDLE_00,
                    8,
                    NPC_100_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_100_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805308928:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_110_Data.HIT_IDLE_00,
                    10,
                    NPC_110_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_110_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805309184:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_120_Data.HIT_IDLE_00,
                    11,
                    NPC_120_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_120_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805309440:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_130_Data.HIT_IDLE_00,
                    8,
                    NPC_130_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_130_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805309696:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_140_Data.HIT_IDLE_00,
                    15,
                    NPC_140_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_140_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805309952:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_150_Data.HIT_IDLE_00,
                    4,
                    NPC_150_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_150_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805310208:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_160_Data.HIT_IDLE_00,
                    4,
                    NPC_160_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_160_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            // This id is the negated value of the 805310208 case above. It reuses NPC_160_Data and
            // the same forever and sequence paths, but takes HIT_IDLE_01 instead of HIT_IDLE_00
            // and passes 24 instead of 4. avatarId is a plain int, so a caller reaches this case
            // only by passing this exact negative value. Any other negative id falls through to
            // default.
            case -805310208:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_160_Data.HIT_IDLE_01,
                    24,
                    NPC_160_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_160_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805310464:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_170_Data.HIT_IDLE_00,
                    15,
                    NPC_170_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_170_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805310720:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_180_Data.HIT_IDLE_00,
                    2,
                    NPC_180_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_180_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805310976:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_190_Data.HIT_IDLE_00,
                    10,
                    NPC_190_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_190_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805311232:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_200_Data.HIT_IDLE_00,
                    10,
                    NPC_200_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_200_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805311488:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_210_Data.HIT_IDLE_00,
                    12,
                    NPC_210_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_210_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805311744:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_220_Data.HIT_IDLE_00,
                    10,
                    NPC_220_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_220_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805312000:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_230_Data.HIT_IDLE_00,
                    15,
                    NPC_230_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_230_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805312256:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_240_Data.HIT_IDLE_00,
                    10,
                    NPC_240_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_240_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805312512:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_250_Data.HIT_IDLE_00,
                    11,
                    NPC_250_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_250_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805312768:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_260_Data.HIT_IDLE_00,
                    8,
                    NPC_260_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_260_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            // 806362368 is listed between 805312768 and 805313024, and NPC_300_Data comes before
            // NPC_270_Data. Matching goes by value, so this position changes nothing. A new case
            // can be placed anywhere inside the switch.
            case 806362368:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_300_Data.HIT_IDLE_00,
                    30,
                    NPC_300_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_300_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805313024:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_270_Data.HIT_IDLE_00,
                    15,
                    NPC_270_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_270_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805313280:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_280_Data.HIT_IDLE_00,
                    15,
                    NPC_280_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_280_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805313536:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_290_Data.HIT_IDLE_00,
                    15,
                    NPC_290_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_290_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805314048:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_310_Data.HIT_IDLE_00,
                    15,
                    NPC_310_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_310_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805314304:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_320_Data.HIT_IDLE_00,
                    11,
                    NPC_320_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_320_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805314560:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_330_Data.HIT_IDLE_00,
                    12,
                    NPC_330_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_330_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805314816:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_340_Data.HIT_IDLE_00,
                    14,
                    NPC_340_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_340_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805315072:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_350_Data.HIT_IDLE_00,
                    14,
                    NPC_350_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_350_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805315328:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_360_Data.HIT_IDLE_00,
                    8,
                    NPC_360_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_360_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            // These two ids show no face. They set faceIndex to -1 and never call BuildInner, so no
            // frame data or paths are loaded for them. Code that reads this face has to handle -1.
            case 806364928:
            // Stacked labels like these are the only way C# lets two ids share one body. It works
            // here because the first label has no statements of its own.
            case 806364672:
                // faceIndex is not declared in this class, so it is a member of BaseCharacterFace
                // or a type above it. These cases skip BuildInner, so every other piece of state
                // that BuildInner sets for the other ids keeps whatever value the base constructor
                // left.
                faceIndex = -1;
                break;
            case 806364416:
                // Fox0 and Girl each have their own data class under the NPC_370 prefix and their
                // own id, with 41 and 18 as their numbers. Changing one leaves the other as it is.
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_370_Fox0_Data.HIT_IDLE_00,
                    41,
                    NPC_370_Fox0_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_370_Fox0_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 806364160:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_370_Girl_Data.HIT_IDLE_00,
                    18,
                    NPC_370_Girl_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_370_Girl_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805316608:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_380_Data.HIT_IDLE_00,
                    8,
                    NPC_380_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_380_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805316864:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_390_Data.HIT_IDLE_00,
                    8,
                    NPC_390_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_390_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            // This id passes 84, while NPCNormalFace passes 48 for the same id and the same
            // NPC_400_Data class. It is the only id where the numbers in the two files differ, so
            // editing one table does not carry over to the other.
            case 806365696:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_400_Data.HIT_IDLE_00,
                    84,
                    NPC_400_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_400_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805317376:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_410_Data.HIT_IDLE_00,
                    18,
                    NPC_410_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_410_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805317632:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_420_Data.HIT_IDLE_00,
                    17,
                    NPC_420_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_420_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805317888:
                // NPC_430 has two data classes, L1 and L2, reached from consecutive cases with
                // different ids. Both pass 29.
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_430_L1_Data.HIT_IDLE_00,
                    29,
                    NPC_430_L1_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_430_L1_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805318144:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_430_L2_Data.HIT_IDLE_00,
                    29,
                    NPC_430_L2_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_430_L2_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805318400:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_440_Data.HIT_IDLE_00,
                    22,
                    NPC_440_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_440_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805318656:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_450_Data.HIT_IDLE_00,
                    18,
                    NPC_450_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_450_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 806367488:
                // NPC_460 is split into three stage classes. Each has its own id (806367488,
                // 806367744, 806368000) and its own number (38, 50, 59). Each stage's data is
                // selected only by its own id.
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_460_Stage0_Data.HIT_IDLE_00,
                    38,
                    NPC_460_Stage0_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_460_Stage0_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 806367744:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_460_Stage1_Data.HIT_IDLE_00,
                    50,
                    NPC_460_Stage1_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_460_Stage1_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 806368000:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_460_Stage2_Data.HIT_IDLE_00,
                    59,
                    NPC_460_Stage2_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_460_Stage2_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805319680:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_470_Data.HIT_IDLE_00,
                    26,
                    NPC_470_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_470_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            case 805319936:
                BuildInner(
                    3, 10,
                    1.0f,
                    NPC_480_Data.HIT_IDLE_00,
                    26,
                    NPC_480_Data.HIT_IDLE_FOREVER_PATH_00,
                    NPC_480_Data.HIT_IDLE_SEQ_PATH_00);
                break;
            // Any id without a case lands here, including 0 and every negative value other than
            // -805310208.
            default:
                // The throw happens inside the constructor, so the caller gets no NPCHitFace at
                // all. An id added here but not to NPCNormalFace still throws there, because each
                // file has its own default.
                throw new InvalidStateException();
        }
    }

}

}
