namespace QuavaVan
{
    /// <summary>One food type a pet eats and the exp it gives (0 as the type means any food).</summary>
    public class MonsterPetFeedDataItem
    {
        public int foodType;
        public float exp;

        public MonsterPetFeedDataItem(int foodType, float exp)
        {
            this.foodType = foodType;
            this.exp = exp;
        }
    }
}
