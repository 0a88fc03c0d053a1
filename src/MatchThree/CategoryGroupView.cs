/*
 * Supplies the view for each category in a group: it instantiates CategoryPrefab with the
 * category's view-model when one is assigned and otherwise falls back to default instantiation.
 * Either way the result is cast to CategoryView, so any other view type comes back as null.
 */
using uFrame.MVVM;
using UnityEngine;

namespace MatchThree
{
    public class CategoryGroupView : CategoryGroupViewBase
    {
        public GameObject CategoryPrefab;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override ViewBase CategoriesCreateView(ViewModel viewModel)
        {
            if (CategoryPrefab == null)
            {
                return InstantiateView(viewModel) as CategoryView;
            }

            return InstantiateView(CategoryPrefab, viewModel) as CategoryView;
        }
    }
}
