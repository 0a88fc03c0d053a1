// Stand-in for UnityEngine.SceneManagement: the namespace only; scenes are built in code by the host.
namespace UnityEngine.SceneManagement
{
    internal static class SceneManagementNamespace
    {
    }
}
