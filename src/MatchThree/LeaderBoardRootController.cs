/*
 * Declares the leaderboard root controller, which only passes initialization to its base, and
 * LeaderBoardData, a table row holding a player's name, score and category.
 */
using SQLite4Unity3d;
namespace MatchThree
{
    public class LeaderBoardRootController : LeaderBoardRootControllerBase
    {
        
        public LeaderBoardRootController()
        {
            
        }

        public override void InitializeLeaderBoardRoot( LeaderBoardRootViewModel viewModel)
        {
            base.InitializeLeaderBoardRoot(viewModel);
        }
    }

}

public class LeaderBoardData
{

    /// <summary>
    /// The SQLite library treats Id as the table key and assigns the next integer to it when a row
    /// is inserted.
    /// </summary>
    [PrimaryKey, AutoIncrement]
    public int Id { get; set; }
    public string PlayerName { get; set; }
    public int Score { get; set; }
    public int CategoryId { get; set; }

    public override string ToString()
    {
        // The placeholders print Id, Score, PlayerName and CategoryId, in that order.
        return string.Format("[Name: Id={0}, Score={1},  Surname={2}, CategoryId={3}]", Id, Score, PlayerName, CategoryId);
    }




}
