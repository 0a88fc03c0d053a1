// Stand-in for UnityEngine: Time on the fixed-step frame loop.
namespace UnityEngine
{
    public static class Time
    {
        internal static double Now;

        public static float timeScale { get; set; } = 1f;

        public static float deltaTime
        {
            get { return EngineLoop.FrameTime * timeScale; }
        }
    }
}
