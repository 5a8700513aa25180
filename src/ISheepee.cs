/*
 * Takes a duration with an NPCSheepBuff.SheepType, and returns a float given includeBuff.
 */
namespace QuavaVan {
    public interface ISheepee {
        void __n5d35afa8160ff7c78041b274(float duration, NPCSheepBuff.SheepType sheepType);
        float __ne9d820f42392d4d569ee57d5(bool includeBuff);
    }
}
