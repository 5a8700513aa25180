/*
 * Holds one parsed WeaponUVMapping row; GetPart chooses its bucket in role_weapon_uv_dictionary,
 * and the description already carries the WeaponPart/ prefix added while parsing.
 */
namespace QuavaVan
{
    public class RoleWeaponUVMetaData
    {
        private int mUvIndex;
        private int mPart;
        private string mPartDescription;

        public RoleWeaponUVMetaData(int uvIndex, int part, string partDescription)
        {
            this.mUvIndex = uvIndex;
            this.mPart = part;
            this.mPartDescription = partDescription;
        }

        public int GetUvIndex()
        {
            return this.mUvIndex;
        }

        public int GetPart()
        {
            return this.mPart;
        }

        public string GetPartDescription()
        {
            return this.mPartDescription;
        }
    }
}
