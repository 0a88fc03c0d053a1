// Replacement for UniRx, written from this game's calls: Unit and UniRx's own CancellationToken.
namespace UniRx
{
    public struct Unit
    {
        public static Unit Default
        {
            get { return default(Unit); }
        }

        public override string ToString()
        {
            return "()";
        }
    }

    public struct CancellationToken
    {
    }
}
