// Replacement for uFrame, written from this game's calls: property bindings, collection bindings that make a view per view model, and disposal helpers.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using UnityEngine;

namespace uFrame.MVVM.Bindings
{
    public static class ViewBindings
    {
        public static ModelViewModelCollectionBinding BindToViewCollection<T>(this ViewBase view, ModelCollection<T> collection, Func<ViewModel, ViewBase> createView, Action<ViewBase> added, Action<ViewBase> removed, Transform parent, bool viewFirst)
        {
            var binding = new ModelViewModelCollectionBinding();
            var views = new Dictionary<object, ViewBase>(ReferenceEqualityComparer.Instance);

            Action<T> add = item =>
            {
                if (item == null || views.ContainsKey(item)) return;
                var itemView = createView(item as ViewModel);
                if (itemView == null) return;
                if (parent != null) itemView.transform.SetParent(parent, false);
                views[item] = itemView;
                if (added != null) added(itemView);
            };
            Action<object> remove = item =>
            {
                if (item == null || !views.TryGetValue(item, out var itemView)) return;
                views.Remove(item);
                if (removed != null) removed(itemView);
                if (itemView != null) UnityEngine.Object.Destroy(itemView.gameObject);
            };

            if (viewFirst && parent != null)
            {
                foreach (var child in Enumerable.Range(0, parent.childCount).Select(parent.GetChild).ToList())
                {
                    var childView = child.GetComponent<ViewBase>();
                    if (childView == null) continue;
                    if (!childView.IsBound) childView.SetupBindings();
                    if (!(childView.ViewModelObject is T item) || collection.Contains(item)) continue;
                    views[item] = childView;
                    collection.Add(item);
                    if (added != null) added(childView);
                }
            }
            foreach (var item in collection.ToArray())
            {
                add(item);
            }

            binding.Subscription = collection.Subscribe(new ActionObserver<NotifyCollectionChangedEventArgs>(args =>
            {
                switch (args.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        foreach (T item in args.NewItems) add(item);
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        foreach (var item in args.OldItems) remove(item);
                        break;
                    default:
                        foreach (var item in views.Keys.Where(k => !collection.Contains((T)k)).ToList()) remove(item);
                        foreach (var item in collection.ToArray()) add(item);
                        break;
                }
            }));
            view.AddBinding(binding);
            return binding;
        }

        public static T EnsureComponent<T>(this GameObject gameObject) where T : MonoBehaviour
        {
            var component = gameObject.GetComponent<T>();
            return component != null ? component : gameObject.AddComponent<T>();
        }

        public static IDisposable DisposeWith(this IDisposable disposable, GameObject gameObject)
        {
            gameObject.EnsureComponent<DisposeOnDestroy>().Disposables.Add(disposable);
            return disposable;
        }
    }

    public class ModelViewModelCollectionBinding : IDisposable
    {
        internal IDisposable Subscription;

        public void Dispose()
        {
            if (Subscription != null) Subscription.Dispose();
            Subscription = null;
        }
    }

    internal class DisposeOnDestroy : MonoBehaviour
    {
        internal readonly List<IDisposable> Disposables = new List<IDisposable>();

        private void OnDestroy()
        {
            foreach (var disposable in Disposables.ToArray())
            {
                disposable.Dispose();
            }
            Disposables.Clear();
        }
    }
}
