/*
 * Menu screen view model that adds two reactive flags, sound enabled and music enabled, to the
 * sub-screen state. Bind creates both properties, and the plain bool accessors, Read, Write and
 * FillProperties all go through them, so Bind must run before any of these. Each flag is saved and
 * loaded under the same key as its property name.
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
    
    
    public class MenuScreenViewModelBase : SubScreenViewModel
    {
        
        private P<bool> _SoundEnableProperty;
        
        private P<bool> _MusicEnableProperty;
        
        public MenuScreenViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual P<bool> SoundEnableProperty
        {
            get
            {
                return this._SoundEnableProperty;
            }
            set
            {
                this._SoundEnableProperty = value;
            }
        }
        
        public virtual P<bool> MusicEnableProperty
        {
            get
            {
                return this._MusicEnableProperty;
            }
            set
            {
                this._MusicEnableProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes the value inside SoundEnableProperty, so it throws a
        /// NullReferenceException if Bind has not created that property yet; MusicEnable works the
        /// same way.
        /// </summary>
        public virtual bool SoundEnable
        {
            get
            {
                return this.SoundEnableProperty.Value;
            }
            set
            {
                this.SoundEnableProperty.Value = value;
            }
        }
        
        public virtual bool MusicEnable
        {
            get
            {
                return this.MusicEnableProperty.Value;
            }
            set
            {
                this.MusicEnableProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Runs the base bind first, then creates each property under the name also used as its
        /// serialization key.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this._SoundEnableProperty = new P<bool>(this, "SoundEnable");
            this._MusicEnableProperty = new P<bool>(this, "MusicEnable");
        }
        
        /// <summary>
        /// Read must follow Write's order: base state first, then SoundEnable, then MusicEnable.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.SoundEnable = stream.DeserializeBool("SoundEnable");
            this.MusicEnable = stream.DeserializeBool("MusicEnable");
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("SoundEnable", this.SoundEnable);
            stream.SerializeBool("MusicEnable", this.MusicEnable);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Adds both flags after the base properties, each with the same all-false options.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._SoundEnableProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._MusicEnableProperty, false, false, false, false));
        }
    }
    
    public class MenuScreenViewModel : MenuScreenViewModelBase
    {
        
        public MenuScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
