namespace QuavaVan {
    /// <summary>
    /// The sheep type is chosen by the sheeper; GetSheepResistance can include or exclude buffs.
    /// </summary>
    public interface ISheepee {
        void TurnToSheep(float duration, NPCSheepBuff.SheepType sheepType);
        float GetSheepResistance(bool includeBuff);
    }
}
