/*
 * One sign-in day's rewards: an id, a reward count and two parallel arrays of reward types and
 * values, kept as the constructor receives them. apyv turns them into a description with one line
 * per reward.
 */
namespace QuavaVan
{
    public class DailySignInItem
    {
        private int signInId;
        private int rewardCount;
        private int[] rewardTypes;
        private int[] rewardValues;

        public DailySignInItem(int id, int count, int[] types, int[] idOrCounts)
        {
            this.signInId = id;
            this.rewardCount = count;
            this.rewardTypes = types;
            this.rewardValues = idOrCounts;
        }

        public int ynw()
        {
            return this.signInId;
        }

        public int ynx()
        {
            return this.rewardCount;
        }

        public int[] apyu()
        {
            return this.rewardTypes;
        }

        public int[] apyw()
        {
            return this.rewardValues;
        }

        // The names the sign-in item view uses for the members above.
        public int Day { get { return this.ynw(); } }
        public int[] BonusType { get { return this.apyu(); } }
        public int[] BonusDetail { get { return this.apyw(); } }
        public string Description { get { return this.apyv(); } }

        /// <summary>
        /// Reads the first rewardCount entries. Type 4 treats the value as an equipment id and
        /// shows its localized name; any other type shows the value followed by the localized name
        /// from DailySignInGeneralLogicData.wom. For example a type-2 reward of 500 and a type-4
        /// reward give "500" with the type's name, then the equipment name, and the final newline
        /// is cut.
        /// </summary>
        public string apyv()
        {
            string str = string.Empty;
            for (int i = 0; i < this.rewardCount; i++)
            {
                if (this.rewardTypes[i] == 4)
                {
                    EquipmentMetaBase equip = EquipmentMetaBase.yql(this.rewardValues[i], 1, 0, null, null, 0, 0, null, 0, 0, 0);
                    str = str + LocalizationGeneralLogicData.wvb(equip.GetNameId()) + "\n";
                }
                else
                {
                    object obj2 = str;
                    str = string.Concat(new object[] { obj2, this.rewardValues[i], LocalizationGeneralLogicData.wvb(DailySignInGeneralLogicData.wom[this.rewardTypes[i]]), "\n" });
                }
            }
            return str.Substring(0, str.Length - 1);
        }
    }
}
