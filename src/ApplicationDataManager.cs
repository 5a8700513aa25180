namespace QuavaVan
{
    /// <summary>Values that the channel the game is built for sets, such as event bonuses.</summary>
    public class ApplicationDataManager
    {
        public class ChannelData
        {
            /// <summary>The turrets' attack-up bonus; 0 is none.</summary>
            public SafeFloat attackUp = new SafeFloat(0f);
            /// <summary>Added to the double damage of a one-hit-death attack.</summary>
            public SafeFloat oneHitDeath = new SafeFloat(0f);
        }

        public static readonly ChannelData Channel = new ChannelData();
    }
}
