/*
 * Holds the result of one pet explorer mission for the finish page: the mission id, up to two
 * equipment ids, a result code, and the mora, exp, crit, cost and other-item values. Two static
 * two-slot arrays carry per-pet class and value numbers across instances.
 * PetExplorerItem.GetMissionAward fills them before requesting the award, and this constructor
 * shifts them when the first equipment slot is empty. The Display members expose those same arrays
 * to the page.
 */
namespace QuavaVan
{
    using System.Runtime.CompilerServices;

    public class PetExplorerAward
    {
        private int m_nMissionID;
        private int[] m_arrEquipmentId;
        private byte m_nRetCode;
        private int m_nMora;
        private int m_nCritExp;
        private int m_nExp;
        private int m_nCost;
        private int m_nLowMora;
        private short[] m_arrFinalOtherItemIds;
        private short[] m_arrFinalOtherItemCounts;
        /// <summary>
        /// Static, so every award instance and the Display properties share these slots, and a new
        /// award can change what an earlier one reports.
        /// </summary>
        private static int[] m_sPetClasses = new int[2];
        private static float[] m_sPetValues = new float[2];
        public const int PET_EXPLORER_AWAARD_EXIST_TYPE_NONE = 0;
        public const int PET_EXPLORER_AWAARD_EXIST_TYPE_RED = 1;
        public const int PET_EXPLORER_AWAARD_EXIST_TYPE_GREEN = 2;

        public PetExplorerAward(int missionID, int equipmentId1, int equipmentId2, byte retCode, int mora, int exp, int reserved, int lowMora, int crit, int cost, short[] finalOtherItemIds, short[] finalOtherItemCounts)
        {
            this.m_nMissionID = missionID;
            // An empty first equipment id moves the second into slot 0 and shifts the pet slots
            // left to match. For example, ids (0, 42) become (42, 0), and pet classes (a, b)
            // become (b, 0).
            if (equipmentId1 == 0)
            {
                this.m_arrEquipmentId = new int[] { equipmentId2, 0 };
                m_sPetClasses[0] = m_sPetClasses[1];
                m_sPetClasses[1] = 0;
                m_sPetValues[0] = m_sPetValues[1];
                m_sPetValues[1] = 0f;
            }
            else
            {
                this.m_arrEquipmentId = new int[] { equipmentId1, equipmentId2 };
            }
            this.m_nRetCode = retCode;
            this.m_nMora = mora;
            this.m_nCritExp = crit;
            this.m_nExp = exp;
            this.m_nCost = cost;
            this.m_nLowMora = lowMora;
            this.m_arrFinalOtherItemIds = finalOtherItemIds;
            this.m_arrFinalOtherItemCounts = finalOtherItemCounts;
        }

        public int GetMissionID()
        {
            return this.m_nMissionID;
        }

        public int[] GetEquipmentId()
        {
            return this.m_arrEquipmentId;
        }

        public string[] GetEquipmentNames()
        {
            // Slot 0 is always resolved. Slot 1 is looked up only when non-zero; otherwise its
            // name is the empty string.
            string text = LocalizationGeneralLogicData.GetText(EquipmentMetaBase.Create(this.m_arrEquipmentId[0], 1).GetNameId());
            string empty = string.Empty;
            if (this.m_arrEquipmentId[1] != 0)
            {
                empty = LocalizationGeneralLogicData.GetText(EquipmentMetaBase.Create(this.m_arrEquipmentId[1], 1).GetNameId());
            }
            return new string[] { text, empty };
        }

        public bool IsGetPetFail()
        {
            return (this.m_nRetCode == 6);
        }

        public bool IsGetPetSuccess()
        {
            return (this.m_nRetCode == 5);
        }

        public int GetPetExistType()
        {
            // Code 4 maps to none (0), 5 to red (1) and 6 to green (2); any other code also gives
            // 0.
            switch (this.m_nRetCode)
            {
                case 4:
                    return 0;

                case 5:
                    return 1;

                case 6:
                    return 2;
            }
            return 0;
        }

        public int GetExp()
        {
            return this.m_nExp;
        }

        public int GetMora()
        {
            return this.m_nMora;
        }

        public short[] GetFinalOtherItemIds()
        {
            return this.m_arrFinalOtherItemIds;
        }

        public short[] GetFinalOtherItemCounts()
        {
            return this.m_arrFinalOtherItemCounts;
        }

        public int GetTime()
        {
            // Returns the cost value passed to the constructor.
            return this.m_nCost;
        }

        public int GetCritExp()
        {
            return this.m_nCritExp;
        }

        public int GetLowMora()
        {
            return this.m_nLowMora;
        }

        public static void SetPetClass(int flag, int index)
        {
            m_sPetClasses[index] = flag;
        }

        public static int[] GetPetClasses()
        {
            return m_sPetClasses;
        }

        public static void SetPetValue(float petValue, int index)
        {
            m_sPetValues[index] = petValue;
        }

        public static float[] GetPetValues()
        {
            return m_sPetValues;
        }

        // The hard coin, stamina and score the finish page counts up; the award's server message
        // carries none of them, so they stay 0 unless set.
        public int DeltaHardCoin { get; set; }
        public int DeltaStamina { get; set; }
        public int ScorePoint { get; set; }

        // The finish page's per-pet level and exp display reads and steps these same two slots.
        public static int[] DisplayLevel { get { return m_sPetClasses; } }
        public static float[] DisplayExp { get { return m_sPetValues; } }
        /// <summary>
        /// These write into the same arrays that GetPetClasses and GetPetValues return.
        /// </summary>
        public static void SetDisplayLevel(int level, int index) { SetPetClass(level, index); }
        public static void SetDisplayExp(float exp, int index) { SetPetValue(exp, index); }
    }
}
