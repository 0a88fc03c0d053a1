/*
 * Generated uFrame base view for a hex block piece. When the HexaBlockItemViewModel is
 * initialized, inspector-set fields, each mirroring a view model property, are copied into it, and
 * referenced views are converted to their view models. Bind then mirrors the model's Tiles
 * collection as child views under _TilesParent, calling TilesCreateView, TilesAdded and
 * TilesRemoved, which subclasses override. The Execute methods raise the model's commands: each
 * fills in Sender and pushes the command onto the matching stream.
 */
namespace MatchThree {
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using UnityEngine;
    using UnityEngine.Serialization;
    using sysdec = System.Diagnostics;
    using UnityObject = UnityEngine.Object;
    
    public class HexaBlockItemViewBase : ViewBase {
        
        /// <summary>
        /// Initial values for view model properties, applied once in InitializeViewModel; they are
        /// hidden in the inspector and grouped by UFGroup.
        /// </summary>
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public bool _Active;
        
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public bool _Display;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public bool _IsSelecting;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _nRotate;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public bool _IsDragging;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public HexaBlockItem _Descriptor;
        
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public int _Color;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public ViewBase _Slot;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public HexaPoint _Point;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public ViewBase _RootTile;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _IsHinting;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public HexaPoint _SpawnPoint;
        
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public ViewBase _View;
        
        /// <summary>
        /// Parent transform for tile child views; FormerlySerializedAs keeps values saved under the
        /// older lowercase name.
        /// </summary>
        [HideInInspector]
        [FormerlySerializedAs("_Tilesparent")]
        [SerializeField]
        [UFGroup("Tiles")]
        protected Transform _TilesParent;
        
        /// <summary>
        /// Passed through to BindToViewCollection as its view-first flag.
        /// </summary>
        [SerializeField]
        [UFGroup("Tiles")]
        [HideInInspector]
        [FormerlySerializedAs("_TilesviewFirst")]
        protected bool _TilesViewFirst;
        
        /// <summary>
        /// When false, Bind skips the Tiles collection binding entirely, so no tile views are
        /// created or removed.
        /// </summary>
        [UFToggleGroup("Tiles")]
        [HideInInspector]
        public bool _BindTiles = true;
        
        /// <summary>
        /// No custom identifier; the base default is used.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Tells uFrame which view model type this view needs.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(HexaBlockItemViewModel);
            }
        }
        
        /// <summary>
        /// Typed access to the bound model. This is an explicit cast, so a model of another type
        /// throws InvalidCastException.
        /// </summary>
        public HexaBlockItemViewModel HexaBlockItem {
            get {
                return ((HexaBlockItemViewModel)(this.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            HexaBlockItemViewModel casted = ((HexaBlockItemViewModel)(model));
            casted.Active = this._Active;
            casted.Display = this._Display;
            casted.IsSelecting = this._IsSelecting;
            casted.nRotate = this._nRotate;
            casted.IsDragging = this._IsDragging;
            casted.Descriptor = this._Descriptor;
            casted.Color = this._Color;
            // Slot
            casted.Slot = (this._Slot == null) ? (default(HexaItemSlotViewModel)) : (uFrame.MVVM.Services.ViewService.FetchViewModel(this._Slot) as HexaItemSlotViewModel);
            casted.Point = this._Point;
            // Root Tile
            casted.RootTile = (this._RootTile == null) ? (default(HexaBlockTileViewModel)) : (uFrame.MVVM.Services.ViewService.FetchViewModel(this._RootTile) as HexaBlockTileViewModel);
            casted.IsHinting = this._IsHinting;
            casted.SpawnPoint = this._SpawnPoint;
            // View is copied as the ViewBase itself, not converted to a model.
            casted.View = this._View;
        }
        
        public override void Bind() {
            base.Bind();
            if ((this._BindTiles == true)) {
                // Each Tiles model gets a view from TilesCreateView, placed under _TilesParent,
                // and TilesAdded and TilesRemoved are called as the collection changes.
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<HexaBlockTileViewModel>(this, this.HexaBlockItem.Tiles, TilesCreateView, TilesAdded, TilesRemoved, _TilesParent, _TilesViewFirst);
            }
        }
        
        public virtual uFrame.MVVM.ViewBase TilesCreateView(uFrame.MVVM.ViewModel viewModel) {
            // Default creation delegates to InstantiateView; override to supply a different view.
            return this.InstantiateView(viewModel);
        }
        
        /// <summary>
        /// Empty hooks; HexaBlockItemView overrides TilesAdded.
        /// </summary>
        public virtual void TilesAdded(uFrame.MVVM.ViewBase view) {
        }
        
        public virtual void TilesRemoved(uFrame.MVVM.ViewBase view) {
        }
        
        /// <summary>
        /// Parameterless overload that builds a fresh command and publishes it with this view's
        /// model as Sender.
        /// </summary>
        public virtual void ExecuteHB_Rotate() {
            HB_RotateCommand command = new HB_RotateCommand();
            command.Sender = this.HexaBlockItem;
            this.HexaBlockItem.HB_Rotate.OnNext(command);
        }
        
        /// <summary>
        /// Overloads taking a command reuse the caller's object, overwriting its Sender before
        /// publishing.
        /// </summary>
        public virtual void ExecuteHB_ShowPlaceScore(HB_ShowPlaceScoreCommand command) {
            command.Sender = this.HexaBlockItem;
            this.HexaBlockItem.HB_ShowPlaceScore.OnNext(command);
        }
        
        public virtual void ExecuteHB_Rotate(HB_RotateCommand command) {
            command.Sender = this.HexaBlockItem;
            this.HexaBlockItem.HB_Rotate.OnNext(command);
        }
        
        public virtual void ExecuteHB_MoveBack(HB_MoveBackCommand command) {
            command.Sender = this.HexaBlockItem;
            this.HexaBlockItem.HB_MoveBack.OnNext(command);
        }
        
        /// <summary>
        /// Overloads taking a value wrap it as Argument. For example, ExecuteHB_ShowPlaceScore(30)
        /// publishes a command whose Argument is 30, which HexaBlockItemView shows as "+30".
        /// </summary>
        public virtual void ExecuteHB_ShowPlaceScore(int arg) {
            HB_ShowPlaceScoreCommand command = new HB_ShowPlaceScoreCommand();
            command.Sender = this.HexaBlockItem;
            command.Argument = arg;
            this.HexaBlockItem.HB_ShowPlaceScore.OnNext(command);
        }
        
        /// <summary>
        /// The Vector3 becomes the drop position that HexaBlockItemView reads under DragParent
        /// before moving the piece home.
        /// </summary>
        public virtual void ExecuteHB_MoveBack(UnityEngine.Vector3 arg) {
            HB_MoveBackCommand command = new HB_MoveBackCommand();
            command.Sender = this.HexaBlockItem;
            command.Argument = arg;
            this.HexaBlockItem.HB_MoveBack.OnNext(command);
        }
    }
}
