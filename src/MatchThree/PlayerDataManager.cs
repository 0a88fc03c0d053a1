using System.Collections.Generic;
using System.Linq;

namespace MatchThree
{
    /// <summary>
    /// The player's level records, held in LevelData and stored in the PlayerLevelData table of
    /// MyDB.db. One record per group, category and level, keeping the best stars.
    /// </summary>
    public class PlayerDataManager
    {
        private const string DbFile = "MyDB.db";

        public List<PlayerLevelData> LevelData = new List<PlayerLevelData>();

        public void LoadData()
        {
            var conn = SQLiteManagerService.Instance.Connection(DbFile);
            LevelData = conn.Table<PlayerLevelData>().ToList();
            conn.Close();
        }

        public PlayerLevelData GetLevelData(int groupId, int categoryId, int levelId)
        {
            return LevelData.Find(x => x.GroupId == groupId && x.CategoryId == categoryId && x.LevelId == levelId);
        }

        /// <summary>
        /// A level with no record takes the new one. A stored record takes the new stars and moves
        /// only when the stars are more; otherwise it stays and IsNewRecord is false.
        /// </summary>
        public SaveLevelDataResult AddData(PlayerLevelData data)
        {
            var result = new SaveLevelDataResult();
            var stored = GetLevelData(data.GroupId, data.CategoryId, data.LevelId);
            if (stored == null)
            {
                LevelData.Add(data);
                result.IsNewRecord = true;
                result.FirstTimeSaved = true;
            }
            else if (data.nStar > stored.nStar)
            {
                stored.nStar = data.nStar;
                stored.nMoves = data.nMoves;
                result.IsNewRecord = true;
            }
            return result;
        }

        /// <summary>
        /// Inserts records that have no Id yet and updates the others.
        /// </summary>
        public void SaveData()
        {
            var conn = SQLiteManagerService.Instance.Connection(DbFile);
            foreach (var data in LevelData)
            {
                if (data.Id == 0)
                {
                    conn.Insert(data);
                }
                else
                {
                    conn.Update(data);
                }
            }
            conn.Close();
        }
    }
}
