/*
 * Stores one game in PlayerPrefs as two JSON strings, one under the key plus "Level" and one under
 * the key plus "Stats". Load reads both, Save always writes the stats but writes the level only on
 * request, and Delete removes both keys. GameSaveStats is a typed view over the base class's
 * BaseStats.
 */
using Newtonsoft.Json;
using UniRx;
using UnityEngine;
using System.Collections.Generic;

namespace MatchThree
{
    [System.Serializable]
    public class JewelsPopSaveStats : GameSaveStatsBase
    {
        public List<JewelsPopMove> Moves = new List<JewelsPopMove>();

    }

    public class JewelsPopGameSave : GameSaveBase
    {


        public JewelsPopGameSave(string playerPrefKey) : base(playerPrefKey)
        {

        }

        public JewelsPopSaveStats GameSaveStats
        {
            // The 'as' cast yields null, not an exception, when BaseStats holds a different stats
            // type.
            get { return BaseStats as JewelsPopSaveStats; }
            set { BaseStats = value; }
        }

        public override void Load()
        {
            var jsonLevel = PlayerPrefs.GetString(PlayerPrefKey + "Level");
            // The level is read back as a JewelsPopLevel, whatever concrete level type was saved.
            Level = JsonConvert.DeserializeObject<JewelsPopLevel>(jsonLevel);

            var jsonStats = PlayerPrefs.GetString(PlayerPrefKey + "Stats");
            GameSaveStats = JsonConvert.DeserializeObject<JewelsPopSaveStats>(jsonStats);

        }

        public override void Save(bool includeLevel = false)
        {
            // With includeLevel false, only the stats key is rewritten and the level JSON stored
            // earlier stays as it was.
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
