/*
 * Root view for JewelsPopRootViewModel, extending GameRootViewBase. InitializeViewModel copies the
 * inspector's starting Score and Coin into the view model. The invokers publish JP_Undo and
 * JP_Continue commands on the model's signals with Sender set to the bound view model. The view
 * also exposes an ArcadeCalBonusComponent on the same GameObject, obtained through EnsureComponent
 * when none is assigned.
 */
using System;
using MatchThree;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;

namespace MatchThree { 
    /// <summary>
    /// A JewelsPopRoot view
    /// </summary>
    public class JewelsPopRootViewBase : GameRootViewBase {
    	
    	
     	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public int _Score;	
     	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public int _Coin;	
        
        #region Unity Editor Fields
    	[SerializeField]
    	private ArcadeCalBonusComponent _ArcadeCalBonusComponent; 	
        #endregion
        #region Initialize
        
        public override void Bind() {
        	base.Bind();
        }
        
        #endregion
        #region Properties
        /// <summary>
        /// Returns a fixed identifier rather than the base default, so this view reports
        /// "JewelsPopRoot".
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return "JewelsPopRoot";   
            }
        }
        /// <summary>
        /// The type of ViewModel that this view is bound to
        /// </summary>
        public override Type ViewModelType {
            get { return typeof(JewelsPopRootViewModel); }
        }
        
        public JewelsPopRootViewModel JewelsPopRoot{
            get { return (JewelsPopRootViewModel)ViewModelObject; }
        }
        
        public virtual ArcadeCalBonusComponent ArcadeCalBonusComponent {
            // Uses the serialized reference when it is set. Otherwise it calls EnsureComponent on
            // this GameObject and caches the result in the field, so the lookup runs only once.
            get {return _ArcadeCalBonusComponent ?? (_ArcadeCalBonusComponent = this.gameObject.EnsureComponent<ArcadeCalBonusComponent>()); }
        }
        
    
        #endregion
        #region Overrides
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var viewModel = (JewelsPopRootViewModel) model;
    	    viewModel.Score = _Score;
    	    viewModel.Coin = _Coin;
        }
    	
        #endregion
        #region Command Invokes
    	
    	public virtual void ExecuteJP_Undo() {
    	    
    	    
    	    JewelsPopRoot.JP_Undo.OnNext(new JP_UndoCommand()
    	    {Sender = this.JewelsPopRoot});
    	}
    	public virtual void ExecuteJP_Undo(JP_UndoCommand command) {
    	    
    	
    	    command.Sender = this.JewelsPopRoot;
    	    JewelsPopRoot.JP_Undo.OnNext(command);
    	}
    	public virtual void ExecuteJP_Continue(JP_ContinueCommand command) {
    	
    	    command.Sender = this.JewelsPopRoot;
    	    JewelsPopRoot.JP_Continue.OnNext(command);
    	}
    	/// <summary>
    	/// Wraps the save object as the command's Argument and passes that JewelsPopArcadeSave
    	/// through unchanged, alongside Sender.
    	/// </summary>
    	public virtual void ExecuteJP_Continue(JewelsPopArcadeSave arg) {
    	    
    	    JewelsPopRoot.JP_Continue.OnNext(new JP_ContinueCommand()
    	    {Sender = this.JewelsPopRoot,Argument = arg});
    	}
    	#endregion
    	
        
        
    }
}
