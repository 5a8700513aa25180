/*
 * Exposes two float values and one NPCSheepBuff.SheepType, all without parameters.
 */
namespace QuavaVan {
    public interface ISheeper {
        float __n4a35ad75f928b2364bae7003();
        float __n5afca95c7d5190420fa373fe();
        NPCSheepBuff.SheepType __nee3747da99ef96634d147b4b();
    }
}
