using Xunit;

// The tests drive threads and simulated time of the library: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
