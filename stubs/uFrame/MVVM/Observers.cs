// Replacement for uFrame, written from this game's calls: the observer lists behind properties, signals, collections and events.
using System;
using System.Collections.Generic;

namespace uFrame.MVVM
{
    internal sealed class Observers<T>
    {
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        public IDisposable Add(IObserver<T> observer)
        {
            var subscription = new Subscription(this, observer);
            _subscriptions.Add(subscription);
            return subscription;
        }

        public void OnNext(T value)
        {
            foreach (var subscription in _subscriptions.ToArray())
            {
                if (subscription.Active) subscription.Observer.OnNext(value);
            }
        }

        private sealed class Subscription : IDisposable
        {
            private readonly Observers<T> _owner;
            public readonly IObserver<T> Observer;
            public bool Active = true;

            public Subscription(Observers<T> owner, IObserver<T> observer)
            {
                _owner = owner;
                Observer = observer;
            }

            public void Dispose()
            {
                Active = false;
                _owner._subscriptions.Remove(this);
            }
        }
    }

    internal sealed class ActionObserver<T> : IObserver<T>
    {
        private readonly Action<T> _onNext;

        public ActionObserver(Action<T> onNext)
        {
            _onNext = onNext;
        }

        public void OnNext(T value)
        {
            _onNext(value);
        }

        public void OnError(Exception error)
        {
            throw error;
        }

        public void OnCompleted()
        {
        }
    }

    internal sealed class Disposables : IDisposable
    {
        private readonly List<IDisposable> _items = new List<IDisposable>();

        public void Add(IDisposable item)
        {
            _items.Add(item);
        }

        public void Dispose()
        {
            foreach (var item in _items.ToArray())
            {
                item.Dispose();
            }
            _items.Clear();
        }
    }
}
