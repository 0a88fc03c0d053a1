/*
 * Models one level slot as six observable values and two command signals, UpdateLevelSlotView and
 * LevelSelect. Bind creates the signals and property objects, and nothing else in the class works
 * before it runs. Read and Write store all six values under matching keys on every stream, with
 * State converted to and from an int. FillCommands lists both signals as parameterless commands,
 * and FillProperties lists the six properties.
 */
namespace MatchThree
{
    using MatchThree;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using System.Collections.Generic;
    using uFrame.Serialization;
    
    
    public class LevelSlotViewModelBase : ViewModel
    {
        
        private P<bool> _ActiveProperty;
        
        /// <summary>
        /// This is the level number shown by the slot. Nothing here ties it to the flat position
        /// that GetLevelSlot counts.
        /// </summary>
        private P<int> _LevelIdProperty;
        
        /// <summary>
        /// No range is enforced on nStar, Score or Award. Any int passes through the setters and
        /// the stream unchanged.
        /// </summary>
        private P<int> _nStarProperty;
        
        private P<int> _ScoreProperty;
        
        private P<int> _AwardProperty;
        
        /// <summary>
        /// Stored as an int by Write and cast back by Read, so saved data holds the numeric value
        /// rather than a name.
        /// </summary>
        private P<LevelSlotState> _StateProperty;
        
        /// <summary>
        /// The two signals are independent. ExecuteUpdateLevelSlotView and ExecuteLevelSelect each
        /// publish to only one of them.
        /// </summary>
        private Signal<UpdateLevelSlotViewCommand> _UpdateLevelSlotView;
        
        private Signal<LevelSelectCommand> _LevelSelect;
        
        public LevelSlotViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// The slot's own flag, separate from the Active flag on its page.
        /// </summary>
        public virtual P<bool> ActiveProperty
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
        
        public virtual P<int> LevelIdProperty
        {
            get
            {
                return this._LevelIdProperty;
            }
            set
            {
                this._LevelIdProperty = value;
            }
        }
        
        public virtual P<int> nStarProperty
        {
            get
            {
                return this._nStarProperty;
            }
            set
            {
                this._nStarProperty = value;
            }
        }
        
        public virtual P<int> ScoreProperty
        {
            get
            {
                return this._ScoreProperty;
            }
            set
            {
                this._ScoreProperty = value;
            }
        }
        
        public virtual P<int> AwardProperty
        {
            get
            {
                return this._AwardProperty;
            }
            set
            {
                this._AwardProperty = value;
            }
        }
        
        /// <summary>
        /// Assigning a new P here replaces the object Bind created, and State then reads and writes
        /// through the replacement.
        /// </summary>
        public virtual P<LevelSlotState> StateProperty
        {
            get
            {
                return this._StateProperty;
            }
            set
            {
                this._StateProperty = value;
            }
        }
        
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
        
        public virtual int LevelId
        {
            get
            {
                return this.LevelIdProperty.Value;
            }
            set
            {
                this.LevelIdProperty.Value = value;
            }
        }
        
        public virtual int nStar
        {
            get
            {
                return this.nStarProperty.Value;
            }
            set
            {
                this.nStarProperty.Value = value;
            }
        }
        
        public virtual int Score
        {
            get
            {
                return this.ScoreProperty.Value;
            }
            set
            {
                this.ScoreProperty.Value = value;
            }
        }
        
        public virtual int Award
        {
            get
            {
                return this.AwardProperty.Value;
            }
            set
            {
                this.AwardProperty.Value = value;
            }
        }
        
        public virtual LevelSlotState State
        {
            get
            {
                return this.StateProperty.Value;
            }
            set
            {
                this.StateProperty.Value = value;
            }
        }
        
        public virtual Signal<UpdateLevelSlotViewCommand> UpdateLevelSlotView
        {
            get
            {
                return this._UpdateLevelSlotView;
            }
            set
            {
                this._UpdateLevelSlotView = value;
            }
        }
        
        public virtual Signal<LevelSelectCommand> LevelSelect
        {
            get
            {
                return this._LevelSelect;
            }
            set
            {
                this._LevelSelect = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // Both signals are set through their virtual property setters, so subclass overrides
            // of those properties take effect here.
            this.UpdateLevelSlotView = new Signal<UpdateLevelSlotViewCommand>(this);
            this.LevelSelect = new Signal<LevelSelectCommand>(this);
            // Each P is owned by this view model and named after the value property it backs.
            this._ActiveProperty = new P<bool>(this, "Active");
            this._LevelIdProperty = new P<int>(this, "LevelId");
            this._nStarProperty = new P<int>(this, "nStar");
            this._ScoreProperty = new P<int>(this, "Score");
            this._AwardProperty = new P<int>(this, "Award");
            this._StateProperty = new P<LevelSlotState>(this, "State");
        }
        
        public virtual void ExecuteUpdateLevelSlotView()
        {
            // Sends an empty command with no Sender or other field set.
            this.UpdateLevelSlotView.OnNext(new UpdateLevelSlotViewCommand());
        }
        
        public virtual void ExecuteLevelSelect()
        {
            // Publishes only on LevelSelect. Subscribers to UpdateLevelSlotView are not involved.
            this.LevelSelect.OnNext(new LevelSelectCommand());
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // There is no DeepSerialize branch here, so all six values load on every stream.
            this.Active = stream.DeserializeBool("Active");
            this.LevelId = stream.DeserializeInt("LevelId");
            this.nStar = stream.DeserializeInt("nStar");
            this.Score = stream.DeserializeInt("Score");
            this.Award = stream.DeserializeInt("Award");
            // Mirrors the int cast in Write.
            this.State = ((LevelSlotState)(stream.DeserializeInt("State")));
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("Active", this.Active);
            stream.SerializeInt("LevelId", this.LevelId);
            stream.SerializeInt("nStar", this.nStar);
            stream.SerializeInt("Score", this.Score);
            stream.SerializeInt("Award", this.Award);
            // Keys and order match Read's, one for one.
            stream.SerializeInt("State", ((int)(this.State)));
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Both commands are appended after whatever the base added, in this order.
            list.Add(new ViewModelCommandInfo("UpdateLevelSlotView", this.UpdateLevelSlotView)
                    {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("LevelSelect", this.LevelSelect)
                    {
                        ParameterType = typeof(void),
                    });
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._ActiveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LevelIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._nStarProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ScoreProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._AwardProperty, false, false, false, false));
            // Only State sets the third flag, the one value here stored through an int cast.
            list.Add(new ViewModelPropertyInfo(this._StateProperty, false, false, true, false));
        }
    }
}
