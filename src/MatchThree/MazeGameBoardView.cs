using uFrame.MVVM;

namespace MatchThree {
    /// <summary>
    /// Board view of the maze game. IsSet tells the game service that a board view has set up its
    /// view model, so a continued game can start.
    /// </summary>
    public class MazeGameBoardView : ViewBase {
        public static bool IsSet = false;

        public override System.Type ViewModelType {
            get {
                return typeof(MazeGameBoardViewModel);
            }
        }

        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            IsSet = true;
        }
    }
}
