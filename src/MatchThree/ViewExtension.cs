using uFrame.MVVM;
using UnityEngine;

namespace MatchThree
{
    public static class ViewExtension
    {
        public static bool IsView<TView>(this GameObject gameObject) where TView : ViewBase
        {
            return gameObject.GetComponent<TView>() != null;
        }

        /// <summary>
        /// The view model of the view on the object, or null when there is no view or its view
        /// model is of another type.
        /// </summary>
        public static T GetViewModel<T>(this GameObject gameObject) where T : ViewModel
        {
            var view = gameObject.GetComponent<ViewBase>();
            return view == null ? null : view.ViewModelObject as T;
        }

        public static T GetViewModel<T>(this MonoBehaviour behaviour) where T : ViewModel
        {
            return behaviour == null ? null : behaviour.gameObject.GetViewModel<T>();
        }
    }
}
