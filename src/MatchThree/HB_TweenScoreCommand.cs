using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree{
    /// <summary>
    /// This instance of the ViewModelCommand "HB_TweenScoreCommand" can be used inside of a ViewModel to execute the command.
    /// </summary>
    public class HB_TweenScoreCommand : ViewModelCommand
    {
    }
}
