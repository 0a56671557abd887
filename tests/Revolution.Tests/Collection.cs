using Xunit;

namespace Revolution.Tests
{
    /// <summary>The tests share the program's settings files and one display, so they run one at a time.</summary>
    [CollectionDefinition("Revolution", DisableParallelization = true)]
    public class RevolutionCollection
    {
    }
}
