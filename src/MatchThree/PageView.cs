/*
 * Shows one page of level slots and hides the page's game object whenever its view-model's Active
 * is false. Each slot view is created by default instantiation from its view-model.
 */
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UnityEngine;

namespace MatchThree
{
    public class PageView : PageViewBase
    {
        internal PaginationScript pagination;

        internal Color color;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();

            this.BindProperty(Page.ActiveProperty, value =>
            {
                this.gameObject.SetActive(value);
            }, true);
        }

        public override ViewBase LevelSlotsCreateView(ViewModel viewModel)
        {
            // No prefab is consulted here; a created view that is not a LevelSlotView is returned
            // as null.
            return InstantiateView(viewModel) as LevelSlotView;
        }

        public override void LevelSlotsAdded(ViewBase view)
        {
        }

        public override void LevelSlotsRemoved(ViewBase view)
        {
        }
    }
}
