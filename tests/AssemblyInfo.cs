using Xunit;

// The tested classes keep their settings and language files in one folder beside the running
// executable (Mono's own, under test), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
