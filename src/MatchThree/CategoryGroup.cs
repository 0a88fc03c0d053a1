using System;
using System.Collections.Generic;

namespace MatchThree
{
    /// <summary>
    /// The categories shown together on one category page. Positions in the lists are the group and
    /// category ids.
    /// </summary>
    [Serializable]
    public class CategoryGroup
    {
        public List<CategoryBase> Categories = new List<CategoryBase>();
    }
}
