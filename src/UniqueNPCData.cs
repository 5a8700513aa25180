using System;
using System.Globalization;
using UnityEngine;

namespace QuavaVan
{
    public class UniqueNPCData
    {
        public const string ASSET_PATH = "Data/UniqueMonsterData";
        /// <summary>
        /// Each list is null until Load assigns it. A later Load builds new list objects, so code
        /// that kept an old list keeps the old data.
        /// </summary>
        public static SafeList<int> MonsterID;
        public static SafeList<int> TypeID;
        public static SafeList<string> ConfigFile;
        public static SafeList<int> ExpReward;
        public static SafeList<int> ScoreReward;
        public static SafeList<int> Proficiency;
        public static SafeList<int> ItemReward;
        public static SafeList<float> Attack;
        public static SafeList<float> Defence;
        public static SafeList<float> AttackSpeed;
        public static SafeList<float> Hp;
        public static SafeList<float> MoveSpeed;
        public static SafeList<int> HomeRoom;
        public static SafeList<float> AttackReaction;
        public static SafeList<float> DefendReaction;
        public static SafeList<float> ReactionReact;
        public static SafeList<float> ReactionWave;
        public static SafeList<float> ReactionFrost;
        public static SafeList<float> ReactionSmash;
        public static SafeList<float> ReactionStab;
        public static SafeList<float> ReactionPierce;
        public static SafeList<float> PropertyBlink;
        public static SafeList<float> PropertyInvincible;
        public static SafeList<float> EnergySpeedValueInBattle;
        public static SafeList<float> EnergySpeedValueOutOfBattle;
        public static SafeList<float> SuccessRatioAttackFront90;
        public static SafeList<float> SuccessRatioAttackFront180;
        public static SafeList<float> SuccessRatioAttackBack;
        public static SafeList<float> SuccessRatioAttackUp;
        public static SafeList<float> SuccessRatioAttackDown;
        public static SafeList<float> SuccessRatioAttackLeft;
        public static SafeList<float> SuccessRatioAttackRight;
        public static SafeList<float> SuccessRatioSpecialAttackFront90;
        public static SafeList<float> SuccessRatioSpecialAttackFront180;
        public static SafeList<float> SuccessRatioSpecialAttackBack;
        public static SafeList<float> SuccessRatioSpecialAttackUp;
        public static SafeList<float> SuccessRatioSpecialAttackDown;
        public static SafeList<float> SuccessRatioSpecialAttackLeft;
        public static SafeList<float> SuccessRatioSpecialAttackRight;
        public static SafeList<float> SuccessRatioSpecialAttackFrontNear;
        public static SafeList<float> SuccessRatioSpecialAttackFrontFar;
        public static SafeList<float> SuccessRatioSpecialAttackNear;
        public static SafeList<float> SuccessRatioSpecialAttackFar;
        public static SafeList<float> SuccessRatioSpecialAttackExtra1;
        public static SafeList<float> SuccessRatioSpecialAttackExtra2;
        /// <summary>
        /// Holds the row's starting grade. The scaling getters use it to index NPCData's curves, so
        /// it must be a valid index there.
        /// </summary>
        public static SafeList<int> GradeInitial;

        /// <summary>
        /// When arpe() holds, multiplies the reward by MonsterWaveExp at the mode index over
        /// MonsterWaveExp at the row's initial grade. With values of 300 and 150 the ratio is 2, so
        /// an ExpReward of 45 becomes 90, and the int cast drops any fraction. Otherwise the stored
        /// reward is returned unchanged.
        /// </summary>
        public static int GetExpReward(int index)
        {
            if (QuavaVan.MonoBasicLevel.levelManager.arpe())
            {
                float num = NPCData.MonsterWaveExp[QuavaVan.MonoBasicLevel.levelManager.GetModeIndex()] / NPCData.MonsterWaveExp[GradeInitial[index]];
                return (int) (ExpReward[index] * num);
            }
            return ExpReward[index];
        }

        /// <summary>
        /// Scales by the same wave-experience ratio as GetExpReward.
        /// </summary>
        public static int GetScoreReward(int index)
        {
            if (QuavaVan.MonoBasicLevel.levelManager.arpe())
            {
                float num = NPCData.MonsterWaveExp[QuavaVan.MonoBasicLevel.levelManager.GetModeIndex()] / NPCData.MonsterWaveExp[GradeInitial[index]];
                return (int) (ScoreReward[index] * num);
            }
            return ScoreReward[index];
        }

