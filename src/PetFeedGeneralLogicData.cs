using System.Collections.Generic;

namespace QuavaVan
{
    /// <summary>
    /// The pet food table (Data/PetFeedData), tab separated with a header row, one food a row in
    /// the order of PetFeedDataItem's constructor: the food's meta id, its food type (sub item
    /// id), name and description texts, quality, the range of pet ids it feeds (addrMin to
    /// addrMax), the exp it gives, its evolve material and its gold cost.
    /// </summary>
    public class PetFeedGeneralLogicData
    {
        public const string ASSET_NAME = "Data/PetFeedData";
        private static List<PetFeedDataItem> foods = new List<PetFeedDataItem>();

        public static void Load()
        {
            foods = new List<PetFeedDataItem>();
            foreach (string[] f in PetGeneralLogicData.ReadRows(ASSET_NAME))
            {
                foods.Add(new PetFeedDataItem(int.Parse(f[0]), int.Parse(f[1]), int.Parse(f[2]), int.Parse(f[3]), int.Parse(f[4]), int.Parse(f[5]), int.Parse(f[6]), int.Parse(f[7]), int.Parse(f[8]), int.Parse(f[9])));
            }
        }

        /// <summary>The row of the food that feeds the pet, or null when none does.</summary>
        public static PetFeedDataItem GetPetFeedData(int foodMetaId, int petMetaId)
        {
            foreach (PetFeedDataItem food in foods)
            {
                if (food.GetIID() == foodMetaId && food.GetAddrMin() <= petMetaId && petMetaId <= food.GetAddrMax())
                {
                    return food;
                }
            }
            return null;
        }

        /// <summary>The food types the pet eats and the exp each gives, one entry a food that feeds it.</summary>
        public static List<MonsterPetFeedDataItem> GetMonsterPetFeedDataItem(int petMetaId)
        {
            List<MonsterPetFeedDataItem> items = new List<MonsterPetFeedDataItem>();
            foreach (PetFeedDataItem food in foods)
            {
                if (food.GetAddrMin() <= petMetaId && petMetaId <= food.GetAddrMax())
                {
                    items.Add(new MonsterPetFeedDataItem(food.GetSubItemID(), food.GetExpValue()));
                }
            }
            return items;
        }
    }
}
