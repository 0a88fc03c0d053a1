/*
 * Inspector-backed view for JewelsPopItemViewModel. InitializeViewModel copies the ten serialized
 * fields into the view model's matching properties: position, color, skill, flags, id, a Transform
 * and an ItemState. The JP_ItemBurst invokers publish a command on the model's signal with Sender
 * set to the bound view model. They either update a command the caller built or wrap an int
 * argument. Bind adds nothing beyond the base binding.
 */
using System;
using MatchThree;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;

namespace MatchThree { 
    /// <summary>
    /// A JewelsPopItem view
    /// </summary>
    public class JewelsPopItemViewBase : ViewBase {
    	
    	
     	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public Point _Point;	
     	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public int _Color;	
     	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public bool _IsSelecting;	
     	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public int _Skill;	
     	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public bool _Active;	
     	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public bool _Display;	
     	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public int _Id;	
     	/// <summary>
     	/// A Transform reference handed to the view model as is. It is not part of the view model's
     	/// serialized state.
     	/// </summary>
     	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public Transform _View;	
     	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public bool _IsTweening;	
     	/// <summary>
     	/// Enum value copied directly into the view model's State, which the view model stores as
     	/// an int when serializing.
     	/// </summary>
     	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public ItemState _State;	
        
        #region Initialize
        
        public override void Bind() {
        	base.Bind();
        }
        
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
            get { return typeof(JewelsPopItemViewModel); }
        }
        
        public JewelsPopItemViewModel JewelsPopItem{
            get { return (JewelsPopItemViewModel)ViewModelObject; }
        }
        
    
        #endregion
        #region Overrides
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var viewModel = (JewelsPopItemViewModel) model;
    	    viewModel.Point = _Point;
    	    viewModel.Color = _Color;
    	    viewModel.IsSelecting = _IsSelecting;
    	    viewModel.Skill = _Skill;
    	    viewModel.Active = _Active;
    	    viewModel.Display = _Display;
    	    viewModel.Id = _Id;
    	    viewModel.View = _View;
    	    viewModel.IsTweening = _IsTweening;
    	    viewModel.State = _State;
        }
    	
        #endregion
        #region Command Invokes
    	
    	public virtual void ExecuteJP_ItemBurst(JP_ItemBurstCommand command) {
    	
    	    // Sender is overwritten, so subscribers always see the view model bound to this view,
    	    // whatever the caller put there.
    	    command.Sender = this.JewelsPopItem;
    	    JewelsPopItem.JP_ItemBurst.OnNext(command);
    	}
    	
    	/// <summary>
    	/// Example: ExecuteJP_ItemBurst(3) publishes a new command with Argument 3 and Sender set
    	/// to JewelsPopItem.
    	/// </summary>
    	public virtual void ExecuteJP_ItemBurst(int arg) {
    	    
    	    JewelsPopItem.JP_ItemBurst.OnNext(new JP_ItemBurstCommand()
    	    {Sender = this.JewelsPopItem,Argument = arg});
    	}
    	#endregion
    	
        
        
    }
}
