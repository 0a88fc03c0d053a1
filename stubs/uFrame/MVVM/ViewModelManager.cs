// Replacement for uFrame, written from this game's calls: the per-type lists of live view models that controllers keep.
using System.Collections;
using System.Collections.Generic;

namespace uFrame.MVVM
{
    public interface IViewModelManager : IEnumerable
    {
        void Add(ViewModel viewModel);
        void Remove(ViewModel viewModel);
    }

    public interface IViewModelManager<TViewModel> : IViewModelManager
    {
    }

    public class ViewModelManager<TViewModel> : IViewModelManager<TViewModel>
    {
        private readonly List<ViewModel> _viewModels = new List<ViewModel>();

        public void Add(ViewModel viewModel)
        {
            if (!_viewModels.Contains(viewModel)) _viewModels.Add(viewModel);
        }

        public void Remove(ViewModel viewModel)
        {
            _viewModels.Remove(viewModel);
        }

        public IEnumerator GetEnumerator()
        {
            return _viewModels.ToArray().GetEnumerator();
        }
    }
}
