/*
 * Unity view bound to MainMenuRootViewModel, with MainMenuRoot as its default identifier. When
 * Bind runs with the screens toggle on, it links the root's Screens collection to child views. One
 * view is built per screen view model and placed under _ScreensParent. ScreensViewFirst is
 * forwarded to the binding. ScreensAdded and ScreensRemoved are empty virtual hooks for
 * subclasses.
 */
using System;
using MatchThree;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.Serialization;

namespace MatchThree
{
    public class MainMenuRootViewBase : ViewBase {
        
        /// <summary>
        /// FormerlySerializedAs keeps values that scenes or prefabs saved under the older field
        /// name.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Screensparent")]
        [SerializeField]
        [UFGroup("Screens")]
        [HideInInspector]
        protected Transform _ScreensParent;
        
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ScreensviewFirst")]
        [SerializeField]
        [UFGroup("Screens")]
        [HideInInspector]
        protected Boolean _ScreensViewFirst;

        [UFToggleGroup("Screens")]
        [HideInInspector]
        public Boolean _BindScreens = true;
        
        public override string DefaultIdentifier {
            get {
                return "MainMenuRoot";
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(MainMenuRootViewModel);
            }
        }
        
        public MainMenuRootViewModel MainMenuRoot {
            get {
                // The explicit cast throws InvalidCastException if the bound view model is of
                // another type.
                return ((MainMenuRootViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }

        public override void Bind() {
            base.Bind();

            // Screens are bound only while this toggle is on; with it off, no child views follow
            // the collection.
            if (this._BindScreens == true)
            {
                this.BindToViewCollection(this.MainMenuRoot.Screens, this.ScreensCreateView, this.ScreensAdded, this.ScreensRemoved, this._ScreensParent, this._ScreensViewFirst);
            }
        }
        
        /// <summary>
        /// Virtual, so a subclass can choose the view per screen; here the view model is handed to
        /// InstantiateView.
        /// </summary>
        public virtual ViewBase ScreensCreateView(ViewModel viewModel) {
            return this.InstantiateView(viewModel);
        }
        
        public virtual void ScreensAdded(ViewBase view) {
        }
        
        public virtual void ScreensRemoved(ViewBase view) {
        }
    }
}
