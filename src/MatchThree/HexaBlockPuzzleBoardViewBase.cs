/*
 * Connects a hexagonal block-puzzle board view model to Unity scene objects. Inspector fields seed
 * the model's plain properties, nine model collections are mirrored as child views, and actions
 * are forwarded to the model as command objects. InitializeViewModel copies the serialized values
 * into the model it is given. Bind then runs the base Bind and attaches each collection whose
 * toggle is on, passing the overridable CreateView, Added and Removed methods as callbacks. Every
 * Execute method sets the board model as the command's Sender and pushes the command into the
 * model's matching signal, so all of them reach the model through the HexaBlockPuzzleBoard cast.
 */
namespace MatchThree
{
    using MatchThree;
    using System;
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    
    
    /// <summary>
    /// Every member is virtual or overridable, so a subclass can replace any collection callback or
    /// Execute method. The fields below are hidden from Unity's default inspector and tagged with
    /// uFrame group names.
    /// </summary>
    public class HexaBlockPuzzleBoardViewBase : ViewBase
    {
        
        /// <summary>
        /// Copied into the model's BoardSize by InitializeViewModel; this class reads it nowhere
        /// else.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public Vector2 _BoardSize;
        
        /// <summary>
        /// Holds a scene view, not a model. InitializeViewModel resolves it to that view's model
        /// before storing it as DraggingItem.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public ViewBase _DraggingItem;
        
        /// <summary>
        /// Copied unchanged into the model's CurrentSkill at initialization.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public HexaSkillEnum _CurrentSkill;
        
        /// <summary>
        /// Passed to the model's HintMap by reference, so after initialization the model and this
        /// field point at the same array.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public int[,] _HintMap;
        
        /// <summary>
        /// Resolved the same way as _DraggingItem and stored as the model's DragItemShadow.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public ViewBase _DragItemShadow;
        
        /// <summary>
        /// Each collection below has the same three fields: a toggle that decides whether Bind
        /// attaches it, a parent Transform, and a viewFirst flag, both handed to the binding call.
        /// All toggles start as true, so every collection is bound unless one is switched off.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("Items")]
        public bool _BindItems = true;
        
