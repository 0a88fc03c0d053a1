/*
 * Holds one skill's state (type, price, in-use and usable flags, and a display score) in five P<T>
 * fields, plus a HB_SkillUse command signal. Bind must run first, because it creates all six
 * objects. Until then, the plain accessors, Read and Write dereference null fields. Read and Write
 * save and restore the five values under fixed names, and FillCommands and FillProperties register
 * the signal and the fields with the framework.
 */
namespace MatchThree
{
    using MatchThree;
    using System.Collections.Generic;
    using uFrame.MVVM;
    using uFrame.Kernel;
    
    
    public class HexaBlockPuzzleSkillViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Null until Bind runs. The SkillType accessor reads and writes its Value.
        /// </summary>
        private P<HexaSkillEnum> _SkillTypeProperty;
        
        private P<int> _PriceProperty;
        
        private P<bool> _IsUsingProperty;
        
        private P<bool> _UsableProperty;
        
        private P<int> _DisplayScoreProperty;
        
        /// <summary>
        /// The signal that ExecuteHB_SkillUse pushes into; Bind also creates this one.
        /// </summary>
        private Signal<HB_SkillUseCommand> _HB_SkillUse;
        
        public HexaBlockPuzzleSkillViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        /// <summary>
        /// The setter can swap in a different holder object. SkillType goes through this property,
        /// so it then follows the new holder, and FillProperties picks it up because it reads the
        /// same backing field.
        /// </summary>
        public virtual P<HexaSkillEnum> SkillTypeProperty
        {
            get
            {
                return _SkillTypeProperty;
            }
            set
            {
                _SkillTypeProperty = value;
            }
        }
        
        public virtual P<int> PriceProperty
        {
            get
            {
                return _PriceProperty;
            }
            set
            {
                _PriceProperty = value;
            }
        }
        
        public virtual P<bool> IsUsingProperty
        {
            get
            {
                return _IsUsingProperty;
            }
            set
            {
                _IsUsingProperty = value;
            }
        }
        
        public virtual P<bool> UsableProperty
        {
            get
            {
                return _UsableProperty;
            }
            set
            {
                _UsableProperty = value;
            }
        }
        
        public virtual P<int> DisplayScoreProperty
        {
            get
            {
                return _DisplayScoreProperty;
            }
            set
            {
                _DisplayScoreProperty = value;
            }
        }
        
        /// <summary>
        /// Goes through SkillTypeProperty.Value, so using it before Bind throws
        /// NullReferenceException. The other four plain accessors work the same way.
        /// </summary>
        public virtual HexaSkillEnum SkillType
        {
            get
            {
                return this.SkillTypeProperty.Value;
            }
            set
            {
                this.SkillTypeProperty.Value = value;
            }
        }
        
        public virtual int Price
        {
            get
            {
                return this.PriceProperty.Value;
            }
            set
            {
                this.PriceProperty.Value = value;
            }
        }
        
        public virtual bool IsUsing
        {
            get
            {
                return this.IsUsingProperty.Value;
            }
            set
            {
                this.IsUsingProperty.Value = value;
            }
        }
        
        public virtual bool Usable
        {
            get
            {
                return this.UsableProperty.Value;
            }
            set
            {
                this.UsableProperty.Value = value;
            }
        }
        
        public virtual int DisplayScore
        {
            get
            {
                return this.DisplayScoreProperty.Value;
            }
            set
            {
                this.DisplayScoreProperty.Value = value;
            }
        }
        
        public virtual Signal<HB_SkillUseCommand> HB_SkillUse
        {
            get
            {
                return _HB_SkillUse;
            }
            set
            {
                _HB_SkillUse = value;
            }
        }
        
        /// <summary>
        /// Creates the signal and all five holders, each tagged with the same name that Read and
        /// Write use. Calling Bind again replaces every holder with a new instance, so anything
        /// still holding an old one no longer matches the model.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            HB_SkillUse = new Signal<HB_SkillUseCommand>(this);
            _SkillTypeProperty = new P<HexaSkillEnum>(this, "SkillType");
            _PriceProperty = new P<int>(this, "Price");
            _IsUsingProperty = new P<bool>(this, "IsUsing");
            _UsableProperty = new P<bool>(this, "Usable");
            _DisplayScoreProperty = new P<int>(this, "DisplayScore");
        }
        
        /// <summary>
        /// Pushes a new HB_SkillUseCommand into the signal. Unlike the board view's Execute
        /// methods, this sets no Sender.
        /// </summary>
        public virtual void ExecuteHB_SkillUse()
        {
            HB_SkillUse.OnNext(new HB_SkillUseCommand());
        }
        
        /// <summary>
        /// Restores values in the same order that Write stores them. SkillType comes back as an int
        /// cast to HexaSkillEnum, so saved data depends on the enum's numeric values; for example,
        /// a skill saved as 2 loads as whichever member has the value 2.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.SkillType = ((HexaSkillEnum)(stream.DeserializeInt("SkillType")));
            this.Price = stream.DeserializeInt("Price");
            this.IsUsing = stream.DeserializeBool("IsUsing");
            this.Usable = stream.DeserializeBool("Usable");
            this.DisplayScore = stream.DeserializeInt("DisplayScore");
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("SkillType", ((int)(this.SkillType)));
            stream.SerializeInt("Price", this.Price);
            stream.SerializeBool("IsUsing", this.IsUsing);
            stream.SerializeBool("Usable", this.Usable);
            stream.SerializeInt("DisplayScore", this.DisplayScore);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Registers HB_SkillUse as a command whose parameter type is typeof(void), meaning it
            // takes no argument.
            list.Add(new ViewModelCommandInfo("HB_SkillUse", HB_SkillUse) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // SkillType is the only entry registered with the third of the four boolean flags set;
            // the other four entries pass all four flags as false.
            list.Add(new ViewModelPropertyInfo(_SkillTypeProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(_PriceProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsUsingProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_UsableProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DisplayScoreProperty, false, false, false, false));
        }
    }
}
