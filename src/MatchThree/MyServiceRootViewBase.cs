using UnityEngine;
using UnityEngine.UI;
namespace MatchThree
{
    
    /// <summary>
    /// Binds a MyServiceRoot view model and exposes the sound, music and volume components that
    /// live on the same GameObject.
    /// </summary>
    public class MyServiceRootViewBase : uFrame.MVVM.ViewBase
    {
        [SerializeField()]
        private SoundToggleComponent _SoundToggleComponent;
        [SerializeField()]
        private MusicToggleComponent _MusicToggleComponent;
        [SerializeField()]
        private VolumeSliderComponent _VolumeSliderComponent;
        
        public override string DefaultIdentifier
        {
            get
            {
                return "MyServiceRoot";
            }
        }
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(MyServiceRootViewModel);
            }
        }
        
        /// <summary>
        /// The cast throws if the bound view model is of another type.
        /// </summary>
        public MyServiceRootViewModel MyServiceRoot
        {
            get
            {
                return ((MyServiceRootViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// A Component used to help bind the 'SoundToggleComponent' signal
        /// to a SoundToggleComponent
        /// </summary>
        public virtual SoundToggleComponent SoundToggleComponent
        {
            // Uses the serialized reference when one is assigned. Otherwise it falls back to
            // EnsureComponent on this GameObject and caches the result, so later reads skip the
            // lookup.
            get
            {
                return this._SoundToggleComponent ?? (this._SoundToggleComponent = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<SoundToggleComponent>(this.gameObject));
            }
        }
        
        /// <summary>
        /// A Component used to help bind the 'MusicToggleComponent' signal
        /// to a MusicToggleComponent
        /// </summary>
        public virtual MusicToggleComponent MusicToggleComponent
        {
            // Same lazy lookup as SoundToggleComponent: the serialized field first, then
            // EnsureComponent, cached.
            get
            {
                return this._MusicToggleComponent ?? (this._MusicToggleComponent = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<MusicToggleComponent>(this.gameObject));
            }
        }
        
        /// <summary>
        /// A Component used to help bind the 'VolumeSliderComponent' signal
        /// to a VolumeSliderComponent
        /// </summary>
        public virtual VolumeSliderComponent VolumeSliderComponent
        {
            // Same lazy lookup as SoundToggleComponent: the serialized field first, then
            // EnsureComponent, cached.
            get
            {
                return this._VolumeSliderComponent ?? (this._VolumeSliderComponent = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<VolumeSliderComponent>(this.gameObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        public override void Bind()
        {
            base.Bind();
        }
        
        /// <summary>
        /// Executes the underlying command for the ServiceRootTest signal
        /// </summary>
        public virtual void ExecuteServiceRootTest()
        {
            var command = new ServiceRootTestCommand();
            // Sender is set before OnNext so handlers can tell which view model raised the
            // command.
            command.Sender = this.MyServiceRoot;
            this.MyServiceRoot.ServiceRootTest.OnNext(command);
        }
        
        /// <summary>
        /// Executes the underlying command for the ServiceRootTest signal
        /// </summary>
        public virtual void ExecuteServiceRootTest(ServiceRootTestCommand command)
        {
            // Any Sender already on the passed command is overwritten with this view's model.
            command.Sender = this.MyServiceRoot;
            this.MyServiceRoot.ServiceRootTest.OnNext(command);
        }
    }
}
