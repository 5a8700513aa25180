// The engine stand-in's scene, clock and settings are global, as in the engine: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace QuavaVan.Tests
{
    static class TestSetup
    {
        // Each test run keeps its PlayerPrefs in a file of its own (unless STANDIN_PLAYERPREFS names one),
        // so what an earlier run or the host saved does not reach the tests.
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void FreshPlayerPrefs()
        {
            if (string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("STANDIN_PLAYERPREFS")))
                System.Environment.SetEnvironmentVariable("STANDIN_PLAYERPREFS", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "QuavaVan", "Tests-" + System.Guid.NewGuid().ToString("N") + ".json"));
        }
    }
}
