/*
 * Concrete category controller; its CategorySelect override only calls the empty base hook, and
 * publishing the command is left to the base handler.
 */
using uFrame.MVVM;
using UniRx;
using UnityEngine.SceneManagement;
using uFrame.IOC;

namespace MatchThree
{
    public class CategoryController : CategoryControllerBase
    {
        public override void CategorySelect(CategoryViewModel viewModel) {

            base.CategorySelect(viewModel);


        }
    }
}
