namespace QuavaVan {
    /// <summary>
    /// Source side; its two values feed the target's Imprison(duration, canBreak) call.
    /// </summary>
    public interface IImprisoner {
        float GetImprisonDuration();
        bool CanBreakImprison();

        // The members above under the names the interactions call.
        float __nb5fdf3f56ae63088b9030ed7() => GetImprisonDuration();
        bool __n764c8a3561c7cf261771b4e1() => CanBreakImprison();
    }
}
