using Xunit;

// The tests share the registry and the licence stand-in's answer, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
