// Stand-in for UnityEngine: Transform and RectTransform (positions without rotation, rect centred on the object).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> Children = new List<Transform>();
        private Transform _parent;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 localEulerAngles { get; set; }

        /// <summary>
        /// parent can only be read here; in Unity it can also be assigned, which reparents the
        /// object and keeps its world position, as SetParent(value, true) does.
        /// </summary>
        public Transform parent
        {
            get { return _parent; }
        }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
            set { localPosition = _parent == null ? value : Divide(value - _parent.position, _parent.lossyScale); }
        }

        public Vector3 lossyScale
        {
            get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
        }

        public int childCount
        {
            get { return Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return Children[index];
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, null) || parent.IsDestroyed) parent = null;
            if (ReferenceEquals(parent, _parent)) return;
            var owner = gameObject;
            bool before = owner.activeInHierarchy;
            var world = position;
            var scale = lossyScale;
            Detach();
            if (parent == null) EngineLoop.AddRoot(owner);
            else AttachTo(parent);
            if (worldPositionStays)
            {
                position = world;
                localScale = _parent == null ? scale : Divide(scale, _parent.lossyScale);
            }
            bool after = owner.activeInHierarchy;
            if (!before && after) owner.ActivateTree();
            else if (before && !after) owner.DeactivateTree();
        }

        public void SetAsFirstSibling()
        {
            if (_parent == null)
            {
                EngineLoop.MoveRoot(gameObject, 0);
                return;
            }
            _parent.Children.Remove(this);
            _parent.Children.Insert(0, this);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            return Divide(point - position, lossyScale);
        }

        internal void AttachTo(Transform parent)
        {
            _parent = parent;
            parent.Children.Add(this);
        }

        internal void Detach()
        {
            if (_parent == null) EngineLoop.RemoveRoot(gameObject);
            else _parent.Children.Remove(this);
            _parent = null;
        }

        internal virtual void CopyTo(Transform copy)
        {
            copy.localPosition = localPosition;
            copy.localScale = localScale;
            copy.localEulerAngles = localEulerAngles;
        }

        private static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);

        public Rect rect
        {
            get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); }
        }

        internal override void CopyTo(Transform copy)
        {
            base.CopyTo(copy);
            var rectCopy = (RectTransform)copy;
            rectCopy.sizeDelta = sizeDelta;
        }
    }
}
