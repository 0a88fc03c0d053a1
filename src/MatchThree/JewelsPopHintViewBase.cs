/*
 * A view for JewelsPopHintViewModel whose only model data is a serialized list of Point values.
 * InitializeViewModel hands that list to the new view model's Points property. Bind adds nothing
 * beyond the base binding, and there are no commands to invoke.
 */
using System;
using System.Collections.Generic;
using MatchThree;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;

namespace MatchThree { 
    /// <summary>
    /// A JewelsPopHint view
    /// </summary>
    public class JewelsPopHintViewBase : ViewBase {
    	
    	
     	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public List<Point> _Points;	
        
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
            get { return typeof(JewelsPopHintViewModel); }
        }
        
        public JewelsPopHintViewModel JewelsPopHint{
            get { return (JewelsPopHintViewModel)ViewModelObject; }
        }
        
    
        #endregion
        #region Overrides
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var viewModel = (JewelsPopHintViewModel) model;
    	    // Passes the list reference as is, so the view model's Points and this field refer to
    	    // the same list object.
    	    viewModel.Points = _Points;
        }
    	
        #endregion
        #region Command Invokes
    	#endregion
    	
        
        
    }
}
