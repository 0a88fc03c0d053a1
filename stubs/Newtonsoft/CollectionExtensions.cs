// Replacement for Json.NET's internal AddRangeDistinct, written from this game's calls: appends the values not yet in the list.
using System.Collections.Generic;

namespace Newtonsoft.Json.Utilities
{
    public static class CollectionExtensions
    {
        public static void AddRangeDistinct<T>(this IList<T> list, IEnumerable<T> values)
        {
            foreach (T value in values)
            {
                if (!list.Contains(value)) list.Add(value);
            }
        }
    }
}
