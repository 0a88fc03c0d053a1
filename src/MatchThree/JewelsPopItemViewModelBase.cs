/*
 * Defines an item's state as ten observable P<> properties plus one command signal, JP_ItemBurst,
 * all created in Bind. Each plain property reads and writes through its P<> wrapper, so none of
 * them can be used until Bind has run, and that includes use by Read. Write saves seven values by
 * key, storing State as its int value, and Read restores them by the same keys. Point and View are
 * not part of that stream. FillProperties and FillCommands describe the properties and the
 * int-taking command to the framework.
 */
using System.Collections.Generic;
using MatchThree;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
namespace MatchThree { 
    /// <summary>
    /// A JewelsPopItem viewmodel
    /// </summary>
    public class JewelsPopItemViewModelBase : ViewModel {
     
        #region Members
     	
    	/// <summary>
    	/// Backing fields for the P&lt;&gt; wrappers. They stay null until Bind, and the public
    	/// wrapper setters can swap them afterwards.
    	/// </summary>
    	private P<Point> _PointProperty;     
    	private P<int> _ColorProperty;     
    	private P<bool> _IsSelectingProperty;     
    	private P<int> _SkillProperty;     
    	private P<bool> _ActiveProperty;     
    	private P<bool> _DisplayProperty;     
    	private P<int> _IdProperty;     
    	private P<Transform> _ViewProperty;     
    	private P<bool> _IsTweeningProperty;     
    	private P<ItemState> _StateProperty; 	
        	/// <summary>
        	/// Signal that carries JP_ItemBurstCommand instances to subscribers. It is created in
        	/// Bind alongside the properties.
        	/// </summary>
        	private Signal<JP_ItemBurstCommand> _JP_ItemBurst;
        #endregion
        #region Constructors
    
        public JewelsPopItemViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        } 
        #endregion
        #region Public Properties
        /// <summary>
        /// The wrapper setters replace the P&lt;&gt; object itself. Anything already subscribed to
        /// the old object stays attached to it, while the plain accessors move to the new one.
        /// </summary>
        public virtual P<Point> PointProperty {
            get { return _PointProperty; }
            set { _PointProperty = value; }
        }
        public virtual P<int> ColorProperty {
            get { return _ColorProperty; }
            set { _ColorProperty = value; }
        }
        public virtual P<bool> IsSelectingProperty {
            get { return _IsSelectingProperty; }
            set { _IsSelectingProperty = value; }
        }
        public virtual P<int> SkillProperty {
            get { return _SkillProperty; }
            set { _SkillProperty = value; }
        }
        public virtual P<bool> ActiveProperty {
            get { return _ActiveProperty; }
            set { _ActiveProperty = value; }
        }
        public virtual P<bool> DisplayProperty {
            get { return _DisplayProperty; }
            set { _DisplayProperty = value; }
        }
        public virtual P<int> IdProperty {
            get { return _IdProperty; }
            set { _IdProperty = value; }
        }
        public virtual P<Transform> ViewProperty {
            get { return _ViewProperty; }
            set { _ViewProperty = value; }
        }
        public virtual P<bool> IsTweeningProperty {
            get { return _IsTweeningProperty; }
            set { _IsTweeningProperty = value; }
        }
        public virtual P<ItemState> StateProperty {
            get { return _StateProperty; }
            set { _StateProperty = value; }
        }
    	public virtual Point Point
    	{
    		get { return PointProperty.Value; }
    		set { PointProperty.Value = value; }
    	}
    	
    	/// <summary>
    	/// Color, Skill and Id are plain ints, and nothing here limits their range.
    	/// </summary>
    	public virtual int Color
    	{
    		get { return ColorProperty.Value; }
    		set { ColorProperty.Value = value; }
    	}
    	
    	public virtual bool IsSelecting
    	{
    		get { return IsSelectingProperty.Value; }
    		set { IsSelectingProperty.Value = value; }
    	}
    	
    	public virtual int Skill
    	{
    		get { return SkillProperty.Value; }
    		set { SkillProperty.Value = value; }
    	}
    	
    	public virtual bool Active
    	{
    		get { return ActiveProperty.Value; }
    		set { ActiveProperty.Value = value; }
    	}
    	
    	public virtual bool Display
    	{
    		get { return DisplayProperty.Value; }
    		set { DisplayProperty.Value = value; }
    	}
    	
    	public virtual int Id
    	{
    		get { return IdProperty.Value; }
    		set { IdProperty.Value = value; }
    	}
    	
    	/// <summary>
    	/// Holds a Transform reference. It is excluded from Write and Read, so it only gets a value
    	/// at runtime, for example from the view's InitializeViewModel.
    	/// </summary>
    	public virtual Transform View
    	{
    		get { return ViewProperty.Value; }
    		set { ViewProperty.Value = value; }
    	}
    	
    	public virtual bool IsTweening
    	{
    		get { return IsTweeningProperty.Value; }
    		set { IsTweeningProperty.Value = value; }
    	}
    	