        /// <summary>
        /// Scales by the MonsterHp curve ratio rather than an attack curve, the same ratio
        /// GetAttackSpeed uses, and the result stays a float.
        /// </summary>
        public static float GetAttack(int index)
        {
            if (QuavaVan.MonoBasicLevel.levelManager.arpe())
            {
                float num = NPCData.MonsterHp[QuavaVan.MonoBasicLevel.levelManager.GetModeIndex()] / NPCData.MonsterHp[GradeInitial[index]];
                return Attack[index] * num;
            }
            return Attack[index];
        }

        /// <summary>
        /// Shares GetAttack's HP ratio, so a ratio of 2 also doubles the stored attack speed.
        /// </summary>
        public static float GetAttackSpeed(int index)
        {
            if (QuavaVan.MonoBasicLevel.levelManager.arpe())
            {
                float num = NPCData.MonsterHp[QuavaVan.MonoBasicLevel.levelManager.GetModeIndex()] / NPCData.MonsterHp[GradeInitial[index]];
                return AttackSpeed[index] * num;
            }
            return AttackSpeed[index];
        }

        // The lists and getters above under the names the enemies use.
        public static SafeList<int> iwn { get { return ExpReward; } }
        /// <summary>
        /// This property returns the AttackSpeed list object itself, as do attackIntervals,
        /// farAttackSpeeds, ID_MAXHP, damageLaserTime and aiming_radius, so a write through any of
        /// them changes AttackSpeed for all. iwn likewise returns ExpReward itself, so reading it
        /// skips GetExpReward's scaling. Because these are getters, they follow whatever list Load
        /// assigned last.
        /// </summary>
        public static SafeList<float> iwq { get { return AttackSpeed; } }
        public static SafeList<float> iws { get { return MoveSpeed; } }
        public static SafeList<int> iwt { get { return HomeRoom; } }
        public static SafeList<float> attackIntervals { get { return AttackSpeed; } }
        public static SafeList<float> farAttackSpeeds { get { return AttackSpeed; } }
        public static SafeList<float> ID_MAXHP { get { return AttackSpeed; } }
        public static SafeList<float> damageLaserTime { get { return AttackSpeed; } }
        /// <summary>
        /// These three go through GetAttack, so they scale under arpe() just as it does.
        /// </summary>
        public static float getFarAttackPower(int index) { return GetAttack(index); }
        public static float getAttackValueFloor(int index) { return GetAttack(index); }
        public static float GetDamageLaser(int index) { return GetAttack(index); }
        /// <summary>
        /// Reads Hp directly, without any mode scaling.
        /// </summary>
        public static float getBossHpRemain(int index) { return Hp[index]; }
        public static SafeList<float> aiming_radius { get { return AttackSpeed; } }
        /// <summary>
        /// Both return GetAttackSpeed's scaled value.
        /// </summary>
        public static float GetFragmentLifeRate(int index) { return GetAttackSpeed(index); }
        public static float getAITime(int index) { return GetAttackSpeed(index); }
        public static void Load()
        {
            // Loads from a literal path equal to ASSET_PATH. If the asset is not a TextAsset, the
            // as cast gives null and the next line throws.
            UnityEngine.Object obj2 = AssetBundleData.loadAssetAtPath4("Data/UniqueMonsterData");
            string[] strArray = (obj2 as TextAsset).text.Split(new char[] { '\n' });
            int index = 0;
            // Counts lines up to, but not including, the first empty one, or to the end of the
            // array. For "header\nA\nB\n" the split gives four strings and the loop stops at the
            // empty fourth with index 3, so rows 1 and 2 load. Anything after an empty line is
            // ignored.
            while (true)
            {
                if (index >= strArray.Length)
                {
                    break;
                }
                if (strArray[index].Length < 1)
                {
                    break;
                }
                index++;
            }
            int num2 = index - 1;
            // Each list is built with num2 + 1, one more than the row count, and rows are written
            // at their line numbers 1 to num2, so Load never writes slot 0.
            MonsterID = new SafeList<int>(num2 + 1);
            TypeID = new SafeList<int>(num2 + 1);
            ConfigFile = new SafeList<string>(num2 + 1);
            ExpReward = new SafeList<int>(num2 + 1);
            ScoreReward = new SafeList<int>(num2 + 1);
            Proficiency = new SafeList<int>(num2 + 1);
            ItemReward = new SafeList<int>(num2 + 1);
            Attack = new SafeList<float>(num2 + 1);
            Defence = new SafeList<float>(num2 + 1);
            AttackSpeed = new SafeList<float>(num2 + 1);
            Hp = new SafeList<float>(num2 + 1);
            MoveSpeed = new SafeList<float>(num2 + 1);
            HomeRoom = new SafeList<int>(num2 + 1);
            AttackReaction = new SafeList<float>(num2 + 1);
            DefendReaction = new SafeList<float>(num2 + 1);
            ReactionReact = new SafeList<float>(num2 + 1);
            ReactionWave = new SafeList<float>(num2 + 1);
            ReactionFrost = new SafeList<float>(num2 + 1);
            ReactionSmash = new SafeList<float>(num2 + 1);
            ReactionStab = new SafeList<float>(num2 + 1);
            ReactionPierce = new SafeList<float>(num2 + 1);
            PropertyBlink = new SafeList<float>(num2 + 1);
            PropertyInvincible = new SafeList<float>(num2 + 1);
            EnergySpeedValueInBattle = new SafeList<float>(num2 + 1);
            EnergySpeedValueOutOfBattle = new SafeList<float>(num2 + 1);
            SuccessRatioAttackFront90 = new SafeList<float>(num2 + 1);
            SuccessRatioAttackFront180 = new SafeList<float>(num2 + 1);
            SuccessRatioAttackBack = new SafeList<float>(num2 + 1);
            SuccessRatioAttackUp = new SafeList<float>(num2 + 1);
            SuccessRatioAttackDown = new SafeList<float>(num2 + 1);
            SuccessRatioAttackLeft = new SafeList<float>(num2 + 1);
            SuccessRatioAttackRight = new SafeList<float>(num2 + 1);
            SuccessRatioSpecialAttackFront90 = new SafeList<float>(num2 + 1);
            SuccessRatioSpecialAttackFront180 = new SafeList<float>(num2 + 1);
            SuccessRatioSpecialAttackBack = new SafeList<float>(num2 + 1);
            SuccessRatioSpecialAttackUp = new SafeList<float>(num2 + 1);
            SuccessRatioSpecialAttackDown = new SafeList<float>(num2 + 1);
            SuccessRatioSpecialAttackLeft = new SafeList<float>(num2 + 1);
            SuccessRatioSpecialAttackRight = new SafeList<float>(num2 + 1);
            SuccessRatioSpecialAttackFrontNear = new SafeList<float>(num2 + 1);
            SuccessRatioSpecialAttackFrontFar = new SafeList<float>(num2 + 1);
            SuccessRatioSpecialAttackNear = new SafeList<float>(num2 + 1);
            SuccessRatioSpecialAttackFar = new SafeList<float>(num2 + 1);
            SuccessRatioSpecialAttackExtra1 = new SafeList<float>(num2 + 1);
            SuccessRatioSpecialAttackExtra2 = new SafeList<float>(num2 + 1);
            GradeInitial = new SafeList<int>(num2 + 1);
            // Each data line needs at least 46 tab-separated fields (0 to 45). A short row or a
            // malformed number throws and stops the load partway, leaving some lists filled.
            for (int i = 1; i <= num2; i++)
            {
                string[] strArray2 = strArray[i].Split(new char[] { '\t' });
                // Integer fields parse with the current culture, while float fields use the
                // invariant culture, so decimals in the file must use '.'.
                MonsterID[i] = int.Parse(strArray2[0]);
                // Field 1 is text that NPCData.cao converts into the stored type id.
                TypeID[i] = NPCData.cao(strArray2[1]);
                ConfigFile[i] = strArray2[2];
                ExpReward[i] = int.Parse(strArray2[3]);
                ScoreReward[i] = int.Parse(strArray2[4]);
                Proficiency[i] = int.Parse(strArray2[5]);
                ItemReward[i] = int.Parse(strArray2[6]);
                Attack[i] = float.Parse(strArray2[7], CultureInfo.InvariantCulture);
                Defence[i] = float.Parse(strArray2[8], CultureInfo.InvariantCulture);
                AttackSpeed[i] = float.Parse(strArray2[9], CultureInfo.InvariantCulture);
                Hp[i] = float.Parse(strArray2[10], CultureInfo.InvariantCulture);
                MoveSpeed[i] = float.Parse(strArray2[11], CultureInfo.InvariantCulture);
                HomeRoom[i] = int.Parse(strArray2[12]);
                AttackReaction[i] = float.Parse(strArray2[13], CultureInfo.InvariantCulture);
                DefendReaction[i] = float.Parse(strArray2[14], CultureInfo.InvariantCulture);
                ReactionReact[i] = float.Parse(strArray2[15], CultureInfo.InvariantCulture);
                ReactionWave[i] = float.Parse(strArray2[16], CultureInfo.InvariantCulture);
                // Hex and decimal indexes are mixed here, but the fields still run in order from
                // 17 (0x11) to 44 (0x2c).
                ReactionFrost[i] = float.Parse(strArray2[0x11], CultureInfo.InvariantCulture);
                ReactionSmash[i] = float.Parse(strArray2[0x12], CultureInfo.InvariantCulture);
                ReactionStab[i] = float.Parse(strArray2[0x13], CultureInfo.InvariantCulture);
                ReactionPierce[i] = float.Parse(strArray2[20], CultureInfo.InvariantCulture);
                PropertyBlink[i] = float.Parse(strArray2[0x15], CultureInfo.InvariantCulture);
                PropertyInvincible[i] = float.Parse(strArray2[0x16], CultureInfo.InvariantCulture);
                EnergySpeedValueInBattle[i] = float.Parse(strArray2[0x17], CultureInfo.InvariantCulture);
                EnergySpeedValueOutOfBattle[i] = float.Parse(strArray2[0x18], CultureInfo.InvariantCulture);
                SuccessRatioAttackFront90[i] = float.Parse(strArray2[0x19], CultureInfo.InvariantCulture);
                SuccessRatioAttackFront180[i] = float.Parse(strArray2[0x1a], CultureInfo.InvariantCulture);
                SuccessRatioAttackBack[i] = float.Parse(strArray2[0x1b], CultureInfo.InvariantCulture);
                SuccessRatioAttackUp[i] = float.Parse(strArray2[0x1c], CultureInfo.InvariantCulture);
                SuccessRatioAttackDown[i] = float.Parse(strArray2[0x1d], CultureInfo.InvariantCulture);
                SuccessRatioAttackLeft[i] = float.Parse(strArray2[30], CultureInfo.InvariantCulture);
                SuccessRatioAttackRight[i] = float.Parse(strArray2[0x1f], CultureInfo.InvariantCulture);
                SuccessRatioSpecialAttackFront90[i] = float.Parse(strArray2[0x20], CultureInfo.InvariantCulture);
                SuccessRatioSpecialAttackFront180[i] = float.Parse(strArray2[0x21], CultureInfo.InvariantCulture);
                SuccessRatioSpecialAttackBack[i] = float.Parse(strArray2[0x22], CultureInfo.InvariantCulture);
                SuccessRatioSpecialAttackUp[i] = float.Parse(strArray2[0x23], CultureInfo.InvariantCulture);
                SuccessRatioSpecialAttackDown[i] = float.Parse(strArray2[0x24], CultureInfo.InvariantCulture);
                SuccessRatioSpecialAttackLeft[i] = float.Parse(strArray2[0x25], CultureInfo.InvariantCulture);
                SuccessRatioSpecialAttackRight[i] = float.Parse(strArray2[0x26], CultureInfo.InvariantCulture);
                SuccessRatioSpecialAttackFrontNear[i] = float.Parse(strArray2[0x27], CultureInfo.InvariantCulture);
                SuccessRatioSpecialAttackFrontFar[i] = float.Parse(strArray2[40], CultureInfo.InvariantCulture);
                SuccessRatioSpecialAttackNear[i] = float.Parse(strArray2[0x29], CultureInfo.InvariantCulture);
                SuccessRatioSpecialAttackFar[i] = float.Parse(strArray2[0x2a], CultureInfo.InvariantCulture);
                SuccessRatioSpecialAttackExtra1[i] = float.Parse(strArray2[0x2b], CultureInfo.InvariantCulture);
                SuccessRatioSpecialAttackExtra2[i] = float.Parse(strArray2[0x2c], CultureInfo.InvariantCulture);
                // Field 45 (0x2d), the last one read, supplies the grade that the scaling getters
                // divide by.
                GradeInitial[i] = int.Parse(strArray2[0x2d]);
            }
        }
    }
}
