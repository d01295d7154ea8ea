using Xunit;

// The engine stand-in keeps one scene and one clock for the process, as Unity does: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
