/*
 * Holds one pet's state, each value wrapped in SafeInt, and answers level, exp, happiness, skill
 * and unlock queries. fromReadStream decodes a pet from a ReadStream. The skill getters combine
 * the stored ultra skill with the PetDataItem that PetGeneralLogic returns for the pet id.
 */
namespace QuavaVan
{
    public class PetItem
    {
        private SafeInt m_PetID;
        private SafeInt m_Level;
        private SafeInt m_Exp;
        private SafeInt m_Happiness;
        private SafeInt m_HardLevel;
        private SafeInt m_UltraSkillIndex;
        private SafeInt m_UnlockLevel0;
        private SafeInt m_UnlockLevel1;
        private SafeInt m_UnlockLevel2;
        private SafeInt m_NormalSkillLevel;
        /// <summary>
        /// The only field with an initializer; the constructor leaves it at 0 until ResetNameId
        /// sets it.
        /// </summary>
        private SafeInt m_NameId = new SafeInt(0);

        public PetItem(int petID, int level, int exp, int hp, int hardLevel, int ultraSkillIndex, int unlockLevel0, int unlockLevel1, int unlockLevel2, int normalSkillLevel)
        {
            this.m_PetID = new SafeInt(petID);
            this.m_Level = new SafeInt(level);
            this.m_Exp = new SafeInt(exp);
            this.m_Happiness = new SafeInt(hp);
            this.m_HardLevel = new SafeInt(hardLevel);
            this.m_UltraSkillIndex = new SafeInt(ultraSkillIndex);
            this.m_UnlockLevel0 = new SafeInt(unlockLevel0);
            this.m_UnlockLevel1 = new SafeInt(unlockLevel1);
            this.m_UnlockLevel2 = new SafeInt(unlockLevel2);
            this.m_NormalSkillLevel = new SafeInt(normalSkillLevel);
        }

        public int GetPetID()
        {
            return this.m_PetID.value;
        }

        // The names friends, members and ranks use for the pet's id; 0 means no pet.
        public int GetID() { return this.GetPetID(); }
        public int GetPetId() { return this.GetPetID(); }
        public int GetHashValue() { return this.GetPetID(); }

        /// <summary>Sets the name text id the pet is shown under.</summary>
        public void ResetNameId(int nameId)
        {
            this.m_NameId.value = nameId;
        }

        public int GetLevel()
        {
            return this.m_Level.value;
        }

        public int GetExp()
        {
            return this.m_Exp.value;
        }

        public void SetHapiness(int hp)
        {
            this.m_Happiness.value = hp;
        }

        public int GetHapiness()
        {
            return this.m_Happiness.value;
        }

        public int GetHardLevel()
        {
            return this.m_HardLevel.value;
        }

        public PetUltraSkillType GetUltraSkillIndex()
        {
            return (PetUltraSkillType) this.m_UltraSkillIndex.value;
        }

        public int GetUnlockLevel0()
        {
            return this.m_UnlockLevel0.value;
        }

        public int GetUnlockLevel1()
        {
            return this.m_UnlockLevel1.value;
        }

        public int GetUnlockLevel2()
        {
            return this.m_UnlockLevel2.value;
        }

        public int GetNormalSkillLevel()
        {
            return this.m_NormalSkillLevel.value;
        }

        public PetDataItem GetPetDataItem()
        {
            return PetGeneralLogic.GetPetDataItem(this.GetPetID());
        }

        public int GetNormalSkillLevel(int index)
        {
            // The level comes from the pet's data item, not from m_NormalSkillLevel. For slot 0 of
            // a pet whose ultra skill is GENERAL, the data item's battery count replaces it.
            int num = this.GetPetDataItem().GetNormalSkillLevel(index);
            if (index == 0)
            {
                if (this.GetUltraSkillIndex() == PetUltraSkillType.GENERAL)
                {
                    num = this.GetPetDataItem().GetBatteryNum();
                }
            }
            return num;
        }

        public int[] GetNormalSkillLevels()
        {
            // The array length is the shared count from PetGeneralLogic. Each slot goes through
            // GetNormalSkillLevel(int), so slot 0 follows the battery rule.
            int[] numArray = new int[PetGeneralLogic.GetNormalSkillCount()];
            for (int i = 0; i < PetGeneralLogic.GetNormalSkillCount(); i++)
            {
                numArray[i] = this.GetNormalSkillLevel(i);
            }
            return numArray;
        }

        public int[] GetUnlockLevels()
        {
            int[] numArray = new int[PetGeneralLogic.GetNormalSkillCount()];
            // Writes slots 0 to 2 directly, so GetNormalSkillCount must be at least 3 or this
            // throws; a larger count leaves the extra slots at 0.
            numArray[0] = this.GetUnlockLevel0();
            numArray[1] = this.GetUnlockLevel1();
            numArray[2] = this.GetUnlockLevel2();
            return numArray;
        }

        public static PetItem fromReadStream(ReadStream stream)
        {
            short petID = 0;
            short level = 0;
            int exp = 0;
            short hp = 0;
            short hardLevel = 0;
            byte ultraSkillIndex = 0;
            byte unlockLevel = 0;
            byte unlockLevel2 = 0;
            byte normalSkillLevel = 0;
            short branchID = 0;
            // Wire order is fixed: int16 id, int16 level, int32 exp, int16 happiness, int16 hard
            // level, four bytes, then an int16, 18 bytes in all. Reading in any other order
            // misaligns every later field.
            petID = stream.ReadInt16(petID);
            level = stream.ReadInt16(level);
            exp = stream.ReadInt32(exp);
            hp = stream.ReadInt16(hp);
            hardLevel = stream.ReadInt16(hardLevel);
            ultraSkillIndex = stream.ReadByte(ultraSkillIndex);
            unlockLevel = stream.ReadByte(unlockLevel);
            unlockLevel2 = stream.ReadByte(unlockLevel2);
            normalSkillLevel = stream.ReadByte(normalSkillLevel);
            branchID = stream.ReadInt16(branchID);
            // The locals shift by one against the constructor: unlockLevel fills unlock level 0,
            // unlockLevel2 fills unlock level 1, normalSkillLevel fills unlock level 2, and
            // branchID becomes the normal skill level.
            return new PetItem(petID, level, exp, hp, hardLevel, ultraSkillIndex, unlockLevel, unlockLevel2, normalSkillLevel, branchID);
        }
    }
}
