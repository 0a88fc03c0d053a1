// Replacement for uFrame, written from this game's calls: the controller that creates, initializes and tracks view models.
using System;
using uFrame.IOC;
using uFrame.Kernel;

namespace uFrame.MVVM
{
    public abstract class Controller
    {
        [Inject]
        public IUFrameContainer Container { get; set; }

        [Inject]
        public IEventAggregator EventAggregator { get; set; }

        public virtual void Setup()
        {
        }

        public virtual void Initialize(ViewModel viewModel)
        {
        }

        public virtual ViewModel CreateEmpty()
        {
            return null;
        }

        public ViewModel Create(string identifier)
        {
            var viewModel = CreateEmpty();
            Container.Inject(viewModel);
            Initialize(viewModel);
            Container.RegisterViewModel(viewModel, identifier);
            return viewModel;
        }

        public virtual void DisposingViewModel(ViewModel viewModel)
        {
        }

        public void Publish(object evt)
        {
            EventAggregator.Publish(evt);
        }

        public IObservable<TEvent> OnEvent<TEvent>()
        {
            return EventAggregator.GetEvent<TEvent>();
        }
    }
}
