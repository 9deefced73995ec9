using Xunit;

// The game and the SDK keep static state: the tests run one at a time.
[assembly: CollectionBehavior( DisableTestParallelization = true )]
