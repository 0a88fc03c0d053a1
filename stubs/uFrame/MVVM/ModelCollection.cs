// Replacement for uFrame, written from this game's calls: the view-model list that reports each change to its subscribers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace uFrame.MVVM
{
    public class ModelCollection<T> : IEnumerable<T>, IObservable<NotifyCollectionChangedEventArgs>, IObservableProperty
    {
        private readonly List<T> _items = new List<T>();
        private readonly Observers<NotifyCollectionChangedEventArgs> _changes = new Observers<NotifyCollectionChangedEventArgs>();

        /// <summary>
        /// The owner and property name are ignored in this stub, unlike uFrame, whose collection
        /// keeps them as its owner and property name.
        /// </summary>
        public ModelCollection(ViewModel owner, string propertyName)
        {
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public T this[int index]
        {
            get { return _items[index]; }
        }

        public void Add(T item)
        {
            _items.Add(item);
            _changes.OnNext(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, _items.Count - 1));
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }

        public bool Remove(T item)
        {
            var index = _items.IndexOf(item);
            if (index < 0) return false;
            RemoveAt(index);
            return true;
        }

        public void RemoveAt(int index)
        {
            var item = _items[index];
            _items.RemoveAt(index);
            _changes.OnNext(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
        }

        public void Clear()
        {
            _items.Clear();
            _changes.OnNext(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public bool Contains(T item)
        {
            return _items.Contains(item);
        }

        public int IndexOf(T item)
        {
            return _items.IndexOf(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IDisposable Subscribe(IObserver<NotifyCollectionChangedEventArgs> observer)
        {
            return _changes.Add(observer);
        }
    }
}
