/*
 * Five pet slots, First through Fifth, valued zero to four in order.
 */
namespace QuavaVan {
    public enum PetSlotIndex {
        First,
        Second,
        Third,
        Fourth,
        Fifth,
    }
}
