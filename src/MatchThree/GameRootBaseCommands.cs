using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree{
    /// <summary>
    /// This instance of the ViewModelCommand "GameRoot_StartCommand" can be used inside of a ViewModel to execute the command.
    /// </summary>
    public class GameRoot_StartCommand : ViewModelCommand
    {
        private GameSaveBase _Argument;

        public GameSaveBase Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }

    /// <summary>
    /// This instance of the ViewModelCommand "GameRoot_ReplayCommand" can be used inside of a ViewModel to execute the command.
    /// </summary>
    public class GameRoot_ReplayCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// This instance of the ViewModelCommand "GameRoot_ClearCommand" can be used inside of a ViewModel to execute the command.
    /// </summary>
    public class GameRoot_ClearCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// This instance of the ViewModelCommand "GameRoot_HintCommand" can be used inside of a ViewModel to execute the command.
    /// </summary>
    public class GameRoot_HintCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// This instance of the ViewModelCommand "GameRoot_PauseCommand" can be used inside of a ViewModel to execute the command.
    /// </summary>
    public class GameRoot_PauseCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// This instance of the ViewModelCommand "GameRoot_ResumeCommand" can be used inside of a ViewModel to execute the command.
    /// </summary>
    public class GameRoot_ResumeCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// This instance of the ViewModelCommand "GameRoot_ClearDataCommand" can be used inside of a ViewModel to execute the command.
    /// </summary>
    public class GameRoot_ClearDataCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// This instance of the ViewModelCommand "GameRoot_PlayNextCommand" can be used inside of a ViewModel to execute the command.
    /// </summary>
    public class GameRoot_PlayNextCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// This instance of the ViewModelCommand "GameRoot_PlayPreviousCommand" can be used inside of a ViewModel to execute the command.
    /// </summary>
    public class GameRoot_PlayPreviousCommand : ViewModelCommand
    {
    }

    /// <summary>
    /// This instance of the ViewModelCommand "GR_PlayACateGroupCommand" can be used inside of a ViewModel to execute the command.
    /// </summary>
    public class GR_PlayACateGroupCommand : ViewModelCommand
    {
        private CategoryGroup _Argument;

        public CategoryGroup Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }

    /// <summary>
    /// This instance of the ViewModelCommand "GameRoot_GameEndCommand" can be used inside of a ViewModel to execute the command.
    /// </summary>
    public class GameRoot_GameEndCommand : ViewModelCommand
    {
        private GameResult _Argument;

        public GameResult Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
}
