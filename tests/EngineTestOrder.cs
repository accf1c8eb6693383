using Xunit;

// The engine stand-in keeps one world (objects, time, input, scenes) per process, as the Unity player
// does, so tests that drive it must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
