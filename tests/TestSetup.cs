using Xunit;

// The code under test keeps its state in statics and reads its files from the current folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
