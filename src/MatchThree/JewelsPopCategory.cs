/*
 * Keeps a category's levels as a typed list of JewelsPopLevel and exposes them to the base class
 * as LevelBase.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MatchThree
{
    public class JewelsPopCategory : CategoryBase
    {

        public List<JewelsPopLevel> GameLevels = new List<JewelsPopLevel>();

        public override List<LevelBase> Levels
        {
            get
            {
                // Builds a new list on each read, so adding to the returned list leaves GameLevels
                // unchanged.
                var levelBases = new List<LevelBase>();
                foreach (var gameLevel in GameLevels)
                {
                    levelBases.Add(gameLevel);
                }
                return levelBases;
            }
        }

        public override void AddLevel(LevelBase level)
        {
            // A level of another type becomes null here, and that null is still added.
            var gameLevel = level as JewelsPopLevel;
            GameLevels.Add(gameLevel);
        }
    }
}
