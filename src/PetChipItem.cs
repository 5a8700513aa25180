/*
 * Pairs a pet chip id with a count, both held as SafeInt. GetPetChipDataItem looks up the chip's
 * data item from PetGeneralLogic by id on each call.
 */
namespace QuavaVan
{
    public class PetChipItem
    {
        private SafeInt m_ChipID;
        private SafeInt m_Count;

        public PetChipItem(int nID, int nCount)
        {
            this.m_ChipID = new SafeInt(nID);
            this.m_Count = new SafeInt(nCount);
        }

        public int GetChipID()
        {
            return this.m_ChipID.value;
        }

        public int GetChipCount()
        {
            return this.m_Count.value;
        }

        public PetChipDataItem GetPetChipDataItem()
        {
            return PetGeneralLogic.GetPetChipDataItem(this.m_ChipID.value);
        }
    }
}
