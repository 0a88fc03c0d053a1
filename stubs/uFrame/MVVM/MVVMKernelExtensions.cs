// Replacement for uFrame, written from this game's calls: registering managers, controllers and view models, and creating view models with their controller.
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.Kernel;

namespace uFrame.MVVM
{
    public static class MVVMKernelExtensions
    {
        internal static readonly List<ViewModel> PendingViewModels = new List<ViewModel>();

        public static void RegisterViewModelManager<TViewModel>(this IUFrameContainer container, IViewModelManager<TViewModel> manager)
        {
            container.RegisterInstance(typeof(IViewModelManager<TViewModel>), manager);
            container.RegisterInstance(typeof(IViewModelManager), manager, ShortName(typeof(TViewModel)));
        }

        public static void RegisterViewModelManager<TViewModel>(this SystemLoader loader, IUFrameContainer container, IViewModelManager<TViewModel> manager)
        {
            container.RegisterViewModelManager(manager);
        }

        public static void RegisterController<TController>(this IUFrameContainer container, TController controller) where TController : Controller
        {
            container.RegisterInstance(typeof(TController), controller);
            container.RegisterInstance(controller.GetType(), controller);
            container.RegisterInstance(typeof(Controller), controller, controller.GetType().FullName);
        }

        public static void RegisterController<TController>(this SystemLoader loader, IUFrameContainer container, TController controller) where TController : Controller
        {
            container.RegisterController(controller);
        }

        public static void RegisterViewModel<TViewModel>(this IUFrameContainer container, TViewModel viewModel, string identifier) where TViewModel : ViewModel
        {
            container.RegisterInstance(typeof(TViewModel), viewModel, identifier);
            container.RegisterInstance(viewModel.GetType(), viewModel, identifier);
        }

        public static void RegisterViewModel<TViewModel>(this SystemLoader loader, IUFrameContainer container, TViewModel viewModel, string identifier) where TViewModel : ViewModel
        {
            container.RegisterViewModel(viewModel, identifier);
        }

        public static TViewModel CreateViewModel<TViewModel>(this SystemLoader loader, string identifier) where TViewModel : ViewModel
        {
            var viewModel = (TViewModel)Activator.CreateInstance(typeof(TViewModel), uFrameKernel.EventAggregator);
            if (uFrameKernel.IsKernelLoaded) InitializeViewModel(loader.Container ?? uFrameKernel.Container, viewModel);
            else PendingViewModels.Add(viewModel);
            return viewModel;
        }

        public static IDisposable DisposeWith(this IDisposable disposable, ViewModel viewModel)
        {
            viewModel.Disposables.Add(disposable);
            return disposable;
        }

        internal static void InitializePending(IUFrameContainer container)
        {
            foreach (var viewModel in PendingViewModels.ToList())
            {
                InitializePending(container, viewModel);
            }
        }

        internal static void InitializePending(IUFrameContainer container, ViewModel viewModel)
        {
            if (PendingViewModels.Remove(viewModel)) InitializeViewModel(container, viewModel);
        }

        internal static void InitializeViewModel(IUFrameContainer container, ViewModel viewModel)
        {
            container.Inject(viewModel);
            var controller = FindController(container, viewModel.GetType());
            if (controller != null) controller.Initialize(viewModel);
        }

        private static Controller FindController(IUFrameContainer container, Type viewModelType)
        {
            var controllers = container.ResolveAll(typeof(Controller)).Cast<Controller>().ToList();
            for (var type = viewModelType; type != null && type != typeof(ViewModel); type = type.BaseType)
            {
                if (!type.Name.EndsWith("ViewModel")) continue;
                var name = ShortName(type) + "Controller";
                var exact = controllers.LastOrDefault(c => c.GetType().Name == name);
                if (exact != null) return exact;
            }
            return null;
        }

        private static string ShortName(Type viewModelType)
        {
            var name = viewModelType.Name;
            return name.EndsWith("ViewModel") ? name.Substring(0, name.Length - "ViewModel".Length) : name;
        }
    }
}
