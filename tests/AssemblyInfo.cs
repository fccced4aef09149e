using Xunit;

// The stand-in host keeps one scene, clock and PlayerPrefs per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
