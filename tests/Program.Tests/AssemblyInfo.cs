using Xunit;

// The parts keep static state, read files from the working folder and open forms: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
