using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree{
    /// <summary>
    /// This instance of the ViewModelCommand "BP_ItemPlaceScoreCommand" can be used inside of a ViewModel to execute the command.
    /// </summary>
    public class BP_ItemPlaceScoreCommand : ViewModelCommand
    {
        private int _Argument;

        /// <summary>
        /// This score is passed to BP_ItemPlaceScore as arg, and is 0 when never set.
        /// </summary>
        public int Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
}
