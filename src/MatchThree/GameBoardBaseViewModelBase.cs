/*
 * Defines the view model behind a game board: three observable properties (level descriptor,
 * playing flag, busy flag) and five argument-less command signals for init, clear, hint, win and
 * lose. Bind must run before anything reads a property or fires a command, because it creates
 * every P<> wrapper and Signal<> that the accessors and Execute methods go through. Read and Write
 * persist only the two flags, so the level descriptor is not restored from a stream. FillCommands
 * and FillProperties list the same signals and wrappers for the framework, and
 * GameBoardBaseViewModel is the concrete type built on this base.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Serialization;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace MatchThree{
    /// <summary>
    /// A base class for the GameBoardBaseViewModel to make modifications easier.
    /// The class GameBoardBaseViewModel should be used when referencing ViewModels of this type.
    /// </summary>
    public class GameBoardBaseViewModelBase : ViewModel {
        /// <summary>
        /// The wrappers stay null until Bind runs, and the plain-value accessors below dereference
        /// them. Reading LevelDescriptor, IsPlaying or Busy before Bind therefore throws a
        /// NullReferenceException.
        /// </summary>
        private P<LevelBase> _LevelDescriptorProperty;
        private P<bool> _IsPlayingProperty;
        private P<bool> _BusyProperty;
        /// <summary>
        /// The Event Aggregator is the composition root for the ViewModel.  This is resolved via constructor injection automatically by most IOC Providers. See the property "EventAggregator" 
        /// </summary>
        public GameBoardBaseViewModelBase (IEventAggregator aggregator) : base (aggregator){

        }
        public virtual P<LevelBase> LevelDescriptorProperty{
            get {
                return _LevelDescriptorProperty;
            }
            set {
                _LevelDescriptorProperty = value;
            }
        }
        public virtual P<bool> IsPlayingProperty{
            get {
                return _IsPlayingProperty;
            }
            set {
                _IsPlayingProperty = value;
            }
        }
        public virtual P<bool> BusyProperty{
            get {
                return _BusyProperty;
            }
            set {
                _BusyProperty = value;
            }
        }
        /// <summary>
        /// Reads and writes go through the wrapper's Value, so setting this property updates the
        /// observable wrapper rather than a plain field.
        /// </summary>
        public virtual LevelBase LevelDescriptor{
            get {
                return LevelDescriptorProperty.Value;
            }
            set {
                LevelDescriptorProperty.Value = value;
            }
        }
        public virtual bool IsPlaying{
            get {
                return IsPlayingProperty.Value;
            }
            set {
                IsPlayingProperty.Value = value;
            }
        }
        public virtual bool Busy{
            get {
                return BusyProperty.Value;
            }
            set {
                BusyProperty.Value = value;
            }
        }

        /// <summary>
        /// Each signal field is null until Bind. The matching Execute method calls OnNext on it and
        /// would throw if called earlier.
        /// </summary>
        private Signal<GB_InitCommand> _GB_Init;

        public virtual Signal<GB_InitCommand> GB_Init
        {
            get { return _GB_Init; }
            set { _GB_Init = value; }
        }

        private Signal<GB_ClearCommand> _GB_Clear;

        public virtual Signal<GB_ClearCommand> GB_Clear
        {
            get { return _GB_Clear; }
            set { _GB_Clear = value; }
        }

        private Signal<GB_DoHintCommand> _GB_DoHint;

        public virtual Signal<GB_DoHintCommand> GB_DoHint
        {
            get { return _GB_DoHint; }
            set { _GB_DoHint = value; }
        }

        private Signal<GB_WinCommand> _GB_Win;

        public virtual Signal<GB_WinCommand> GB_Win
        {
            get { return _GB_Win; }
            set { _GB_Win = value; }
        }

        private Signal<GB_LoseCommand> _GB_Lose;

        public virtual Signal<GB_LoseCommand> GB_Lose
        {
            get { return _GB_Lose; }
            set { _GB_Lose = value; }
        }
        /// <summary>
        /// base.Bind runs first, then the signals are created with this view model as owner, then
        /// the property wrappers. The names given to the wrappers match the plain property names
        /// and the keys used in Read and Write.
        /// </summary>
        public override void Bind() {
            base.Bind();
            GB_Init = new Signal<GB_InitCommand>(this);
            GB_Clear = new Signal<GB_ClearCommand>(this);
            GB_DoHint = new Signal<GB_DoHintCommand>(this);
            GB_Win = new Signal<GB_WinCommand>(this);
            GB_Lose = new Signal<GB_LoseCommand>(this);
            _LevelDescriptorProperty = new P<LevelBase>(this, "LevelDescriptor");
            _IsPlayingProperty = new P<bool>(this, "IsPlaying");
            _BusyProperty = new P<bool>(this, "Busy");
        }
        /// <summary>
        /// This method can be used to execute the command GB_Init
        /// </summary>
        public virtual void ExecuteGB_Init() {
            // Each Execute method builds a fresh command object per call and pushes it into its
            // signal, so subscribers receive a new instance every time.
            GB_Init.OnNext(new GB_InitCommand());
        }
        /// <summary>
        /// This method can be used to execute the command GB_Clear
        /// </summary>
        public virtual void ExecuteGB_Clear() {
            GB_Clear.OnNext(new GB_ClearCommand());
        }
        /// <summary>
        /// This method can be used to execute the command GB_DoHint
        /// </summary>
        public virtual void ExecuteGB_DoHint() {
            GB_DoHint.OnNext(new GB_DoHintCommand());
        }
        /// <summary>
        /// This method can be used to execute the command GB_Win
        /// </summary>
        public virtual void ExecuteGB_Win() {
            GB_Win.OnNext(new GB_WinCommand());
        }
        /// <summary>
        /// This method can be used to execute the command GB_Lose
        /// </summary>
        public virtual void ExecuteGB_Lose() {
            GB_Lose.OnNext(new GB_LoseCommand());
        }
        /// <summary>
        /// Only the two flags are read, using the same keys Write uses. LevelDescriptor is neither
        /// serialized nor deserialized here, so it keeps whatever value it had before Read.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            IsPlaying = stream.DeserializeBool("IsPlaying");
            Busy = stream.DeserializeBool("Busy");
        }
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool ("IsPlaying", IsPlaying);
            stream.SerializeBool ("Busy", Busy);
        }
        /// <summary>
        /// ParameterType typeof(void) marks each of the five board commands as taking no argument,
        /// which matches the argument-less Execute methods above.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GB_Init", this.GB_Init) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GB_Clear", this.GB_Clear) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GB_DoHint", this.GB_DoHint) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GB_Win", this.GB_Win) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GB_Lose", this.GB_Lose) { ParameterType = typeof(void) });
        }
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_LevelDescriptorProperty, false,false,false, false));
            list.Add(new ViewModelPropertyInfo(_IsPlayingProperty, false,false,false, false));
            list.Add(new ViewModelPropertyInfo(_BusyProperty, false,false,false, false));
        }
    }

    /// <summary>
    /// The concrete type that the rest of the code references. It adds nothing to the base and only
    /// forwards the aggregator.
    /// </summary>
    public class GameBoardBaseViewModel : GameBoardBaseViewModelBase {
        public GameBoardBaseViewModel (IEventAggregator aggregator) : base (aggregator){

        }
    }
}
