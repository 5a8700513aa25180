namespace QuavaVan {
    public interface ISummoner {
        /// <summary>
        /// CanSummon takes the chance as an argument; OnSummoned is called back with each summoned
        /// target.
        /// </summary>
        bool CanSummon(float chance);
        bool IsSummoning();
        int GetCount();
        float GetSummonDuration();
        float GetSummonRatio();
        void OnSummoned(ISummonee summonee);
    }
}
