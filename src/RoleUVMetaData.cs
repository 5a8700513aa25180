/*
 * Holds one parsed row of a role's UVMapping asset: the uv index that picks its bucket in
 * role_uv_dictionary, a part number and two text labels, set once in the constructor and read
 * through getters.
 */
namespace QuavaVan
{
    public class RoleUVMetaData
    {
        private int mUvIndex;
        private string mUvDescription;
        private int mPart;
        private string mPartDescription;

        public RoleUVMetaData(int uvIndex, string uvDescription, int part, string partDescription)
        {
            this.mUvIndex = uvIndex;
            this.mUvDescription = uvDescription;
            this.mPart = part;
            this.mPartDescription = partDescription;
        }

        public int GetUvIndex()
        {
            return this.mUvIndex;
        }

        public string GetUvDescription()
        {
            return this.mUvDescription;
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
