/*
 * Holds one row of a damage ranking: ids, level, damage and its maximum, display strings, an
 * emblem id, two weapon levels and an optional companion pet. The constructor turns the two
 * weapon-belt numbers into levels once, and the getters derive display values from the stored
 * fields: the nickname fallback, the emblem path and id, a combined belt level and the damage
 * percentage. SetMaxAchievementDamage and SetCompanion can change a row after construction, which
 * changes the percentage, IsMyRanking and the companion getters.
 */
namespace QuavaVan
{
    public class RankPlayerItem
    {
        /// <summary>
        /// Fields keep the constructor arguments as given, except m_Level and m_BeltLvInSeries,
        /// which the constructor computes as weapon levels, and m_RankId, which holds the emblem
        /// id.
        /// </summary>
        private int m_AvatarId;
        private int m_PlayerId;
        private int m_Lv;
        private int m_AchievementDamage;
        private int m_MaxAchievementDamage;
        private string m_Sign;
        private int m_BeltLvInSeries;
        private int m_Level;
        private int m_RankId;
        private int m_Rank;
        private string m_Symbol;
        private string m_Birthday;
        /// <summary>
        /// Stays null until SetCompanion receives a pet with a non-zero id.
        /// </summary>
        private PetMeta m_petMeta;

        /// <summary>
        /// Both weapon-belt values are turned into weapon levels right away through exp lookups.
        /// </summary>
        public RankPlayerItem(int avatarId, int playerId, int lv, int rank, int achievementDamage, int maxAchievementDamage, string sign, int weaponBelt, int weaponBeltCount, int emblemId, string symbol, string birthday)
        {
            m_AvatarId = avatarId;
            m_PlayerId = playerId;
            m_Lv = lv;
            m_Rank = rank;
            m_AchievementDamage = achievementDamage;
            m_MaxAchievementDamage = maxAchievementDamage;
            m_Sign = sign;
            // m_Level comes from weaponBeltCount and m_BeltLvInSeries from weaponBelt, each
            // through a different exp-total lookup before the shared level lookup;
            // GetBeltLvInSeries then combines the two.
            m_Level = EquipmentGeneralLogic.GetWeaponLevelWithExp(EquipmentGeneralLogic.GetWeaponTotalExpWithWeaponBeltLv(weaponBeltCount));
            m_BeltLvInSeries = EquipmentGeneralLogic.GetWeaponLevelWithExp(EquipmentGeneralLogic.GetTotalWeaponEXPWithWeaponBelt(weaponBelt));
            m_RankId = emblemId;
            m_Symbol = symbol;
            m_Birthday = birthday;
        }

        public int GetAvatarId()
        {
            return m_AvatarId;
        }

        public string GetNickName()
        {
            // A null or empty symbol falls back to the localized text with id 10112 followed by
            // the avatar id, and string concatenation never yields null.
            if (m_Symbol != null)
            {
                if (m_Symbol.Length > 0)
                {
                    return m_Symbol;
                }
            }
            return LocalizationGeneralLogicData.GetText(10112) + m_AvatarId.ToString();
        }
        public int GetPlayerId()
        {
            return m_PlayerId;
        }

        public string GetSign()
        {
            return m_Sign;
        }

        public int GetLv()
        {
            return m_Lv;
        }

        public string GetRankSymbol()
        {
            // Both emblem getters pass the player level to EmblemGeneralLogic along with the
            // stored emblem id.
            return EmblemGeneralLogic.GetEmblemPath(m_RankId, m_Lv);
        }

        public int GetRankId()
        {
           return EmblemGeneralLogic.GetEmblemId(m_RankId, m_Lv);
        }

        public int GetBeltLvInSeries()
        {
            // Folds both levels into one number: each m_Level step above 1 adds
            // EQUIPMENT_MAX_LEVEL, and the series level counts as at least 1. With m_Level 3 and
            // m_BeltLvInSeries 0, the result is 2 * EQUIPMENT_MAX_LEVEL + 1.
            return (m_Level - 1) * CostumeGeneralLogicV2.EQUIPMENT_MAX_LEVEL  + UnityEngine.Mathf.Max(m_BeltLvInSeries, 1);
        }

        public string GetBirthday()
        {
            // Null becomes an empty string, so GetArmyGroupName never returns null.
            return m_Birthday != null ? m_Birthday : string.Empty;
        }

        public int GetAchievementDamage()
        {
            return m_AchievementDamage;
        }

        /// <summary>
        /// Integer percent with truncation, so 250 of 1000 gives 25; a max of 0 gives 0 and avoids
        /// division by zero. The product is computed in long so large damage does not overflow.
        /// </summary>
        public int GetAchievementDamagePercentage()
        {
            return m_MaxAchievementDamage != 0 ? (int)((long)m_AchievementDamage * 100 / m_MaxAchievementDamage) : 0;
        }

        public void SetCompanion(PetItem pet)
        {
            // A pet id of 0 leaves any earlier companion in place, and a null pet throws when
            // GetPetId is called.
            if (pet.GetPetId() != 0)
            {
                m_petMeta = new PetMeta(pet);
            }
        }

        /// <summary>
        /// Changes what GetAchievementDamagePercentage divides by, and whether IsMyRanking can be
        /// true.
        /// </summary>
        public void SetMaxAchievementDamage(int maxAchievementDamage)
        {
            m_MaxAchievementDamage = maxAchievementDamage;
        }

        public bool IsMyRanking()
        {
            // Matches the stored avatar id against the local player's id, and counts the row as
            // the player's own only once a non-zero maximum is set.
            return m_AvatarId == PlayerGeneralLogicV2.GetPlayerId() && m_MaxAchievementDamage != 0;
        }

        public PetMeta GetCompanion()
        {
            return m_petMeta;
        }

        public int GetCompanionStar()
        {
            if (m_petMeta != null)
            {
                return m_petMeta.GetStar();
            }
            return 0;
        }

        // The names the rank frames, boxes and player dialog use for the members above: the row's
        // user is its avatar id (see IsMyRanking), its icon the belt level folded with the series.
        public int GetRank() { return m_Rank; }
        public int GetUID() { return GetAvatarId(); }
        public int getUID() { return GetAvatarId(); }
        public int GetUserId() { return GetAvatarId(); }
        public int GetPlayerID() { return GetPlayerId(); }
        public string GetNickname() { return GetNickName(); }
        public string GetCurNickname() { return GetNickName(); }
        public string GetPlayerName() { return GetNickName(); }
        public string GetTitle() { return GetSign(); }
        public int GetPlayerLevel() { return GetLv(); }
        public int GetPoint() { return GetAchievementDamage(); }
        public string GetWorldInfo() { return string.Empty + GetAchievementDamagePercentage(); }
        public bool GetShowRank() { return IsMyRanking(); }
        public int GetFav() { return GetRankId(); }
        public int GetPlayerAvatar() { return GetBeltLvInSeries(); }
        public int GetHeadTextureID() { return GetBeltLvInSeries(); }
        // The row's last string, which a faction rank row fills with the player's society name.
        public string GetArmyGroupName() { return GetBirthday(); }
    }
}
