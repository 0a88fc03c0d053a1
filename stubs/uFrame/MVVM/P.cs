// Replacement for uFrame, written from this game's calls: the observable property that hands its current value to each new subscriber.
using System;

namespace uFrame.MVVM
{
    public class P<T> : IObservable<T>, IObservableProperty, IChangeSource
    {
        private readonly Observers<T> _observers = new Observers<T>();
        private T _value;

        public P()
        {
        }

        /// <summary>
        /// The owner and property name are ignored in this stub, unlike uFrame, whose property
        /// keeps them as its owner and property name.
        /// </summary>
        public P(ViewModel owner, string propertyName)
        {
        }

        public T Value
        {
            get { return _value; }
            set
            {
                LastValue = _value;
                _value = value;
                _observers.OnNext(value);
            }
        }

        public object LastValue { get; private set; }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            var subscription = _observers.Add(observer);
            observer.OnNext(_value);
            return subscription;
        }

        public IDisposable ToComputed(Func<T> action, params IObservableProperty[] properties)
        {
            var disposables = new Disposables();
            foreach (IChangeSource property in properties)
            {
                disposables.Add(property.SubscribeChanges(() => Value = action()));
            }
            Value = action();
            return disposables;
        }

        IDisposable IChangeSource.SubscribeChanges(Action changed)
        {
            return _observers.Add(new ActionObserver<T>(_ => changed()));
        }
    }
}
