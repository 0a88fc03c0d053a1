/*
 * Carries one PointDirection in a view-model command; the board controller's handler passes it and
 * the sender to MG_Move.
 */
namespace MatchThree
{
    using uFrame.MVVM;

    public class MG_MoveCommand : ViewModelCommand
    {

        private PointDirection _Argument;

        public PointDirection Argument
        {
            get
            {
                return _Argument;
            }
            set
            {
                _Argument = value;
            }
        }
    }
}
