using System.IO;
using uFrame.Kernel;
using Xunit;

namespace MatchThree.Tests
{
    [Collection("engine")]
    public class HostBootTests
    {
        [Fact]
        public void KernelLoadsTheLoadersThenSetsUpTheServices()
        {
            var folder = TestData.NewFolder();
            var log = new StringWriter();
            TestData.Boot("BlockPuzzle", folder, log);

            Assert.True(uFrameKernel.IsKernelLoaded);
            // The loaders ran first: the service's injected root came from LevelManagerSystemLoader.
            Assert.NotNull(LevelManagerService.Instance.LevelSelectRoot);
            Assert.Same(LevelManagerService.Instance.LevelSelectRoot, uFrameKernel.Container.Resolve(typeof(LevelSelectRootViewModel), "LevelSelectRoot"));
            Assert.IsType<BlockPuzzleRootViewModel>(uFrameKernel.Container.Resolve(typeof(BlockPuzzleRootViewModel), "BlockPuzzleRoot"));
            // Then Setup: the level system and the progress database exist.
            Assert.NotNull(LevelManagerService.Instance.StandardLevelSystem);
            Assert.True(File.Exists(Path.Combine(folder, "MyDB.db")));
            Assert.DoesNotContain("Error:", log.ToString());
        }
    }
}
