// Replacement for uFrame, written from this game's calls: the command signal that runs its controller action, then tells its subscribers.
using System;

namespace uFrame.MVVM
{
    public class Signal<TClass> : ISignal, IObservable<TClass> where TClass : ViewModelCommand, new()
    {
        private readonly Observers<TClass> _observers = new Observers<TClass>();
        private readonly ViewModel _viewModel;

        public Signal(ViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public Action<TClass> Action { get; set; }

        public void OnNext(TClass command)
        {
            if (command.Sender == null) command.Sender = _viewModel;
            if (Action != null) Action(command);
            _observers.OnNext(command);
        }

        public void Publish()
        {
            OnNext(new TClass { Sender = _viewModel });
        }

        public IDisposable Subscribe(IObserver<TClass> observer)
        {
            return _observers.Add(observer);
        }
    }
}