    	public virtual ItemState State
    	{
    		get { return StateProperty.Value; }
    		set { StateProperty.Value = value; }
    	}
    	public virtual Signal<JP_ItemBurstCommand> JP_ItemBurst {
    	    get { return _JP_ItemBurst; }
    	    set { _JP_ItemBurst = value; }
    	}
    	
        #endregion
        #region Initialize
        /// <summary>
        /// base.Bind runs first. Then the signal and every P&lt;&gt; are created, each property
        /// named with the key given here. Calling Bind again replaces all of them with fresh
        /// objects.
        /// </summary>
        public override void Bind() {
            
            base.Bind();
            JP_ItemBurst = new Signal<JP_ItemBurstCommand>(this);
    		_PointProperty = new P<Point>(this,"Point");    
    		_ColorProperty = new P<int>(this,"Color");    
    		_IsSelectingProperty = new P<bool>(this,"IsSelecting");    
    		_SkillProperty = new P<int>(this,"Skill");    
    		_ActiveProperty = new P<bool>(this,"Active");    
    		_DisplayProperty = new P<bool>(this,"Display");    
    		_IdProperty = new P<int>(this,"Id");    
    		_ViewProperty = new P<Transform>(this,"View");    
    		_IsTweeningProperty = new P<bool>(this,"IsTweening");    
    		_StateProperty = new P<ItemState>(this,"State");	
        }
        
        #endregion
        #region Commands Invokers
        /// <summary>
        /// Publishes a new command carrying the argument. Unlike the view's invokers, this one
        /// leaves Sender unset: ExecuteJP_ItemBurst(2) sends a command with Argument 2 and no
        /// Sender.
        /// </summary>
        public virtual void ExecuteJP_ItemBurst(int argument) {
        
        	JP_ItemBurst.OnNext(new JP_ItemBurstCommand(){ Argument = argument});
        } 
        #endregion
        #region Serialization
    	/// <summary>
    	/// Deserialize the ViewModel
    	/// </summary>
    	public override void Read(ISerializerStream stream)
        {
        	// Keys and types must mirror Write. State is read back as an int and cast to
        	// ItemState, so a stored number outside the enum's named values still becomes an
        	// ItemState value.
        	base.Read(stream);
    		Color = stream.DeserializeInt("Color");
    
    		IsSelecting = stream.DeserializeBool("IsSelecting");
    
    		Skill = stream.DeserializeInt("Skill");
    
    		Active = stream.DeserializeBool("Active");
    
    		Display = stream.DeserializeBool("Display");
    
    		Id = stream.DeserializeInt("Id");
    
    		IsTweening = stream.DeserializeBool("IsTweening");
    		State = (MatchThree.ItemState)stream.DeserializeInt("State");
        }
        
    	
    	/// <summary>
    	/// Serialize the ViewModel
    	/// </summary>
    	public override void Write(ISerializerStream stream)
        {
        	// Writes seven values by key, in the same order Read consumes them. Point and View are
        	// skipped.
        	base.Write(stream);
    		stream.SerializeInt("Color", Color);
    
    		stream.SerializeBool("IsSelecting", IsSelecting);
    
    		stream.SerializeInt("Skill", Skill);
    
    		stream.SerializeBool("Active", Active);
    
    		stream.SerializeBool("Display", Display);
    
    		stream.SerializeInt("Id", Id);
    
    		stream.SerializeBool("IsTweening", IsTweening);
    		stream.SerializeInt("State", (int)State);
        }
        
        #endregion
        #region PropertyListFillers
    	protected override void FillCommands(List<ViewModelCommandInfo> list)
    	{
    	    base.FillCommands(list);
    	    // ParameterType int matches the int Argument that ExecuteJP_ItemBurst takes.
    	    list.Add(new ViewModelCommandInfo("JP_ItemBurst", JP_ItemBurst) { ParameterType = typeof(int) });
    	}
    
    	protected override void FillProperties(List<ViewModelPropertyInfo> list)
    	{
    	    base.FillProperties(list);
    		list.Add(new ViewModelPropertyInfo(_PointProperty, false, false, false, false));
    		list.Add(new ViewModelPropertyInfo(_ColorProperty, false, false, false, false));
    		list.Add(new ViewModelPropertyInfo(_IsSelectingProperty, false, false, false, false));
    		list.Add(new ViewModelPropertyInfo(_SkillProperty, false, false, false, false));
    		list.Add(new ViewModelPropertyInfo(_ActiveProperty, false, false, false, false));
    		list.Add(new ViewModelPropertyInfo(_DisplayProperty, false, false, false, false));
    		list.Add(new ViewModelPropertyInfo(_IdProperty, false, false, false, false));
    		list.Add(new ViewModelPropertyInfo(_ViewProperty, false, false, false, false));
    		list.Add(new ViewModelPropertyInfo(_IsTweeningProperty, false, false, false, false));
    		// State is the only entry with the third flag set, and it is the only enum-typed
    		// property.
    		list.Add(new ViewModelPropertyInfo(_StateProperty, false, false, true, false));
    	}
    	
    	#endregion
    	
        
        
    }
}
