using Xunit;

// The tests share the GL context, the registry and static settings: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
