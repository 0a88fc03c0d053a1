/*
 * Holds the inspector-set starting values and collection bindings for a board view bound to
 * JewelsPopBoardViewModel. When the framework builds the view model, InitializeViewModel copies
 * the serialized fields into it and resolves the two view references to their view models. Bind
 * then links the model's Items and Tiles collections to child views, each only when its toggle is
 * on. Each collection has creation and add/remove hooks that subclasses can override. The Execute
 * methods publish a command on the matching signal of the bound view model, always with Sender set
 * to that view model.
 */
using System;
using MatchThree;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;

namespace MatchThree { 
    /// <summary>
    /// A JewelsPopBoard view
    /// </summary>
    public class JewelsPopBoardViewBase : ViewBase {
    	
    	
     	/// <summary>
     	/// Starting board size, copied into the view model by InitializeViewModel. The fields in
     	/// this group are hidden in the inspector but still serialized.
     	/// </summary>
     	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public Vector2 _BoardSize;	
     	/// <summary>
     	/// This holds a view, not a view model. InitializeViewModel looks up its view model through
     	/// ViewService and keeps it only if it is a JewelsPopItemViewModel.
     	/// </summary>
     	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public ViewBase _CurrentItem;	
     	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public int _HintStep;	
     	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public ViewBase _Hint;	
        
        #region Unity Editor Fields
    	/// <summary>
    	/// Parent Transform and view-first flag passed straight to BindToViewCollection for Items.
    	/// FormerlySerializedAs keeps values saved under the older field names.
    	/// </summary>
    	[UFGroup("Items")]
    	[SerializeField]
    	[HideInInspector]
    	[FormerlySerializedAs("_Itemsparent")]
    	protected Transform _ItemsParent; 	
    	[UFGroup("Items")]
    	[SerializeField]
    	[HideInInspector]
    	[FormerlySerializedAs("_ItemsviewFirst")]
    	protected bool _ItemsViewFirst;
    	[UFGroup("Tiles")]
    	[SerializeField]
    	[HideInInspector]
    	[FormerlySerializedAs("_Tilesparent")]
    	protected Transform _TilesParent; 	
    	[UFGroup("Tiles")]
    	[SerializeField]
    	[HideInInspector]
    	[FormerlySerializedAs("_TilesviewFirst")]
    	protected bool _TilesViewFirst;	
    	/// <summary>
    	/// When false, Bind skips the Items collection binding entirely, so no views are made for
    	/// the view model's Items.
    	/// </summary>
    	[UFToggleGroup("Items")]
    	[HideInInspector]
        public bool _BindItems = true;
    	[UFToggleGroup("Tiles")]
    	[HideInInspector]
        public bool _BindTiles = true;
        #endregion
        #region Initialize
        
        /// <summary>
        /// Both collection bindings read their collections through JewelsPopBoard, so a view model
        /// of that type must already be attached when Bind runs.
        /// </summary>
        public override void Bind() {
        	base.Bind();
            if(_BindItems){
                this.BindToViewCollection(JewelsPopBoard.Items, ItemsCreateView, ItemsAdded, ItemsRemoved, _ItemsParent, _ItemsViewFirst);
            }
            if(_BindTiles){
                this.BindToViewCollection(JewelsPopBoard.Tiles, TilesCreateView, TilesAdded, TilesRemoved, _TilesParent, _TilesViewFirst);
            }
        }
        #region Items Collection Handling
        /// <summary>
        /// Default view creation for each view model in Items: InstantiateView builds the view for
        /// it. Override this to build the view some other way.
        /// </summary>
        public virtual ViewBase ItemsCreateView(ViewModel viewModel) {
            return InstantiateView(viewModel);
        }
        
        /// <summary>
        /// Empty hooks that the collection binding calls as item views are added and removed.
        /// Overriding them is how subclasses react to those changes.
        /// </summary>
        public virtual void ItemsAdded(ViewBase view) {
        }
        
        public virtual void ItemsRemoved(ViewBase view) {
        }
        #region Tiles Collection Handling
        public virtual ViewBase TilesCreateView(ViewModel viewModel) {
            return InstantiateView(viewModel);
        }
        
        public virtual void TilesAdded(ViewBase view) {
        }
        
