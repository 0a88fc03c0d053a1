/*
 * View model for the main menu root: the type of the current screen, the type of the last one, and
 * a collection of sub-screen view models. All three backing fields stay null until Bind creates
 * them, so the wrapper properties fail if read earlier unless a value was assigned through their
 * setters. Serialization here covers only Screens, and only when the stream does deep
 * serialization. The two screen types are neither written nor read by these overrides.
 * MainMenuRootViewModel is the concrete type and adds nothing to the base.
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
    
    
    public class MainMenuRootViewModelBase : ViewModel
    {
        
        private P<System.Type> _CurrentScreenTypeProperty;
        
        private P<System.Type> _LastScreenTypeProperty;
        
        private ModelCollection<SubScreenViewModel> _Screens;
        
        public MainMenuRootViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual P<System.Type> CurrentScreenTypeProperty
        {
            get
            {
                return this._CurrentScreenTypeProperty;
            }
            set
            {
                this._CurrentScreenTypeProperty = value;
            }
        }
        
        public virtual P<System.Type> LastScreenTypeProperty
        {
            get
            {
                return this._LastScreenTypeProperty;
            }
            set
            {
                this._LastScreenTypeProperty = value;
            }
        }
        
        /// <summary>
        /// Reads through CurrentScreenTypeProperty, so this throws NullReferenceException if
        /// nothing has created or assigned that property yet.
        /// </summary>
        public virtual System.Type CurrentScreenType
        {
            get
            {
                return this.CurrentScreenTypeProperty.Value;
            }
            set
            {
                this.CurrentScreenTypeProperty.Value = value;
            }
        }
        
        public virtual System.Type LastScreenType
        {
            get
            {
                return this.LastScreenTypeProperty.Value;
            }
            set
            {
                this.LastScreenTypeProperty.Value = value;
            }
        }
        
        public virtual ModelCollection<SubScreenViewModel> Screens
        {
            get
            {
                return this._Screens;
            }
            set
            {
                this._Screens = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // Each property is created with this view model as owner and with the name of its
            // public wrapper.
            this._CurrentScreenTypeProperty = new P<System.Type>(this, "CurrentScreenType");
            this._LastScreenTypeProperty = new P<System.Type>(this, "LastScreenType");
            this._Screens = new ModelCollection<SubScreenViewModel>(this, "Screens");
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Only deep serialization carries the screens; a shallow read leaves the current
            // collection untouched.
            if (stream.DeepSerialize)
            {
                // Clearing first makes a read replace the collection instead of appending to what
                // Bind or earlier code put there.
                this.Screens.Clear();
                this.Screens.AddRange(stream.DeserializeObjectArray<SubScreenViewModel>("Screens"));
            }
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize)
            {
                // Writes the collection under the same key Read looks for, so the two must stay in
                // step.
                stream.SerializeArray("Screens", this.Screens);
            }
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Lists the two screen-type properties and the screen collection; only the collection
            // sets its first two flags.
            list.Add(new ViewModelPropertyInfo(this._CurrentScreenTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LastScreenTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._Screens, true, true, false, false));
        }
    }
    
    /// <summary>
    /// Concrete root view model that adds nothing to its base.
    /// </summary>
    public class MainMenuRootViewModel : MainMenuRootViewModelBase
    {
        
        public MainMenuRootViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
