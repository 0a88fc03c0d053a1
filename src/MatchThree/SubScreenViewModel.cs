/*
 * Sub-screen view model with a reactive IsActive flag and two parameterless command signals, Home
 * and Back. Bind creates all three, so the accessors, Execute methods and serializer steps depend
 * on Bind having run. ExecuteHome and ExecuteBack push a new command into the matching signal, and
 * the sub-screen controller sets each signal's Action to its handler. Only IsActive is saved and
 * loaded; Bind rebuilds the signals.
 */
namespace MatchThree
{
    using MatchThree;
    using uFrame.Kernel;
    using UniRx;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.IOC;
    using System.Collections.Generic;
    using uFrame.Serialization;
    
    
    public class SubScreenViewModelBase : ViewModel
    {
        
        private P<bool> _IsActiveProperty;
        
        private Signal<HomeCommand> _Home;
        
        private Signal<BackCommand> _Back;
        
        public SubScreenViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual P<bool> IsActiveProperty
        {
            get
            {
                return this._IsActiveProperty;
            }
            set
            {
                this._IsActiveProperty = value;
            }
        }
        
        /// <summary>
        /// Goes through IsActiveProperty, so it throws a NullReferenceException before Bind creates
        /// that property.
        /// </summary>
        public virtual bool IsActive
        {
            get
            {
                return this.IsActiveProperty.Value;
            }
            set
            {
                this.IsActiveProperty.Value = value;
            }
        }
        
        public virtual Signal<HomeCommand> Home
        {
            get
            {
                return this._Home;
            }
            set
            {
                this._Home = value;
            }
        }
        
        public virtual Signal<BackCommand> Back
        {
            get
            {
                return this._Back;
            }
            set
            {
                this._Back = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // Creates both signals with this view model; SubScreenControllerBase later sets their
            // Action to its handlers.
            this.Home = new Signal<HomeCommand>(this);
            this.Back = new Signal<BackCommand>(this);
            this._IsActiveProperty = new P<bool>(this, "IsActive");
        }
        
        public virtual void ExecuteHome()
        {
            // Sends a new HomeCommand through the signal; it reaches HomeHandler once the
            // controller has set the Action.
            this.Home.OnNext(new HomeCommand());
        }
        
        public virtual void ExecuteBack()
        {
            this.Back.OnNext(new BackCommand());
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // The key matches the one Write uses, so a written stream reads back the same flag.
            this.IsActive = stream.DeserializeBool("IsActive");
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("IsActive", this.IsActive);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Both commands are registered with a void parameter type, since neither carries an
            // argument.
            list.Add(new ViewModelCommandInfo("Home", this.Home)
                    {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("Back", this.Back)
                    {
                        ParameterType = typeof(void),
                    });
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // IsActive is the only property added beyond the base ones.
            list.Add(new ViewModelPropertyInfo(this._IsActiveProperty, false, false, false, false));
        }
    }
    
    public class SubScreenViewModel : SubScreenViewModelBase
    {
        
        public SubScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
