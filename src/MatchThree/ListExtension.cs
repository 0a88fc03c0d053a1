using System.Collections.Generic;

namespace MatchThree
{
    public static class ListExtension
    {
        /// <summary>
        /// Shuffles the list in place: each position from the end swaps with a random one at or
        /// before it.
        /// </summary>
        public static void Shuffle<T>(this List<T> list)
        {
            for (int i = list.Count - 1; i > 0; i--)
            {
                int j = UnityEngine.Random.Range(0, i + 1);
                T value = list[i];
                list[i] = list[j];
                list[j] = value;
            }
        }
    }
}
