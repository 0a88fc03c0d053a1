// Replacement for uFrame, written from this game's calls: a component bound by the nearest view above it once that view is bound.
using UnityEngine;

namespace uFrame.MVVM
{
    public class ViewComponent : MonoBehaviour
    {
        internal ViewBase AssignedView;

        public ViewBase View
        {
            get { return AssignedView ?? (AssignedView = NearestView(transform)); }
        }

        public virtual void Bind(ViewBase view)
        {
            AssignedView = view;
        }

        internal static ViewBase NearestView(Transform transform)
        {
            for (var current = transform; current != null; current = current.parent)
            {
                var view = current.GetComponent<ViewBase>();
                if (view != null) return view;
            }
            return null;
        }
    }
}
