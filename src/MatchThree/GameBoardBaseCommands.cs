using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree{
    /// <summary>
    /// This instance of the ViewModelCommand "GB_InitCommand" can be used inside of a ViewModel to execute the command.
    /// </summary>
    public class GB_InitCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// This instance of the ViewModelCommand "GB_ClearCommand" can be used inside of a ViewModel to execute the command.
    /// </summary>
    public class GB_ClearCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// This instance of the ViewModelCommand "GB_DoHintCommand" can be used inside of a ViewModel to execute the command.
    /// </summary>
    public class GB_DoHintCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// This instance of the ViewModelCommand "GB_WinCommand" can be used inside of a ViewModel to execute the command.
    /// </summary>
    public class GB_WinCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// This instance of the ViewModelCommand "GB_LoseCommand" can be used inside of a ViewModel to execute the command.
    /// </summary>
    public class GB_LoseCommand : ViewModelCommand
    {
    }
}
