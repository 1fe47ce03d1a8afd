using Xunit;

// The tests open forms; Mono's WinForms runs them one at a time on one thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
