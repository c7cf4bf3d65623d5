using Xunit;

// The app keeps its state in statics (SystemSettings.Instance, QUALARAFunctions, the device folder's
// environment variable), so test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
