// Tests share the engine stand-in's static state (StandIn, Time, Screen), so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
