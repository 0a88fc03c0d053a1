// Stand-in for UnityEngine: GameObject, the holder of components in the hierarchy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        private readonly Transform _transform;
        private bool _activeSelf = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        private GameObject(string name, bool live)
        {
            this.name = name;
            // Every GameObject gets a RectTransform here, whereas Unity gives a new GameObject a
            // plain Transform.
            _transform = new RectTransform();
            _transform.Owner = this;
            Components.Add(_transform);
            if (live) EngineLoop.AddRoot(this);
        }

        public Transform transform
        {
            get { return _transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!_activeSelf || IsDestroyed) return false;
                var parent = _transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value || IsDestroyed) return;
            bool before = activeInHierarchy;
            _activeSelf = value;
            bool after = activeInHierarchy;
            if (!before && after) ActivateTree();
            else if (before && !after) DeactivateTree();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// RequireComponent attributes are not read, so no required component is added, whereas
        /// Unity's AddComponent also adds the components the type requires.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType, true);
            component.Owner = this;
            Components.Add(component);
            if (component is MonoBehaviour behaviour) EngineLoop.Remember(behaviour);
            if (activeInHierarchy) component.OnActivate();
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in Components)
            {
                if (component is T found && !component.IsDestroyed) return found;
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var result = new List<T>();
            foreach (var component in Components)
            {
                if (component is T found && !component.IsDestroyed) result.Add(found);
            }
            return result.ToArray();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var result = new List<T>();
            CollectInChildren(result, includeInactive);
            return result.ToArray();
        }

        private void CollectInChildren<T>(List<T> result, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (var component in Components)
            {
                if (component is T found && !component.IsDestroyed) result.Add(found);
            }
            foreach (var child in _transform.Children)
            {
                child.gameObject.CollectInChildren(result, includeInactive);
            }
        }

        internal void RemoveComponent(Component component)
        {
            Components.Remove(component);
        }

        internal void ActivateTree()
        {
            if (!activeInHierarchy) return;
            foreach (var component in Components.ToArray())
            {
                if (!component.IsDestroyed) component.OnActivate();
            }
            foreach (var child in _transform.Children.ToArray())
            {
                child.gameObject.ActivateTree();
            }
        }

        internal void DeactivateTree()
        {
            foreach (var component in Components.ToArray())
            {
                component.OnDeactivate();
                if (component is MonoBehaviour behaviour) EngineLoop.StopCoroutines(behaviour);
            }
            foreach (var child in _transform.Children.ToArray())
            {
                if (child.gameObject._activeSelf) child.gameObject.DeactivateTree();
            }
        }

        internal override void DestroyNow()
        {
            if (IsDestroyed) return;
            if (activeInHierarchy) DeactivateTree();
            foreach (var child in _transform.Children.ToArray())
            {
                child.gameObject.DestroyNow();
            }
            foreach (var component in Components.ToArray())
            {
                if (component is Transform) continue;
                component.OnDestroyed();
                component.IsDestroyed = true;
            }
            _transform.Detach();
            EngineLoop.RemoveRoot(this);
            _transform.IsDestroyed = true;
            IsDestroyed = true;
        }

        internal GameObject CloneTree(Dictionary<object, object> map)
        {
            var copy = new GameObject(name, false);
            copy._activeSelf = _activeSelf;
            map[this] = copy;
            _transform.CopyTo(copy._transform);
            map[_transform] = copy._transform;
            foreach (var component in Components)
            {
                if (component is Transform || component.IsDestroyed) continue;
                var cloned = component.CloneFor(copy);
                copy.Components.Add(cloned);
                map[component] = cloned;
            }
            foreach (var child in _transform.Children)
            {
                var childCopy = child.gameObject.CloneTree(map);
                childCopy._transform.AttachTo(copy._transform);
            }
            return copy;
        }

        internal void Attach(Transform parent)
        {
            if (parent == null) EngineLoop.AddRoot(this);
            else _transform.AttachTo(parent);
            foreach (var component in GetComponentsInChildren<MonoBehaviour>(true))
            {
                EngineLoop.Remember(component);
            }
        }
    }
}
