using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree{
    /// <summary>
    /// This instance of the ViewModelCommand "BP_DragOnCommand" can be used inside of a ViewModel to execute the command.
    /// </summary>
    public class BP_DragOnCommand : ViewModelCommand
    {
        private Point _Argument;

        /// <summary>
        /// This point is passed unchanged by BP_DragOnHandler to BP_DragOn as arg.
        /// </summary>
        public Point Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
}
