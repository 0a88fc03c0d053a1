/*
 * Four empty ViewModelCommand types that carry no data of their own, so handlers tell them apart
 * by type and take the sender from the base command.
 */
using uFrame.MVVM;
using UniRx;
using UnityEngine.SceneManagement;
using uFrame.IOC;

namespace MatchThree
{
    public class InitCategoriesCommand : ViewModelCommand
    {
    }
    public class UpdateLevelSlotViewCommand : ViewModelCommand
    {
    }
    public class LevelSelectCommand : ViewModelCommand
    {
    }
    public class CategorySelectCommand : ViewModelCommand
    {
    }
}
