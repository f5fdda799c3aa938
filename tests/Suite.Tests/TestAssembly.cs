using Xunit;

// The runtime keeps the open project, its settings and the tag database in static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
