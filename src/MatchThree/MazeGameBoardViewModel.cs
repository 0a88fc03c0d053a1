/*
 * Hands out maze tile view models. It reuses a tile that is not Active before asking the injected
 * MazeTileController to build a new one.
 */
using System.Linq;
using MatchThree;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.Kernel;

namespace MatchThree
{
    public class MazeGameBoardViewModel : MazeGameBoardViewModelBase
    {
        public MazeGameBoardViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }

        [Inject]
        public MazeTileController MazeTileController { get; set; }
        /// <summary>
        /// Returns the first inactive tile without changing its Active flag, so two calls with no
        /// activation between them return the same tile. A new tile is created and appended to
        /// Tiles only when every tile is active or Tiles is empty.
        /// </summary>
        public MazeTileViewModel GetATile()
        {
            var freeTiles = Tiles.Where(x => !x.Active).ToList();
            if (freeTiles.Count > 0)
            {
                return freeTiles[0];
            }
            var mazeTile = MazeTileController.CreateMazeTile();
            Tiles.Add(mazeTile);
            return mazeTile;
        }
    }
}
