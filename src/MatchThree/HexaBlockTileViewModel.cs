/*
 * Holds the observable state and commands of a single hex tile, the type that
 * HexaBlockItemViewModel keeps in its Tiles pool and uses as RootTile. A base class declares the
 * reactive properties, five command signals and the lists used for serialization and reflection;
 * the derived class adds nothing. Bind has to run before any accessor or Execute method is used,
 * because every wrapper and signal field is null until Bind assigns it. Only flat values are saved
 * and restored through Write and Read, so Point, ParentMap, ItemView and View exist only in
 * memory.
 */
namespace MatchThree
{
    /// <summary>
    /// Uses the same pattern as the piece model: a P&lt;T&gt; wrapper for each value, an XProperty
    /// accessor that returns the wrapper and a plain accessor that goes through its Value.
    /// </summary>
    public class HexaBlockTileViewModelBase : uFrame.MVVM.ViewModel
    {
        private uFrame.MVVM.P<bool> _ActiveProperty;
        
        private uFrame.MVVM.P<bool> _DisplayProperty;
        
        private uFrame.MVVM.P<bool> _IsHintProperty;
        
        private uFrame.MVVM.P<HexaPoint> _PointProperty;
        
        private uFrame.MVVM.P<int> _ValueProperty;
        
        private uFrame.MVVM.P<PointAlign> _AlignProperty;
        
        /// <summary>
        /// ParentMap holds a reference to a boolean grid. Nothing here copies or serializes it, so
        /// changes made to the array elsewhere reach this tile without going through the setter.
        /// </summary>
        private uFrame.MVVM.P<bool[,]> _ParentMapProperty;
        
        /// <summary>
        /// ItemView holds a reference to a piece's view object. Like View, it is never written to a
        /// stream.
        /// </summary>
        private uFrame.MVVM.P<HexaBlockItemView> _ItemViewProperty;
        
        private uFrame.MVVM.P<uFrame.MVVM.ViewBase> _ViewProperty;
        
        private uFrame.MVVM.P<int> _ColorProperty;
        
        /// <summary>
        /// The five signals are created in Bind. Four of the commands take no argument, and
        /// HB_MergeTo carries a MergeInput.
        /// </summary>
        private uFrame.MVVM.Signal<HB_MergeToCommand> _HB_MergeTo;
        
        private uFrame.MVVM.Signal<HB_Make7ExplodeCommand> _HB_Make7Explode;
        
        private uFrame.MVVM.Signal<HB_Make7AffectCommand> _HB_Make7Affect;
        
        private uFrame.MVVM.Signal<HB_ValueUpCommand> _HB_ValueUp;
        
        private uFrame.MVVM.Signal<HB_EatCommand> _HB_Eat;
        
