using Newtonsoft.Json;
using UnityEngine;

namespace MatchThree 
{
	/// <summary>
	/// Only members marked for JSON are written, so the stats property below is not serialized as
	/// part of this object.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class HexaBlockPuzzleGameSave : GameSaveBase
	{
		public HexaBlockPuzzleGameSave(string playerPrefKey) : base(playerPrefKey) {}
		
		public HexaBlockPuzzleSaveStats GameSaveStats
		{
			get { return this.BaseStats as HexaBlockPuzzleSaveStats; }
			set { this.BaseStats = value; }
		}	
		
		public override void Load()
		{
			// A missing key yields an empty string, which deserializes to a null Level.
			string level = PlayerPrefs.GetString(PlayerPrefKey + "Level");
			// Replace keeps the reader from filling the items' get-only point lists, whose getters
			// decode with the static grid width of the game in play (none yet at start-up).
			Level = JsonConvert.DeserializeObject<HexaBlockPuzzleLevel>(level, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
			
			string gameSave = PlayerPrefs.GetString(PlayerPrefKey + "Stats");
			GameSaveStats = JsonConvert.DeserializeObject<HexaBlockPuzzleSaveStats>(gameSave);	
		}	
		
		/// <summary>
		/// Stats are always written; the level only when includeLevel is true, so the stored level
		/// can be older than the stats.
		/// </summary>
		public override void Save(bool includeLevel = false){
			if (includeLevel)
			{
				PlayerPrefs.SetString(  PlayerPrefKey + "Level", 
				                      JsonConvert.SerializeObject(Level));
			}

			PlayerPrefs.SetString(PlayerPrefKey + "Stats", JsonConvert.SerializeObject(GameSaveStats));
		}
		
		public override void Delete(){

			// Only the stats reference is cleared; Level stays in memory after its stored copy is
			// removed.
			GameSaveStats = null;
			
			PlayerPrefs.DeleteKey(PlayerPrefKey + "Level");
			PlayerPrefs.DeleteKey(PlayerPrefKey + "Stats");
		}
	}
	
}
