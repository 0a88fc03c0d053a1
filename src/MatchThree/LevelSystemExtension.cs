/*
 * Looks up a category by group index and category index, with no null or bounds checks.
 */
namespace MatchThree
{
    using System.Collections.Generic;
    using UnityEngine;
    
    public static class LevelSystemExtension
    {

        public static CategoryBase GetCategoryDescriptor(this List<CategoryGroup> categoryGroups, int groupId, int categoryId)
        {
            // An out-of-range index throws from the List indexer.
            return categoryGroups[groupId].Categories[categoryId];
        }	
	}
}
