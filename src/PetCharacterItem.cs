/*
 * Holds a pet's id, source mission and icon id, plus a name text id that
 * GetInheritanceSourceString resolves through LocalizationGeneralLogicData on every call.
 */
namespace QuavaVan
{
    public class PetCharacterItem
    {
        private int m_PetID;
        private int m_FromMission;
        private int m_IconID;
        private int m_NameID;

        public PetCharacterItem(int petID, int nFromMission, int nIconID, int nNameID)
        {
            this.m_PetID = petID;
            this.m_FromMission = nFromMission;
            this.m_IconID = nIconID;
            this.m_NameID = nNameID;
        }

        public int GetPetID()
        {
            return this.m_PetID;
        }

        public int GetPetFromMission()
        {
            return this.m_FromMission;
        }

        public int GetPetIconID()
        {
            return this.m_IconID;
        }

        public string GetInheritanceSourceString()
        {
            return LocalizationGeneralLogicData.GetText(this.m_NameID);
        }
    }
}
