using Xunit;

// The tests share process-wide state (the Localizator, the Logger, HKCU and Windows Forms), so
// they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
