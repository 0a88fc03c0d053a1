// Stand-in for UnityEngine: KeyCode (the keys the game reads).
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
        A = 97,
        D = 100,
        L = 108,
        S = 115
    }
}
