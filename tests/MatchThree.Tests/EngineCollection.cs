using Xunit;

namespace MatchThree.Tests
{
    /// <summary>The engine world is one per process: tests that boot it run one at a time.</summary>
    [CollectionDefinition("engine", DisableParallelization = true)]
    public class EngineCollection
    {
    }
}
