/*
 * Generated uFrame base view for a piece slot. InitializeViewModel copies the inspector's Active
 * flag and Transform reference into the HexaItemSlotViewModel, and Bind adds nothing to the base.
 */
namespace MatchThree {
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using UnityEngine;
    using sysdec = System.Diagnostics;
    using UnityObject = UnityEngine.Object;
    
    public class HexaItemSlotViewBase : ViewBase {
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public bool _Active;
        
        /// <summary>
        /// A scene Transform handed to the model as is, so the model holds the same object
        /// reference.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public UnityEngine.Transform _Transform;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(HexaItemSlotViewModel);
            }
        }
        
        /// <summary>
        /// Explicit cast of the bound model; a different model type throws InvalidCastException.
        /// </summary>
        public HexaItemSlotViewModel HexaItemSlot {
            get {
                return ((HexaItemSlotViewModel)(this.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            HexaItemSlotViewModel casted = ((HexaItemSlotViewModel)(model));
            casted.Active = this._Active;
            casted.Transform = this._Transform;
        }
        
        public override void Bind() {
            base.Bind();
        }
    }
}
