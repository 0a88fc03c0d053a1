// Stand-in for UnityEngine: Component, Behaviour and MonoBehaviour with the engine messages.
namespace UnityEngine
{
    /// <summary>
    /// CloneFor copies every field as it stands with MemberwiseClone, non-serialized ones included,
    /// whereas Unity's Instantiate gives the new component fresh field values and copies only its
    /// serialized data into it.
    /// </summary>
    public class Component : Object
    {
        internal GameObject Owner;

        public GameObject gameObject
        {
            get { return Owner; }
        }

        public Transform transform
        {
            get { return Owner == null ? null : Owner.transform; }
        }

        internal override string GetName()
        {
            return Owner == null ? base.GetName() : Owner.name;
        }

        internal override void SetName(string value)
        {
            if (Owner == null) base.SetName(value);
            else Owner.name = value;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        internal override void DestroyNow()
        {
            if (this is Transform) return;
            OnDestroyed();
            if (Owner != null) Owner.RemoveComponent(this);
            IsDestroyed = true;
        }

        internal virtual Component CloneFor(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.Owner = owner;
            copy.IsDestroyed = false;
            return copy;
        }

        internal virtual void OnActivate()
        {
        }

        internal virtual void OnDeactivate()
        {
        }

        internal virtual void OnDestroyed()
        {
        }
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (Owner == null || IsDestroyed || !Owner.activeInHierarchy) return;
                if (value) OnActivate();
                else OnDeactivate();
            }
        }

        public bool isActiveAndEnabled
        {
            get { return _enabled && Owner != null && Owner.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Awoken;
        internal bool Live;
        internal bool Started;
        internal bool StartQueued;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal override Component CloneFor(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CloneFor(owner);
            copy.Awoken = false;
            copy.Live = false;
            copy.Started = false;
            copy.StartQueued = false;
            return copy;
        }

        internal override void OnActivate()
        {
            if (IsDestroyed || Owner == null || !Owner.activeInHierarchy) return;
            if (!Awoken)
            {
                Awoken = true;
                EngineLoop.SendMessage(this, "Awake");
                if (IsDestroyed || !Owner.activeInHierarchy) return;
            }
            if (enabled && !Live)
            {
                Live = true;
                EngineLoop.SendMessage(this, "OnEnable");
                if (!Started && !StartQueued)
                {
                    StartQueued = true;
                    EngineLoop.QueueStart(this);
                }
            }
        }

        internal override void OnDeactivate()
        {
            if (!Live) return;
            Live = false;
            EngineLoop.SendMessage(this, "OnDisable");
        }

        internal override void OnDestroyed()
        {
            OnDeactivate();
            EngineLoop.StopCoroutines(this);
            if (Awoken) EngineLoop.SendMessage(this, "OnDestroy");
            EngineLoop.Forget(this);
        }
    }
}
