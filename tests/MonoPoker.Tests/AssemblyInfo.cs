using Xunit;

// Every device test starts the app in this process and points it at its own server stand-ins
// through one environment variable, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
