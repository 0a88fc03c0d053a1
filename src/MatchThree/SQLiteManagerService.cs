using System.IO;
using SQLite4Unity3d;
using UnityEngine;

namespace MatchThree
{
    /// <summary>
    /// Opens database files kept in the persistent data folder. Each call gives a new connection,
    /// which the caller closes.
    /// </summary>
    public class SQLiteManagerService
    {
        private static SQLiteManagerService _instance;

        public static SQLiteManagerService Instance
        {
            get { return _instance ?? (_instance = new SQLiteManagerService()); }
        }

        public SQLiteConnection Connection(string dbFile)
        {
            var dbPath = Path.Combine(Application.persistentDataPath, dbFile);
            return new SQLiteConnection(dbPath);
        }
    }
}
