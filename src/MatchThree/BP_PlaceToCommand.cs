using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree{
    /// <summary>
    /// This instance of the ViewModelCommand "BP_PlaceToCommand" can be used inside of a ViewModel to execute the command.
    /// </summary>
    public class BP_PlaceToCommand : ViewModelCommand
    {
        private Point _Argument;

        /// <summary>
        /// This point is passed unchanged by BP_PlaceToHandler to BP_PlaceTo as arg.
        /// </summary>
        public Point Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
}
