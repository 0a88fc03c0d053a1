// Stand-in for UnityEngine: Application, Screen and Random.
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath { get; internal set; } = Directory.GetCurrentDirectory();

        public static int targetFrameRate { get; set; } = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1080 by 1920, while Unity reports the actual screen or window size.
        /// </summary>
        public static int width { get; } = 1080;

        public static int height { get; } = 1920;

        public static bool fullScreen { get; set; }
    }

    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (maxExclusive <= minInclusive) return minInclusive;
            return _random.Next(minInclusive, maxExclusive);
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)_random.NextDouble() * (maxInclusive - minInclusive);
        }
    }
}
