// Replacement for uFrame, written from this game's calls: finding or creating the view model of a view.
using System;
using uFrame.Kernel;

namespace uFrame.MVVM.Services
{
    public static class ViewService
    {
        public static ViewModel FetchViewModel(ViewBase view)
        {
            view.OwnState();
            if (view.ViewModelObject != null) return view.ViewModelObject;
            var container = uFrameKernel.Container;
            var identifier = view.Identifier;
            var viewModel = string.IsNullOrEmpty(identifier) ? null : container.Resolve(view.ViewModelType, identifier) as ViewModel;
            if (viewModel != null)
            {
                view.ViewModelObject = viewModel;
                view.InitializeWith(viewModel);
                MVVMKernelExtensions.InitializePending(container, viewModel);
                return viewModel;
            }
            viewModel = (ViewModel)Activator.CreateInstance(view.ViewModelType, uFrameKernel.EventAggregator);
            container.Inject(viewModel);
            view.ViewModelObject = viewModel;
            view.InitializeWith(viewModel);
            MVVMKernelExtensions.InitializeViewModel(container, viewModel);
            if (!string.IsNullOrEmpty(identifier)) container.RegisterViewModel(viewModel, identifier);
            return viewModel;
        }
    }
}
