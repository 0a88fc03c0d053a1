/*
 * Defines a tile's three observable properties, Active, Point and IsSelecting, each held in a P<>
 * that Bind creates. Plain properties read and write through those wrappers. Read and Write
 * persist only the two bool values, under the keys "Active" and "IsSelecting". Point is neither
 * written nor read, so it is not restored from a stream. Because the accessors dereference the P<>
 * fields, Bind must run before any value is read, set or deserialized.
 */
using System.Collections.Generic;
using MatchThree;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
namespace MatchThree { 
    /// <summary>
    /// A JewelsPopItemTile viewmodel
    /// </summary>
    public class JewelsPopItemTileViewModelBase : ViewModel {
     
        #region Members
     	
    	private P<bool> _ActiveProperty;     
    	private P<Point> _PointProperty;     
    	private P<bool> _IsSelectingProperty; 	
        #endregion
        #region Constructors
    
        public JewelsPopItemTileViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        } 
        #endregion
        #region Public Properties
        /// <summary>
        /// These are replaceable wrapper properties: assigning a new P&lt;&gt; here changes what
        /// the plain Active, Point and IsSelecting accessors read and write.
        /// </summary>
        public virtual P<bool> ActiveProperty {
            get { return _ActiveProperty; }
            set { _ActiveProperty = value; }
        }
        public virtual P<Point> PointProperty {
            get { return _PointProperty; }
            set { _PointProperty = value; }
        }
        public virtual P<bool> IsSelectingProperty {
            get { return _IsSelectingProperty; }
            set { _IsSelectingProperty = value; }
        }
    	public virtual bool Active
    	{
    		get { return ActiveProperty.Value; }
    		set { ActiveProperty.Value = value; }
    	}
    	
    	public virtual Point Point
    	{
    		get { return PointProperty.Value; }
    		set { PointProperty.Value = value; }
    	}
    	
    	public virtual bool IsSelecting
    	{
    		get { return IsSelectingProperty.Value; }
    		set { IsSelectingProperty.Value = value; }
    	}
    	
        #endregion
        #region Initialize
        public override void Bind() {
            
            base.Bind();
    		_ActiveProperty = new P<bool>(this,"Active");    
    		_PointProperty = new P<Point>(this,"Point");    
    		_IsSelectingProperty = new P<bool>(this,"IsSelecting");	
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
    		// Values are read by key name, so these keys must stay identical to the ones used in
    		// Write.
    		Active = stream.DeserializeBool("Active");
    
    		IsSelecting = stream.DeserializeBool("IsSelecting");
        }
        
    	
    	/// <summary>
    	/// Serialize the ViewModel
    	/// </summary>
    	public override void Write(ISerializerStream stream)
        {
        	base.Write(stream);
    		stream.SerializeBool("Active", Active);
    
    		stream.SerializeBool("IsSelecting", IsSelecting);
        }
        
        #endregion
        #region PropertyListFillers
    	protected override void FillCommands(List<ViewModelCommandInfo> list)
    	{
    	    base.FillCommands(list);
    	}
    
    	/// <summary>
    	/// Adds the three properties in declaration order, with none of the four flags set.
    	/// </summary>
    	protected override void FillProperties(List<ViewModelPropertyInfo> list)
    	{
    	    base.FillProperties(list);
    		list.Add(new ViewModelPropertyInfo(_ActiveProperty, false, false, false, false));
    		list.Add(new ViewModelPropertyInfo(_PointProperty, false, false, false, false));
    		list.Add(new ViewModelPropertyInfo(_IsSelectingProperty, false, false, false, false));
    	}
    	
    	#endregion
    	
        
        
    }
}
