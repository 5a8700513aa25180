/*
 * Chooses the normal-state idle face data for an NPC avatar id and passes it to the inherited
 * BuildInner. It matches NPCHitFace case for case: the same ids in the same order, the same *_Data
 * class per id and, except for 806365696, the same number after the data. It differs in passing 1,
 * 0 and 0.1f as leading arguments and in reading NORMAL_IDLE members. Two ids only set faceIndex
 * to -1, and unknown ids throw InvalidStateException. The leading 1, 0 and 0.1f are also what
 * PlayerNormalFace passes to BasePlayerFace.
 */
using QuavaVan.Config;
using QuavaVan.MoleExceptions;

namespace QuavaVan
{

/// <summary>
/// NPCNormalFace adds no members and relies entirely on BaseCharacterFace. There is no base(...)
/// call, so the parameterless base constructor runs before the switch below.
/// </summary>
public class NPCNormalFace : BaseCharacterFace
{

    /* ========== constructor ========== */

    public NPCNormalFace(int avatarId)
    {
        // Matching is by constant value, and the compiler rejects duplicate labels. To add an NPC,
        // add a case here and a matching one in NPCHitFace, otherwise one of the two constructors
        // throws for that id.
        switch (avatarId)
        {
        // Every BuildInner call here passes 1, 0 and 0.1f, then one data class's NORMAL_IDLE_00,
        // its number, its forever path and its sequence path. The data class and its number are
        // the only parts that change from case to case.
        case 805306624:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_01_Data.NORMAL_IDLE_00,
                10,
                NPC_01_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_01_Data.NORMAL_IDLE_SEQ_PATH_00);
            // break is required after each non-empty case in C#. Without it the file does not
            // compile, so cases cannot silently run into each other.
            break;
        case 805306880:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_10_Data.NORMAL_IDLE_00,
                10,
                NPC_10_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_10_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805307136:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_20_Data.NORMAL_IDLE_00,
                12,
                NPC_20_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_20_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805307392:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_30_Data.NORMAL_IDLE_00,
                9,
                NPC_30_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_30_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805307648:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_40_Data.NORMAL_IDLE_00,
                10,
                NPC_40_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_40_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805307904:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_50_Data.NORMAL_IDLE_00,
                15,
                NPC_50_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_50_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805308160:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_60_Data.NORMAL_IDLE_00,
                13,
                NPC_60_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_60_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805308416:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_70_Data.NORMAL_IDLE_00,
                14,
                NPC_70_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_70_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        // 806355200 and 806355456 sit among ids that start with 80530, yet match exactly like the
        // rest, because case order has no effect on the result.
        case 806355200:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_80_Data.NORMAL_IDLE_00,
                17,
                NPC_80_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_80_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 806355456:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_90_Data.NORMAL_IDLE_00,
                26,
                NPC_90_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_90_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805308672:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_100_Data.NORMAL_IDLE_00,
                8,
                NPC_100_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_100_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805308928:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_110_Data.NORMAL_IDLE_00,
                10,
                NPC_110_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_110_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805309184:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_120_Data.NORMAL_IDLE_00,
                11,
                NPC_120_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_120_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805309440:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_130_Data.NORMAL_IDLE_00,
                8,
                NPC_130_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_130_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805309696:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_140_Data.NORMAL_IDLE_00,
                15,
                NPC_140_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_140_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805309952:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_150_Data.NORMAL_IDLE_00,
                4,
                NPC_150_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_150_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805310208:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_160_Data.NORMAL_IDLE_00,
                4,
                NPC_160_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_160_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        // This id is the negated value of 805310208. It takes NORMAL_IDLE_01 from NPC_160_Data
        // with the same two paths and passes 24 instead of 4, the same pairing as the NPCHitFace
        // case for this id. Only this exact negative value reaches it.
        case -805310208:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_160_Data.NORMAL_IDLE_01,
                24,
                NPC_160_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_160_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805310464:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_170_Data.NORMAL_IDLE_00,
                15,
                NPC_170_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_170_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805310720:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_180_Data.NORMAL_IDLE_00,
                2,
                NPC_180_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_180_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805310976:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_190_Data.NORMAL_IDLE_00,
                10,
                NPC_190_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_190_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805311232:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_200_Data.NORMAL_IDLE_00,
                10,
                NPC_200_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_200_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805311488:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_210_Data.NORMAL_IDLE_00,
                12,
                NPC_210_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_210_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805311744:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_220_Data.NORMAL_IDLE_00,
                10,
                NPC_220_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_220_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805312000:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_230_Data.NORMAL_IDLE_00,
                15,
                NPC_230_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_230_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805312256:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_240_Data.NORMAL_IDLE_00,
                10,
                NPC_240_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_240_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805312512:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_250_Data.NORMAL_IDLE_00,
                11,
                NPC_250_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_250_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805312768:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_260_Data.NORMAL_IDLE_00,
                8,
                NPC_260_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_260_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        // NPC_300_Data's case sits before NPC_270_Data's. Case order has no effect in a switch, so
        // moving it would change nothing.
        case 806362368:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_300_Data.NORMAL_IDLE_00,
                30,
                NPC_300_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_300_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805313024:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_270_Data.NORMAL_IDLE_00,
                15,
                NPC_270_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_270_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805313280:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_280_Data.NORMAL_IDLE_00,
                15,
                NPC_280_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_280_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805313536:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_290_Data.NORMAL_IDLE_00,
                15,
                NPC_290_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_290_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805314048:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_310_Data.NORMAL_IDLE_00,
                15,
                NPC_310_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_310_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805314304:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_320_Data.NORMAL_IDLE_00,
                11,
                NPC_320_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_320_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805314560:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_330_Data.NORMAL_IDLE_00,
                12,
                NPC_330_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_330_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805314816:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_340_Data.NORMAL_IDLE_00,
                14,
                NPC_340_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_340_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805315072:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_350_Data.NORMAL_IDLE_00,
                14,
                NPC_350_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_350_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805315328:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_360_Data.NORMAL_IDLE_00,
                8,
                NPC_360_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_360_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        // These ids have no face. faceIndex is set to -1 and no BuildInner call is made, exactly as
        // in NPCHitFace.
        case 806364928:
        case 806364672:
            // As a member of BaseCharacterFace or a type above it, faceIndex is the only thing set
            // for these ids. No BuildInner arguments apply to them.
            faceIndex = -1;
            break;
        // NPC_370's Fox0 and Girl data classes each have their own id, with 41 and 18 as their
        // numbers, the same as in NPCHitFace.
        case 806364416:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_370_Fox0_Data.NORMAL_IDLE_00,
                41,
                NPC_370_Fox0_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_370_Fox0_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 806364160:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_370_Girl_Data.NORMAL_IDLE_00,
                18,
                NPC_370_Girl_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_370_Girl_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805316608:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_380_Data.NORMAL_IDLE_00,
                8,
                NPC_380_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_380_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805316864:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_390_Data.NORMAL_IDLE_00,
                8,
                NPC_390_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_390_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        // This case passes 48, while NPCHitFace passes 84 for the same id and data class. It is
        // the one id where the numbers in the two files differ, so each file must be edited on its
        // own.
        case 806365696:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_400_Data.NORMAL_IDLE_00,
                48,
                NPC_400_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_400_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805317376:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_410_Data.NORMAL_IDLE_00,
                18,
                NPC_410_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_410_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805317632:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_420_Data.NORMAL_IDLE_00,
                17,
                NPC_420_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_420_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805317888:
            // L1 and L2 are separate data classes for NPC_430 with consecutive ids. Both pass 29,
            // as in NPCHitFace.
            BuildInner(
                1,
                0,
                0.1f,
                NPC_430_L1_Data.NORMAL_IDLE_00,
                29,
                NPC_430_L1_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_430_L1_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805318144:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_430_L2_Data.NORMAL_IDLE_00,
                29,
                NPC_430_L2_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_430_L2_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805318400:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_440_Data.NORMAL_IDLE_00,
                22,
                NPC_440_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_440_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805318656:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_450_Data.NORMAL_IDLE_00,
                18,
                NPC_450_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_450_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 806367488:
            // The three NPC_460 stage classes are separate cases with their own ids and numbers
            // (38, 50, 59). No stage falls back to another's data.
            BuildInner(
                1,
                0,
                0.1f,
                NPC_460_Stage0_Data.NORMAL_IDLE_00,
                38,
                NPC_460_Stage0_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_460_Stage0_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 806367744:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_460_Stage1_Data.NORMAL_IDLE_00,
                50,
                NPC_460_Stage1_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_460_Stage1_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 806368000:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_460_Stage2_Data.NORMAL_IDLE_00,
                59,
                NPC_460_Stage2_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_460_Stage2_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805319680:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_470_Data.NORMAL_IDLE_00,
                26,
                NPC_470_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_470_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        case 805319936:
            BuildInner(
                1,
                0,
                0.1f,
                NPC_480_Data.NORMAL_IDLE_00,
                26,
                NPC_480_Data.NORMAL_IDLE_FOREVER_PATH_00,
                NPC_480_Data.NORMAL_IDLE_SEQ_PATH_00);
            break;
        // Every id not listed above ends here, including 0 and any negative value other than
        // -805310208.
        default:
            // Throwing from the constructor means no NPCNormalFace is created. The default in
            // NPCHitFace is separate, so the two lists can only be kept in step by hand.
            throw new InvalidStateException();
        }
    }

}

}
