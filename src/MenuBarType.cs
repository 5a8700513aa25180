namespace QuavaVan
{
    /// <summary>
    /// The menus an equipment detail page is opened from and returns to, with the values of
    /// MonoEquipmentDetailPageManager's FROM_ constants.
    /// </summary>
    public static class MenuBarType
    {
        public const int InsideWorldQuest = 34;
        public const int RunRunRunRandomLevel = 45;
        public const int FactionBattle = 47;
        public const int WorldBoss = 54;
        public const int Carnival = 59;
        public const int CarnivalManjuu = 59;
    }
}
