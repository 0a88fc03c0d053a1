/*
 * Generated uFrame base view for one tile of a hex block piece. InitializeViewModel copies the
 * inspector fields into the HexaBlockTileViewModel. These include the owning HexaBlockItemView and
 * a plain ViewBase reference, both passed as views rather than converted to models. The Execute
 * methods raise the tile's explode, affect, value-up, eat and merge commands by filling in Sender
 * and pushing each command onto the matching model stream. Bind adds nothing to the base.
 */
namespace MatchThree {
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using UnityEngine;
    using sysdec = System.Diagnostics;
    using UnityObject = UnityEngine.Object;
    
    public class HexaBlockTileViewBase : ViewBase {
        
        /// <summary>
        /// Starting values for the model, applied once during initialization.
        /// </summary>
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public bool _Active;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public bool _Display;
        
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public bool _IsHint;
        
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public HexaPoint _Point;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public int _Value;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public PointAlign _Align;
        
        /// <summary>
        /// Two-dimensional map handed to the model by reference as ParentMap.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public bool[,] _ParentMap;
        
        /// <summary>
        /// View of the owning piece; HexaBlockItemView.TilesAdded also sets the model's ItemView at
        /// runtime.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public HexaBlockItemView _ItemView;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public ViewBase _View;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _Color;
        
        /// <summary>
        /// Base default identifier.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(HexaBlockTileViewModel);
            }
        }
        
        /// <summary>
        /// Explicit cast of the bound model; another model type throws.
        /// </summary>
        public HexaBlockTileViewModel HexaBlockTile {
            get {
                return ((HexaBlockTileViewModel)(this.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            HexaBlockTileViewModel casted = ((HexaBlockTileViewModel)(model));
            casted.Active = this._Active;
            casted.Display = this._Display;
            casted.IsHint = this._IsHint;
            casted.Point = this._Point;
            casted.Value = this._Value;
            casted.Align = this._Align;
            casted.ParentMap = this._ParentMap;
            // ItemView and View are stored as views, unlike the model references fetched through
            // ViewService in the item base view.
            casted.ItemView = this._ItemView;
            casted.View = this._View;
            casted.Color = this._Color;
        }
        
        public override void Bind() {
            base.Bind();
        }
        
        /// <summary>
        /// Parameterless overloads build a new command; those taking a command reuse it and only
        /// overwrite Sender.
        /// </summary>
        public virtual void ExecuteHB_Make7Explode() {
            HB_Make7ExplodeCommand command = new HB_Make7ExplodeCommand();
            command.Sender = this.HexaBlockTile;
            this.HexaBlockTile.HB_Make7Explode.OnNext(command);
        }
        
        public virtual void ExecuteHB_Make7Affect() {
            HB_Make7AffectCommand command = new HB_Make7AffectCommand();
            command.Sender = this.HexaBlockTile;
            this.HexaBlockTile.HB_Make7Affect.OnNext(command);
        }
        
        public virtual void ExecuteHB_ValueUp() {
            HB_ValueUpCommand command = new HB_ValueUpCommand();
            command.Sender = this.HexaBlockTile;
            this.HexaBlockTile.HB_ValueUp.OnNext(command);
        }
        
        public virtual void ExecuteHB_Eat() {
            HB_EatCommand command = new HB_EatCommand();
            command.Sender = this.HexaBlockTile;
            this.HexaBlockTile.HB_Eat.OnNext(command);
        }
        
        /// <summary>
        /// Sender is set to this tile's model so subscribers can see which tile raised the merge.
        /// </summary>
        public virtual void ExecuteHB_MergeTo(HB_MergeToCommand command) {
            command.Sender = this.HexaBlockTile;
            this.HexaBlockTile.HB_MergeTo.OnNext(command);
        }
        
        public virtual void ExecuteHB_Make7Explode(HB_Make7ExplodeCommand command) {
            command.Sender = this.HexaBlockTile;
            this.HexaBlockTile.HB_Make7Explode.OnNext(command);
        }
        
        public virtual void ExecuteHB_Make7Affect(HB_Make7AffectCommand command) {
            command.Sender = this.HexaBlockTile;
            this.HexaBlockTile.HB_Make7Affect.OnNext(command);
        }
        
        public virtual void ExecuteHB_ValueUp(HB_ValueUpCommand command) {
            command.Sender = this.HexaBlockTile;
            this.HexaBlockTile.HB_ValueUp.OnNext(command);
        }
        
        public virtual void ExecuteHB_Eat(HB_EatCommand command) {
            command.Sender = this.HexaBlockTile;
            this.HexaBlockTile.HB_Eat.OnNext(command);
        }
        
        /// <summary>
        /// Wraps the merge input as the command's Argument before publishing on HB_MergeTo.
        /// </summary>
        public virtual void ExecuteHB_MergeTo(MergeInput arg) {
            HB_MergeToCommand command = new HB_MergeToCommand();
            command.Sender = this.HexaBlockTile;
            command.Argument = arg;
            this.HexaBlockTile.HB_MergeTo.OnNext(command);
        }
    }
}
