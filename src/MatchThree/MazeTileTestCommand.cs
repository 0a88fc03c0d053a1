namespace MatchThree
{
    using uFrame.MVVM;

    /// <summary>
    /// Tile test command. It carries no argument.
    /// </summary>
    public class MazeTileTestCommand : ViewModelCommand
    {
    }
}
