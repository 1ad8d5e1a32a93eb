using Xunit;

// The hosts and the trial layer keep process-wide state (ServiceManager, the evaluation store),
// so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