        public HexaBlockTileViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual uFrame.MVVM.P<bool> ActiveProperty
        {
            get
            {
                return this._ActiveProperty;
            }
            set
            {
                this._ActiveProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<bool> DisplayProperty
        {
            get
            {
                return this._DisplayProperty;
            }
            set
            {
                this._DisplayProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<bool> IsHintProperty
        {
            get
            {
                return this._IsHintProperty;
            }
            set
            {
                this._IsHintProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<HexaPoint> PointProperty
        {
            get
            {
                return this._PointProperty;
            }
            set
            {
                this._PointProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<int> ValueProperty
        {
            get
            {
                return this._ValueProperty;
            }
            set
            {
                this._ValueProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<PointAlign> AlignProperty
        {
            get
            {
                return this._AlignProperty;
            }
            set
            {
                this._AlignProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<bool[,]> ParentMapProperty
        {
            get
            {
                return this._ParentMapProperty;
            }
            set
            {
                this._ParentMapProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<HexaBlockItemView> ItemViewProperty
        {
            get
            {
                return this._ItemViewProperty;
            }
            set
            {
                this._ItemViewProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<uFrame.MVVM.ViewBase> ViewProperty
        {
            get
            {
                return this._ViewProperty;
            }
            set
            {
                this._ViewProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<int> ColorProperty
        {
            get
            {
                return this._ColorProperty;
            }
            set
            {
                this._ColorProperty = value;
            }
        }

        /// <summary>
        /// The plain accessors from here on forward to P&lt;T&gt;.Value and throw if Bind has not
        /// created the wrappers yet.
        /// </summary>
        public virtual bool Active
        {
            get
            {
                return this.ActiveProperty.Value;
            }
            set
            {
                this.ActiveProperty.Value = value;
            }
        }

        public virtual bool Display
        {
            get
            {
                return this.DisplayProperty.Value;
            }
            set
            {
                this.DisplayProperty.Value = value;
            }
        }

        public virtual bool IsHint
        {
            get
            {
                return this.IsHintProperty.Value;
            }
            set
            {
                this.IsHintProperty.Value = value;
            }
        }

        public virtual HexaPoint Point
        {
            get
            {
                return this.PointProperty.Value;
            }
            set
            {
                this.PointProperty.Value = value;
            }
        }

        /// <summary>
        /// Value is an int that Write persists, unlike Point, which Read and Write skip.
        /// </summary>
        public virtual int Value
        {
            get
            {
                return this.ValueProperty.Value;
            }
            set
            {
                this.ValueProperty.Value = value;
            }
        }

        /// <summary>
        /// Align is typed as PointAlign here but is stored in streams as an int.
        /// </summary>
        public virtual PointAlign Align
        {
            get
            {
                return this.AlignProperty.Value;
            }
            set
            {
                this.AlignProperty.Value = value;
            }
        }

        public virtual bool[,] ParentMap
        {
            get
            {
                return this.ParentMapProperty.Value;
            }
            set
            {
                this.ParentMapProperty.Value = value;
            }
        }

        public virtual HexaBlockItemView ItemView
        {
            get
            {
                return this.ItemViewProperty.Value;
            }
            set
            {
                this.ItemViewProperty.Value = value;
            }
        }

        public virtual uFrame.MVVM.ViewBase View
        {
            get
            {
                return this.ViewProperty.Value;
            }
            set
            {
                this.ViewProperty.Value = value;
            }
        }

        public virtual int Color
        {
            get
            {
                return this.ColorProperty.Value;
            }
            set
            {
                this.ColorProperty.Value = value;
            }
        }

        public virtual uFrame.MVVM.Signal<HB_MergeToCommand> HB_MergeTo
        {
            get
            {
                return this._HB_MergeTo;
            }
            set
            {
                this._HB_MergeTo = value;
            }
        }

        public virtual uFrame.MVVM.Signal<HB_Make7ExplodeCommand> HB_Make7Explode
        {
            get
            {
                return this._HB_Make7Explode;
            }
            set
            {
                this._HB_Make7Explode = value;
            }
        }

        public virtual uFrame.MVVM.Signal<HB_Make7AffectCommand> HB_Make7Affect
        {
            get
            {
                return this._HB_Make7Affect;
            }
            set
            {
                this._HB_Make7Affect = value;
            }
        }

        public virtual uFrame.MVVM.Signal<HB_ValueUpCommand> HB_ValueUp
        {
            get
            {
                return this._HB_ValueUp;
            }
            set
            {
                this._HB_ValueUp = value;
            }
        }

        public virtual uFrame.MVVM.Signal<HB_EatCommand> HB_Eat
        {
            get
            {
                return this._HB_Eat;
            }
            set
            {
                this._HB_Eat = value;
            }
        }

        /// <summary>
        /// Creates the five signals first and then the ten property wrappers, each named for
        /// binding. Calling Bind again would replace all of them and leave existing subscribers
        /// attached to the old objects.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.HB_MergeTo = new uFrame.MVVM.Signal<HB_MergeToCommand>(this);
            this.HB_Make7Explode = new uFrame.MVVM.Signal<HB_Make7ExplodeCommand>(this);
            this.HB_Make7Affect = new uFrame.MVVM.Signal<HB_Make7AffectCommand>(this);
            this.HB_ValueUp = new uFrame.MVVM.Signal<HB_ValueUpCommand>(this);
            this.HB_Eat = new uFrame.MVVM.Signal<HB_EatCommand>(this);
            this._ActiveProperty = new uFrame.MVVM.P<bool>(this, "Active");
            this._DisplayProperty = new uFrame.MVVM.P<bool>(this, "Display");
            this._IsHintProperty = new uFrame.MVVM.P<bool>(this, "IsHint");
            this._PointProperty = new uFrame.MVVM.P<HexaPoint>(this, "Point");
            this._ValueProperty = new uFrame.MVVM.P<int>(this, "Value");
            this._AlignProperty = new uFrame.MVVM.P<PointAlign>(this, "Align");
            this._ParentMapProperty = new uFrame.MVVM.P<bool[,]>(this, "ParentMap");
            this._ItemViewProperty = new uFrame.MVVM.P<HexaBlockItemView>(this, "ItemView");
            this._ViewProperty = new uFrame.MVVM.P<uFrame.MVVM.ViewBase>(this, "View");
            this._ColorProperty = new uFrame.MVVM.P<int>(this, "Color");
        }

        /// <summary>
        /// Wraps the MergeInput in a command and pushes it into HB_MergeTo. This method does no
        /// merging itself.
        /// </summary>
        public virtual void ExecuteHB_MergeTo(MergeInput argument)
        {
            this.HB_MergeTo.OnNext(new HB_MergeToCommand() {
                        Argument = argument});
        }
        
        /// <summary>
        /// Each parameterless Execute method pushes a new, empty command object. Each one throws if
        /// Bind has not created its signal.
        /// </summary>
        public virtual void ExecuteHB_Make7Explode()
        {
            this.HB_Make7Explode.OnNext(new HB_Make7ExplodeCommand());
        }
        
        public virtual void ExecuteHB_Make7Affect()
        {
            this.HB_Make7Affect.OnNext(new HB_Make7AffectCommand());
        }
        
        public virtual void ExecuteHB_ValueUp()
        {
            this.HB_ValueUp.OnNext(new HB_ValueUpCommand());
        }
        
        public virtual void ExecuteHB_Eat()
        {
            this.HB_Eat.OnNext(new HB_EatCommand());
        }

        /// <summary>
        /// Restores six flat values. Unlike the piece model there is no DeepSerialize branch,
        /// because no member here is serialized as an object.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.Active = stream.DeserializeBool("Active");
            this.Display = stream.DeserializeBool("Display");
            this.IsHint = stream.DeserializeBool("IsHint");
            this.Value = stream.DeserializeInt("Value");
            // Align is read back as the int that Write stored and then cast to PointAlign.
            this.Align = ((PointAlign)(stream.DeserializeInt("Align")));
            this.Color = stream.DeserializeInt("Color");
        }
        
        /// <summary>
        /// Writes the same six keys as Read, in the same form. Persisting another property means
        /// changing both methods.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("Active", this.Active);
            stream.SerializeBool("Display", this.Display);
            stream.SerializeBool("IsHint", this.IsHint);
            stream.SerializeInt("Value", this.Value);
            stream.SerializeInt("Align", ((int)(this.Align)));
            stream.SerializeInt("Color", this.Color);
        }
        
        /// <summary>
        /// Registers the five commands. Only HB_MergeTo declares a parameter type other than void.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("HB_MergeTo", this.HB_MergeTo) {
                        ParameterType = typeof(MergeInput)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("HB_Make7Explode", this.HB_Make7Explode) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("HB_Make7Affect", this.HB_Make7Affect) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("HB_ValueUp", this.HB_ValueUp) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("HB_Eat", this.HB_Eat) {
                        ParameterType = typeof(void)});
        }

        /// <summary>
        /// Lists all ten wrappers. The fourth flag is true only for Align, the only property
        /// converted through int when serialized, and the second flag is false for every entry.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._ActiveProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._DisplayProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IsHintProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._PointProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._ValueProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._AlignProperty, false, false, true, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._ParentMapProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._ItemViewProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._ViewProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._ColorProperty, false, false, false, false));
        }
    }
    
    /// <summary>
    /// Adds nothing to the base class. It is the concrete type that the piece model pools in Tiles
    /// and gets from HexaBlockTileController.
    /// </summary>
    public class HexaBlockTileViewModel : HexaBlockTileViewModelBase
    {
        
        public HexaBlockTileViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
