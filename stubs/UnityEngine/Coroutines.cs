// Stand-in for UnityEngine: the yield instructions coroutines wait on.
namespace UnityEngine
{
    public sealed class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame
    {
    }
}
