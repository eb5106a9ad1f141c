// The tests share the registry, the Logger and GlobalState, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
