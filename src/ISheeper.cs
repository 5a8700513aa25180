namespace QuavaVan {
    /// <summary>
    /// Chance gates the effect; duration and type go to TurnToSheep.
    /// </summary>
    public interface ISheeper {
        float GetSheepDuration();
        float GetSheepChance();
        NPCSheepBuff.SheepType GetSheepType();
    }
}