        /// <summary>
        /// Passed as the parent argument of the Items binding. FormerlySerializedAs lets Unity load
        /// a value saved under the lower-case field name.
        /// </summary>
        [UFGroup("Items")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Itemsparent")]
        protected Transform _ItemsParent;
        
        /// <summary>
        /// Passed as the last argument of the Items binding; this class does nothing else with it.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UFGroup("Items")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ItemsviewFirst")]
        protected bool _ItemsViewFirst;
        
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("Tiles")]
        public bool _BindTiles = true;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("Tiles")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Tilesparent")]
        protected Transform _TilesParent;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("Tiles")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_TilesviewFirst")]
        protected bool _TilesViewFirst;
        
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("HintTiles")]
        public bool _BindHintTiles = true;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("HintTiles")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HintTilesparent")]
        protected Transform _HintTilesParent;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("HintTiles")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_HintTilesviewFirst")]
        protected bool _HintTilesViewFirst;
        
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("BgTiles")]
        public bool _BindBgTiles = true;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("BgTiles")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_BgTilesparent")]
        protected Transform _BgTilesParent;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("BgTiles")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_BgTilesviewFirst")]
        protected bool _BgTilesViewFirst;
        
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("ShadowTiles")]
        public bool _BindShadowTiles = true;
        
        [UFGroup("ShadowTiles")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ShadowTilesparent")]
        protected Transform _ShadowTilesParent;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("ShadowTiles")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ShadowTilesviewFirst")]
        protected bool _ShadowTilesViewFirst;
        
        /// <summary>
        /// Slots is the only collection bound with HexaItemSlotViewModel. Items uses
        /// HexaBlockItemViewModel, and the other seven collections use HexaBlockTileViewModel.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("Slots")]
        public bool _BindSlots = true;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("Slots")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Slotsparent")]
        protected Transform _SlotsParent;
        
        [UFGroup("Slots")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_SlotsviewFirst")]
        protected bool _SlotsViewFirst;
        
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("SpawnBgTiles")]
        public bool _BindSpawnBgTiles = true;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("SpawnBgTiles")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_SpawnBgTilesparent")]
        protected Transform _SpawnBgTilesParent;
        
        [UFGroup("SpawnBgTiles")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_SpawnBgTilesviewFirst")]
        protected bool _SpawnBgTilesViewFirst;
        
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("BgTiles2")]
        public bool _BindBgTiles2 = true;
        
        [UFGroup("BgTiles2")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_BgTiles2parent")]
        protected Transform _BgTiles2Parent;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("BgTiles2")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_BgTiles2viewFirst")]
        protected bool _BgTiles2ViewFirst;
        
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("BgTiles3")]
        public bool _BindBgTiles3 = true;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("BgTiles3")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_BgTiles3parent")]
        protected Transform _BgTiles3Parent;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("BgTiles3")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_BgTiles3viewFirst")]
        protected bool _BgTiles3ViewFirst;

        /// <summary>
        /// Returns the base value unchanged, which leaves a subclass free to override it again.
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Names the model type this view expects. HexaBlockPuzzleBoard casts ViewModelObject to
        /// this same type, so the two must be changed together.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(HexaBlockPuzzleBoardViewModel);
            }
        }
        
        /// <summary>
        /// Uses an explicit cast. A model of another type throws InvalidCastException; a null model
        /// returns null, and the first member access on it then throws NullReferenceException.
        /// </summary>
        public HexaBlockPuzzleBoardViewModel HexaBlockPuzzleBoard
        {
            get
            {
                return ((HexaBlockPuzzleBoardViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Runs the base first, then copies each serialized field onto the model. The cast on the
        /// next lines throws if model is not a HexaBlockPuzzleBoardViewModel.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            HexaBlockPuzzleBoardViewModel viewModel = ((HexaBlockPuzzleBoardViewModel)(model));
            viewModel.BoardSize = this._BoardSize;
            // FetchViewModel is called only when a view is assigned. The as cast turns a model of
            // any other type into null instead of throwing, so DraggingItem can end up null even
            // when the field is set.
            viewModel.DraggingItem = (_DraggingItem != null ? uFrame.MVVM.Services.ViewService.FetchViewModel(this._DraggingItem) as HexaBlockItemViewModel : null);
            viewModel.CurrentSkill = this._CurrentSkill;
            viewModel.HintMap = this._HintMap;
            viewModel.DragItemShadow = (_DragItemShadow != null ? uFrame.MVVM.Services.ViewService.FetchViewModel(this._DragItemShadow) as HexaBlockItemViewModel : null);
        }
        
        /// <summary>
        /// Calls base.Bind before reading any collection. Each block below stands alone, so
        /// switching off one toggle leaves only that collection without views from this class.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (this._BindItems) {
                // The binding receives ItemsCreateView to build a view for each model, ItemsAdded
                // and ItemsRemoved as callbacks, and the Items parent and viewFirst fields. The
                // eight blocks after it have the same shape, each with its own collection,
                // callbacks and fields.
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<HexaBlockItemViewModel>(this, this.HexaBlockPuzzleBoard.Items, this.ItemsCreateView, this.ItemsAdded, this.ItemsRemoved, this._ItemsParent, this._ItemsViewFirst);
            }
            if (this._BindTiles) {
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<HexaBlockTileViewModel>(this, this.HexaBlockPuzzleBoard.Tiles, this.TilesCreateView, this.TilesAdded, this.TilesRemoved, this._TilesParent, this._TilesViewFirst);
            }
            if (this._BindHintTiles) {
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<HexaBlockTileViewModel>(this, this.HexaBlockPuzzleBoard.HintTiles, this.HintTilesCreateView, this.HintTilesAdded, this.HintTilesRemoved, this._HintTilesParent, this._HintTilesViewFirst);
            }
            if (this._BindBgTiles) {
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<HexaBlockTileViewModel>(this, this.HexaBlockPuzzleBoard.BgTiles, this.BgTilesCreateView, this.BgTilesAdded, this.BgTilesRemoved, this._BgTilesParent, this._BgTilesViewFirst);
            }
            if (this._BindShadowTiles) {
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<HexaBlockTileViewModel>(this, this.HexaBlockPuzzleBoard.ShadowTiles, this.ShadowTilesCreateView, this.ShadowTilesAdded, this.ShadowTilesRemoved, this._ShadowTilesParent, this._ShadowTilesViewFirst);
            }
            if (this._BindSlots) {
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<HexaItemSlotViewModel>(this, this.HexaBlockPuzzleBoard.Slots, this.SlotsCreateView, this.SlotsAdded, this.SlotsRemoved, this._SlotsParent, this._SlotsViewFirst);
            }
            if (this._BindSpawnBgTiles) {
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<HexaBlockTileViewModel>(this, this.HexaBlockPuzzleBoard.SpawnBgTiles, this.SpawnBgTilesCreateView, this.SpawnBgTilesAdded, this.SpawnBgTilesRemoved, this._SpawnBgTilesParent, this._SpawnBgTilesViewFirst);
            }
            if (this._BindBgTiles2) {
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<HexaBlockTileViewModel>(this, this.HexaBlockPuzzleBoard.BgTiles2, this.BgTiles2CreateView, this.BgTiles2Added, this.BgTiles2Removed, this._BgTiles2Parent, this._BgTiles2ViewFirst);
            }
            if (this._BindBgTiles3) {
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<HexaBlockTileViewModel>(this, this.HexaBlockPuzzleBoard.BgTiles3, this.BgTiles3CreateView, this.BgTiles3Added, this.BgTiles3Removed, this._BgTiles3Parent, this._BgTiles3ViewFirst);
            }
        }
        
        /// <summary>
        /// Default builder for Items views: it returns InstantiateView(viewModel). All nine
        /// CreateView methods have this same body, so overriding one changes how views are built
        /// for that collection only.
        /// </summary>
        public virtual ViewBase ItemsCreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }
        
        /// <summary>
        /// Empty, but passed to the Items binding as its added callback, so an override in a
        /// subclass runs from that binding. Every Added and Removed method below is an empty
        /// callback of this kind for its own collection.
        /// </summary>
        public virtual void ItemsAdded(ViewBase view)
        {
        }
        
        public virtual void ItemsRemoved(ViewBase view)
        {
        }
        
        public virtual ViewBase TilesCreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }
        
        public virtual void TilesAdded(ViewBase view)
        {
        }
        
        public virtual void TilesRemoved(ViewBase view)
        {
        }
        
        public virtual ViewBase HintTilesCreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }
        
        public virtual void HintTilesAdded(ViewBase view)
        {
        }
        
        public virtual void HintTilesRemoved(ViewBase view)
        {
        }
        
        public virtual ViewBase BgTilesCreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }
        
        public virtual void BgTilesAdded(ViewBase view)
        {
        }
        
        public virtual void BgTilesRemoved(ViewBase view)
        {
        }
        
        public virtual ViewBase ShadowTilesCreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }
        
        public virtual void ShadowTilesAdded(ViewBase view)
        {
        }
        
        public virtual void ShadowTilesRemoved(ViewBase view)
        {
        }
        
        /// <summary>
        /// Builds the views for Slots, the only collection whose models are HexaItemSlotViewModel.
        /// </summary>
        public virtual ViewBase SlotsCreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }
        
        public virtual void SlotsAdded(ViewBase view)
        {
        }
        
        public virtual void SlotsRemoved(ViewBase view)
        {
        }
        
        public virtual ViewBase SpawnBgTilesCreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }
        
        public virtual void SpawnBgTilesAdded(ViewBase view)
        {
        }
        
        public virtual void SpawnBgTilesRemoved(ViewBase view)
        {
        }
        
        public virtual ViewBase BgTiles2CreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }
        
        public virtual void BgTiles2Added(ViewBase view)
        {
        }
        
        public virtual void BgTiles2Removed(ViewBase view)
        {
        }
        
        /// <summary>
        /// The last CreateView, for BgTiles3; its views go under _BgTiles3Parent.
        /// </summary>
        public virtual ViewBase BgTiles3CreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }
        
        public virtual void BgTiles3Added(ViewBase view)
        {
        }
        
        public virtual void BgTiles3Removed(ViewBase view)
        {
        }
        
        /// <summary>
        /// Parameterless form: creates a new HB_SpawnCommand, sets its Sender to the board model
        /// and pushes it into the model's HB_Spawn signal with OnNext. The other parameterless
        /// Execute methods, through ExecuteGB_Lose, follow the same pattern with their own command
        /// class and signal.
        /// </summary>
        public virtual void ExecuteHB_Spawn()
        {
            HB_SpawnCommand command = new HB_SpawnCommand();
            command.Sender = HexaBlockPuzzleBoard;
            this.HexaBlockPuzzleBoard.HB_Spawn.OnNext(command);
        }
        
        public virtual void ExecuteHB_Test()
        {
            HB_TestCommand command = new HB_TestCommand();
            command.Sender = HexaBlockPuzzleBoard;
            this.HexaBlockPuzzleBoard.HB_Test.OnNext(command);
        }
        
        public virtual void ExecuteHB_Undo()
        {
            HB_UndoCommand command = new HB_UndoCommand();
            command.Sender = HexaBlockPuzzleBoard;
            this.HexaBlockPuzzleBoard.HB_Undo.OnNext(command);
        }
        
        public virtual void ExecuteHB_WaitToHint()
        {
            HB_WaitToHintCommand command = new HB_WaitToHintCommand();
            command.Sender = HexaBlockPuzzleBoard;
            this.HexaBlockPuzzleBoard.HB_WaitToHint.OnNext(command);
        }
        
        /// <summary>
        /// GB_ commands take the same path as HB_ commands; only the command class and the target
        /// signal differ.
        /// </summary>
        public virtual void ExecuteGB_Init()
        {
            GB_InitCommand command = new GB_InitCommand();
            command.Sender = HexaBlockPuzzleBoard;
            this.HexaBlockPuzzleBoard.GB_Init.OnNext(command);
        }
        
        public virtual void ExecuteGB_Clear()
        {
            GB_ClearCommand command = new GB_ClearCommand();
            command.Sender = HexaBlockPuzzleBoard;
            this.HexaBlockPuzzleBoard.GB_Clear.OnNext(command);
        }
        
        public virtual void ExecuteGB_DoHint()
        {
            GB_DoHintCommand command = new GB_DoHintCommand();
            command.Sender = HexaBlockPuzzleBoard;
            this.HexaBlockPuzzleBoard.GB_DoHint.OnNext(command);
        }
        
        public virtual void ExecuteGB_Win()
        {
            GB_WinCommand command = new GB_WinCommand();
            command.Sender = HexaBlockPuzzleBoard;
            this.HexaBlockPuzzleBoard.GB_Win.OnNext(command);
        }
        
        public virtual void ExecuteGB_Lose()
        {
            GB_LoseCommand command = new GB_LoseCommand();
            command.Sender = HexaBlockPuzzleBoard;
            this.HexaBlockPuzzleBoard.GB_Lose.OnNext(command);
        }
        
        /// <summary>
        /// Overloads that take a ready-made command overwrite its Sender with the board model, so
        /// any Sender the caller set is lost. Other fields the caller filled in are passed on,
        /// since this code does not touch them.
        /// </summary>
        public virtual void ExecuteHB_Spawn(HB_SpawnCommand command)
        {
            command.Sender = HexaBlockPuzzleBoard;
            this.HexaBlockPuzzleBoard.HB_Spawn.OnNext(command);
        }
        
        /// <summary>
        /// HB_DragOn and HB_PlaceOn have no parameterless form. Callers pass either a built command
        /// or a Point, using the two overloads at the end of the class.
        /// </summary>
        public virtual void ExecuteHB_DragOn(HB_DragOnCommand command)
        {
            command.Sender = HexaBlockPuzzleBoard;
            this.HexaBlockPuzzleBoard.HB_DragOn.OnNext(command);
        }
        
        public virtual void ExecuteHB_PlaceOn(HB_PlaceOnCommand command)
        {
            command.Sender = HexaBlockPuzzleBoard;
            this.HexaBlockPuzzleBoard.HB_PlaceOn.OnNext(command);
        }
        
        public virtual void ExecuteHB_Test(HB_TestCommand command)
        {
            command.Sender = HexaBlockPuzzleBoard;
            this.HexaBlockPuzzleBoard.HB_Test.OnNext(command);
        }
        
        public virtual void ExecuteHB_Undo(HB_UndoCommand command)
        {
            command.Sender = HexaBlockPuzzleBoard;
            this.HexaBlockPuzzleBoard.HB_Undo.OnNext(command);
        }
        
        public virtual void ExecuteHB_WaitToHint(HB_WaitToHintCommand command)
        {
            command.Sender = HexaBlockPuzzleBoard;
            this.HexaBlockPuzzleBoard.HB_WaitToHint.OnNext(command);
        }
        
        /// <summary>
        /// If HexaBlockPuzzleBoard is null, Sender is set to null and the GB_Init access on the
        /// next line throws NullReferenceException; every Execute method behaves this way.
        /// </summary>
        public virtual void ExecuteGB_Init(GB_InitCommand command)
        {
            command.Sender = HexaBlockPuzzleBoard;
            this.HexaBlockPuzzleBoard.GB_Init.OnNext(command);
        }
        
        public virtual void ExecuteGB_Clear(GB_ClearCommand command)
        {
            command.Sender = HexaBlockPuzzleBoard;
            this.HexaBlockPuzzleBoard.GB_Clear.OnNext(command);
        }
        
        public virtual void ExecuteGB_DoHint(GB_DoHintCommand command)
        {
            command.Sender = HexaBlockPuzzleBoard;
            this.HexaBlockPuzzleBoard.GB_DoHint.OnNext(command);
        }
        
        public virtual void ExecuteGB_Win(GB_WinCommand command)
        {
            command.Sender = HexaBlockPuzzleBoard;
            this.HexaBlockPuzzleBoard.GB_Win.OnNext(command);
        }
        
        public virtual void ExecuteGB_Lose(GB_LoseCommand command)
        {
            command.Sender = HexaBlockPuzzleBoard;
            this.HexaBlockPuzzleBoard.GB_Lose.OnNext(command);
        }
        
        /// <summary>
        /// Wraps the point as the command's Argument. For a Point p, the HB_DragOn signal receives
        /// a new command whose Sender is the board model and whose Argument is p.
        /// </summary>
        public virtual void ExecuteHB_DragOn(Point arg)
        {
            HB_DragOnCommand command = new HB_DragOnCommand();
            command.Sender = HexaBlockPuzzleBoard;
            command.Argument = arg;
            this.HexaBlockPuzzleBoard.HB_DragOn.OnNext(command);
        }
        
        /// <summary>
        /// Wraps the point the same way and sends the command to HB_PlaceOn instead.
        /// </summary>
        public virtual void ExecuteHB_PlaceOn(Point arg)
        {
            HB_PlaceOnCommand command = new HB_PlaceOnCommand();
            command.Sender = HexaBlockPuzzleBoard;
            command.Argument = arg;
            this.HexaBlockPuzzleBoard.HB_PlaceOn.OnNext(command);
        }
    }
}
