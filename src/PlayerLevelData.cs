/*
 * SQLite row storing nStar and nMoves for one level, identified by group, category and level ids.
 */
using SQLite4Unity3d;

public class PlayerLevelData 
{
    [PrimaryKey]
    [AutoIncrement]
    public int Id { get; set; }

    public int LevelId { get; set; }

    public int CategoryId { get; set; }

    public int GroupId { get; set; }

    public int nStar { get; set; }

    public int nMoves { get; set; }
}
