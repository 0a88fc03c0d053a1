namespace MatchThree
{
    /// <summary>
    /// Win tells whether the round that ended was won.
    /// </summary>
    public class GameEndEventBase
    {
        private bool _Win;

        public bool Win {
            get {
                return _Win;
            }
            set {
                _Win = value;
            }
        }
    }

    /// <summary>
    /// An ending published with Win false when a time or move limit runs out.
    /// </summary>
    public class GameEndEvent : GameEndEventBase
    {
    }
}
