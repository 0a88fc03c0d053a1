using DG.Tweening;
using UniRx;
using UniRx.Triggers;
namespace MatchThree
{
    /// <summary>
    /// User datasource that implements LocalLeaderBoardSystemLoader Collection methods
    /// </summary>
    public class LocalLeaderBoardSystemLoader : LocalLeaderBoardSystemLoaderBase
    {
        /// <summary>
        /// Loader for the local leaderboard system.
        /// </summary>
        public LocalLeaderBoardSystemLoader()
        {
        }

        /// <summary>
        /// Implement Load of ILoader
        /// </summary>
        public override void Load()
        {
            // Loading is left entirely to the base loader.
            base.Load();
        }
    }
}
