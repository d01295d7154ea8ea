using Xunit;

// The engine stand-in holds one scene and one frame loop for the process, as Unity does: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
