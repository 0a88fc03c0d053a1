/*
 * Stores a block puzzle level and its stats in PlayerPrefs as JSON, under the base key plus
 * "Level" and "Stats". Load restores both, Save writes stats on every call but the level only on
 * request, and Delete removes both keys.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace MatchThree
{
    public class BlockPuzzleGameSave : GameSaveBase
    {
        public BlockPuzzleGameSave(string playerPrefKey) : base(playerPrefKey)
        {
        }

        public BlockPuzzleSaveStats GameSaveStats
        {
            
            // Yields null when BaseStats is unset or holds stats of another type, since as does
            // not throw.
            get { return BaseStats as BlockPuzzleSaveStats; }
            set { BaseStats = value; }
        }
        public override void Load()
        {
            var levelSerialized = PlayerPrefs.GetString(PlayerPrefKey + "Level");
            
            // Convert to an actual object
            Level = JsonConvert.DeserializeObject<BlockPuzzleLevel>(levelSerialized);
            
            // Load the stats
            var statsSerialized = PlayerPrefs.GetString(PlayerPrefKey + "Stats");
            
            // Convert to an actual object
            GameSaveStats = JsonConvert.DeserializeObject<BlockPuzzleSaveStats>(statsSerialized);
        }

        public override void Save(bool includeLevel = false)
        {
            // Without this flag the stored level keeps its earlier value while stats are
            // overwritten.
            if (includeLevel)
            {
                var serializedLevel = JsonConvert.SerializeObject(Level);
                PlayerPrefs.SetString(PlayerPrefKey + "Level", serializedLevel);
            }
            var serialized = JsonConvert.SerializeObject(GameSaveStats);
            PlayerPrefs.SetString(PlayerPrefKey + "Stats", serialized);
        }

        public override void Delete()
        {
            PlayerPrefs.DeleteKey(PlayerPrefKey + "Level");
            PlayerPrefs.DeleteKey(PlayerPrefKey + "Stats");
        }
    }
}
