using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree{
    /// <summary>
    /// This instance of the ViewModelCommand "BP_BurstCommand" can be used inside of a ViewModel to execute the command.
    /// </summary>
    public class BP_BurstCommand : ViewModelCommand
    {
        private int _Argument;

        /// <summary>
        /// This value is passed to BP_Burst as arg, and is 0 when never set.
        /// </summary>
        public int Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
}
