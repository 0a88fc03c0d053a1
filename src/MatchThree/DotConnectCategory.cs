/*
 * Keeps a category's levels in a typed list of DotConnectLevel and shows them to callers as
 * general LevelBase items. Added levels are cast down to DotConnectLevel before they are stored.
 */
namespace MatchThree
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.Serialization;
    using System.Collections.Generic;
    using UniRx;
    using UnityEngine;

    public class DotConnectCategory : CategoryBase
    {
		public List<DotConnectLevel> DotConnectLevels  = new List<DotConnectLevel>();

		public override List<LevelBase> Levels
		{
			get
			{
		        // Builds a new list on each read, so adding to or removing from the returned list
		        // leaves DotConnectLevels unchanged.
		        var result = new List<LevelBase>();

				foreach (var item in DotConnectLevels)
				{
					result.Add(item);
				}
				return result;
			}
		}

		public override void AddLevel(LevelBase level)
		{
			var castedItem = level as DotConnectLevel;
			DotConnectLevels.Add(castedItem);
		}
	}
}