        public virtual void TilesRemoved(ViewBase view) {
        }
        #endregion
        #endregion
        #endregion
        #region Properties
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;   
            }
        }
        /// <summary>
        /// The type of ViewModel that this view is bound to
        /// </summary>
        public override Type ViewModelType {
            get { return typeof(JewelsPopBoardViewModel); }
        }
        
        /// <summary>
        /// Typed access to the bound view model. The cast throws if ViewModelObject is another
        /// view-model type, and it yields null when none is bound.
        /// </summary>
        public JewelsPopBoardViewModel JewelsPopBoard{
            get { return (JewelsPopBoardViewModel)ViewModelObject; }
        }
        
    
        #endregion
        #region Overrides
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            // The hard cast matches the type reported by ViewModelType above.
            var viewModel = (JewelsPopBoardViewModel) model;
    	    viewModel.BoardSize = _BoardSize;
    	    // A null inspector reference gives null. A referenced view whose view model is not a
    	    // JewelsPopItemViewModel also gives null, through the as-cast rather than an
    	    // exception.
    	    viewModel.CurrentItem = _CurrentItem == null ? null : ViewService.FetchViewModel(_CurrentItem) as JewelsPopItemViewModel;
    	    viewModel.HintStep = _HintStep;
    	    viewModel.Hint = _Hint == null ? null : ViewService.FetchViewModel(_Hint) as JewelsPopHintViewModel;
        }
    	
        #endregion
        #region Command Invokes
    	
    	/// <summary>
    	/// The parameterless invokers build a fresh command on each call and set Sender to the
    	/// bound view model before pushing it through the signal's OnNext.
    	/// </summary>
    	public virtual void ExecuteJP_DoUndo() {
    	    
    	    
    	    JewelsPopBoard.JP_DoUndo.OnNext(new JP_DoUndoCommand()
    	    {Sender = this.JewelsPopBoard});
    	}
    	
    	public virtual void ExecuteJP_UpdateBoard() {
    	    
    	    
    	    JewelsPopBoard.JP_UpdateBoard.OnNext(new JP_UpdateBoardCommand()
    	    {Sender = this.JewelsPopBoard});
    	}
    	
    	public virtual void ExecuteGB_Init() {
    	    
    	    
    	    JewelsPopBoard.GB_Init.OnNext(new GB_InitCommand()
    	    {Sender = this.JewelsPopBoard});
    	}
    	
    	public virtual void ExecuteGB_Clear() {
    	    
    	    
    	    JewelsPopBoard.GB_Clear.OnNext(new GB_ClearCommand()
    	    {Sender = this.JewelsPopBoard});
    	}
    	
    	public virtual void ExecuteGB_DoHint() {
    	    
    	    
    	    JewelsPopBoard.GB_DoHint.OnNext(new GB_DoHintCommand()
    	    {Sender = this.JewelsPopBoard});
    	}
    	
    	public virtual void ExecuteGB_Win() {
    	    
    	    
    	    JewelsPopBoard.GB_Win.OnNext(new GB_WinCommand()
    	    {Sender = this.JewelsPopBoard});
    	}
    	
    	public virtual void ExecuteGB_Lose() {
    	    
    	    
    	    JewelsPopBoard.GB_Lose.OnNext(new GB_LoseCommand()
    	    {Sender = this.JewelsPopBoard});
    	}
    	/// <summary>
    	/// The command-taking overloads overwrite any Sender the caller set, so the sender is
    	/// always this view's view model. JP_ClickOn has no parameterless form: it takes either a
    	/// command or a Point.
    	/// </summary>
    	public virtual void ExecuteJP_ClickOn(JP_ClickOnCommand command) {
    	
    	    command.Sender = this.JewelsPopBoard;
    	    JewelsPopBoard.JP_ClickOn.OnNext(command);
    	}
    	public virtual void ExecuteJP_DoUndo(JP_DoUndoCommand command) {
    	
    	    command.Sender = this.JewelsPopBoard;
    	    JewelsPopBoard.JP_DoUndo.OnNext(command);
    	}
    	public virtual void ExecuteJP_UpdateBoard(JP_UpdateBoardCommand command) {
    	
    	    command.Sender = this.JewelsPopBoard;
    	    JewelsPopBoard.JP_UpdateBoard.OnNext(command);
    	}
    	public virtual void ExecuteGB_Init(GB_InitCommand command) {
    	
    	    command.Sender = this.JewelsPopBoard;
    	    JewelsPopBoard.GB_Init.OnNext(command);
    	}
    	public virtual void ExecuteGB_Clear(GB_ClearCommand command) {
    	
    	    command.Sender = this.JewelsPopBoard;
    	    JewelsPopBoard.GB_Clear.OnNext(command);
    	}
    	public virtual void ExecuteGB_DoHint(GB_DoHintCommand command) {
    	
    	    command.Sender = this.JewelsPopBoard;
    	    JewelsPopBoard.GB_DoHint.OnNext(command);
    	}
    	public virtual void ExecuteGB_Win(GB_WinCommand command) {
    	
    	    command.Sender = this.JewelsPopBoard;
    	    JewelsPopBoard.GB_Win.OnNext(command);
    	}
    	public virtual void ExecuteGB_Lose(GB_LoseCommand command) {
    	
    	    command.Sender = this.JewelsPopBoard;
    	    JewelsPopBoard.GB_Lose.OnNext(command);
    	}
    	
    	/// <summary>
    	/// Wraps the Point in a new JP_ClickOnCommand as its Argument, alongside Sender.
    	/// </summary>
    	public virtual void ExecuteJP_ClickOn(Point arg) {
    	    
    	    JewelsPopBoard.JP_ClickOn.OnNext(new JP_ClickOnCommand()
    	    {Sender = this.JewelsPopBoard,Argument = arg});
    	}
    	#endregion
    	
        
        
    }
}
