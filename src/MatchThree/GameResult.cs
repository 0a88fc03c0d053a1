/*
 * Plain data holder: every property reads and writes its own private field with no checks, so any
 * combination can be stored, such as IsNewRecord true while Score is below Best, or a negative
 * StarAcquired, and nothing here keeps the values consistent.
 */
namespace MatchThree
{
    /// <summary>
    /// The outcome of a round as the end screens show it.
    /// </summary>
    public class GameResultBase
    {
        private bool _Win;

        private bool _Award;

        private int _Best;

        private bool _IsNewRecord;

        private int _Score;

        private int _StarAcquired;

        public bool Win {
            get {
                return _Win;
            }
            set {
                _Win = value;
            }
        }

        public bool Award {
            get {
                return _Award;
            }
            set {
                _Award = value;
            }
        }

        public int Best {
            get {
                return _Best;
            }
            set {
                _Best = value;
            }
        }

        public bool IsNewRecord {
            get {
                return _IsNewRecord;
            }
            set {
                _IsNewRecord = value;
            }
        }

        public int Score {
            get {
                return _Score;
            }
            set {
                _Score = value;
            }
        }

        public int StarAcquired {
            get {
                return _StarAcquired;
            }
            set {
                _StarAcquired = value;
            }
        }
    }

    /// <summary>
    /// Empty subclass; GameRoot_GameEnd commands carry an instance of it as their Argument, so
    /// extra result data can be added here or in the base.
    /// </summary>
    public class GameResult : GameResultBase
    {
    }
}
