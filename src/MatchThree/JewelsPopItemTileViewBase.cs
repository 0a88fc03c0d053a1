/*
 * Inspector-backed view for JewelsPopItemTileViewModel. Its three serialized starting values,
 * Active, Point and IsSelecting, are copied into the view model when the framework initializes it.
 * Bind adds nothing beyond the base, and the view exposes no commands.
 */
using System;
using MatchThree;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;

namespace MatchThree { 
    /// <summary>
    /// A JewelsPopItemTile view
    /// </summary>
    public class JewelsPopItemTileViewBase : ViewBase {
    	
    	
     	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public bool _Active;	
     	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public Point _Point;	
     	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public bool _IsSelecting;	
        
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
            get { return typeof(JewelsPopItemTileViewModel); }
        }
        
        public JewelsPopItemTileViewModel JewelsPopItemTile{
            get { return (JewelsPopItemTileViewModel)ViewModelObject; }
        }
        
    
        #endregion
        #region Overrides
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            // The hard cast matches ViewModelType. The assignments use the view model's property
            // setters, which need its Bind to have created the P<> objects.
            var viewModel = (JewelsPopItemTileViewModel) model;
    	    viewModel.Active = _Active;
    	    viewModel.Point = _Point;
    	    viewModel.IsSelecting = _IsSelecting;
        }
    	
        #endregion
        #region Command Invokes
    	#endregion
    	
        
        
    }
}
