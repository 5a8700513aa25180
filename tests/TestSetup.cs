// The engine stand-in's scene, clock and settings are global, as in the engine: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
