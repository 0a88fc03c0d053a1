/*
 * Keeps a category's hexa block puzzle levels in a typed list and exposes them as LevelBase items
 * through Levels and AddLevel.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MatchThree
{
    public class HexaBlockPuzzleCategory : CategoryBase
    {
        public List<HexaBlockPuzzleLevel> GameLevels = new List<HexaBlockPuzzleLevel>();

        public override List<LevelBase> Levels
        {
            get
            {
                // A new list is built on each read, so editing it leaves GameLevels unchanged.
                List<LevelBase> allLevels = new List<LevelBase>();
                foreach (var level in GameLevels)
                {
                    allLevels.Add(level);
                }
                return allLevels;
            }
        }

        public override void AddLevel(LevelBase level)
        {
            // A level of another type casts to null and is added as null.
            var hexaLevel = level as HexaBlockPuzzleLevel;
            GameLevels.Add(hexaLevel);
        }
    }
}
