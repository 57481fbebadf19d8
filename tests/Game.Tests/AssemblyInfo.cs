// The Unity stand-in's frame loop, clock and Resources root are global, as the engine's are: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
