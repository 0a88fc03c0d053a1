/*
 * Defines the hint view model's single observable property, Points, a list of Point wrapped in a
 * P<> so bindings are notified when the list is replaced. The P<> is created in Bind, so Points
 * can't be read or set before Bind has run. Read and Write add nothing of their own, so Points is
 * left out of the serialized state.
 */
using System.Collections.Generic;
using MatchThree;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
namespace MatchThree { 
    /// <summary>
    /// A JewelsPopHint viewmodel
    /// </summary>
    public class JewelsPopHintViewModelBase : ViewModel {
     
        #region Members
     	
    	private P<List<Point>> _PointsProperty; 	
        #endregion
        #region Constructors
    
        public JewelsPopHintViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        } 
        #endregion
        #region Public Properties
        public virtual P<List<Point>> PointsProperty {
            get { return _PointsProperty; }
            set { _PointsProperty = value; }
        }
    	/// <summary>
    	/// Goes through PointsProperty, so it throws a NullReferenceException while that property
    	/// object is still unset.
    	/// </summary>
    	public virtual List<Point> Points
    	{
    		get { return PointsProperty.Value; }
    		set { PointsProperty.Value = value; }
    	}
    	
        #endregion
        #region Initialize
        public override void Bind() {
            
            base.Bind();
    		_PointsProperty = new P<List<Point>>(this,"Points");	
        }
        
        #endregion
        #region Commands Invokers
        #endregion
        #region Serialization
    	/// <summary>
    	/// Deserialize the ViewModel
    	/// </summary>
    	public override void Read(ISerializerStream stream)
        {
        	base.Read(stream);
        }
        
    	
    	/// <summary>
    	/// Serialize the ViewModel
    	/// </summary>
    	public override void Write(ISerializerStream stream)
        {
        	base.Write(stream);
        }
        
        #endregion
        #region PropertyListFillers
    	protected override void FillCommands(List<ViewModelCommandInfo> list)
    	{
    	    base.FillCommands(list);
    	}
    
    	protected override void FillProperties(List<ViewModelPropertyInfo> list)
    	{
    	    base.FillProperties(list);
    		list.Add(new ViewModelPropertyInfo(_PointsProperty, false, false, false, false));
    	}
    	
    	#endregion
    	
        
        
    }
}
