/*
 * Stores a maze game in PlayerPrefs as two JSON strings, under the player-pref key with Level or
 * Stats appended. Save writes the stats on every call and the level only when asked. Load
 * deserializes both back, the level as MazeGameLevel and the stats as MazeGameSaveStats. Delete
 * removes both keys.
 */
using Newtonsoft.Json;
using UnityEngine;
using System.Collections.Generic;

namespace MatchThree
{
    [System.Serializable]
    public class MazeGameSaveStats : GameSaveStatsBase
    {
        public List<PointDirection> Moves = new List<PointDirection>();

    }

    public class MazeGameGameSave : GameSaveBase
    {


        public MazeGameGameSave(string playerPrefKey) : base(playerPrefKey)
        {

        }

        public MazeGameSaveStats GameSaveStats
        {
            // The as cast returns null when the base stats hold another type.
            get { return BaseStats as MazeGameSaveStats; }
            set { BaseStats = value; }
        }

        public override void Load()
        {
            var jsonLevel = PlayerPrefs.GetString(PlayerPrefKey + "Level");
            Level = JsonConvert.DeserializeObject<MazeGameLevel>(jsonLevel);

            var jsonStats = PlayerPrefs.GetString(PlayerPrefKey + "Stats");
            GameSaveStats = JsonConvert.DeserializeObject<MazeGameSaveStats>(jsonStats);

        }

        public override void Save(bool includeLevel = false)
        {
            // By default only stats are written, so the saved level stays as it was at the last
            // call with includeLevel true.
            if (includeLevel)
            {
                var jsonLevel = JsonConvert.SerializeObject(Level);
                PlayerPrefs.SetString(PlayerPrefKey + "Level", jsonLevel);
            }

            var jsonStats = JsonConvert.SerializeObject(GameSaveStats);
            PlayerPrefs.SetString(PlayerPrefKey + "Stats", jsonStats);

        }

        public override void Delete()
        {
            PlayerPrefs.DeleteKey(PlayerPrefKey + "Level");
            PlayerPrefs.DeleteKey(PlayerPrefKey + "Stats");
        }

    }
}
