/*
 * Base view for a level slot. When the model is initialized, it seeds a LevelSlotViewModel from
 * serialized inspector values and exposes it as LevelSlot. It provides executers for two commands;
 * each stamps the model as Sender and pushes the command on the model's matching observable
 * stream.
 */
#pragma warning disable CS1591
#pragma warning disable CS0067
#pragma warning disable CS0108
#pragma warning disable CS0618
#pragma warning disable CS0649
namespace MatchThree
{
    using System;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Bindings;
    using uFrame.Kernel;
    using UniRx;
    using UnityEngine;


    /// <summary>
    /// The Base class for LevelSlotView
    /// </summary>
    public partial class LevelSlotViewBase : uFrame.MVVM.ViewBase
    {
        
        #region Fields
        /// <summary>
        /// Serialized defaults; InitializeViewModel writes each of these over its view-model
        /// property, so they win over any earlier model values.
        /// </summary>
        [HideInInspector][SerializeField][UFGroup("View Model Properties")]
        public bool _Active;
        [HideInInspector][SerializeField][UFGroup("View Model Properties")]
        public int _LevelId;
        [HideInInspector][SerializeField][UFGroup("View Model Properties")]
        public int _Score;
        [HideInInspector][SerializeField][UFGroup("View Model Properties")]
        public int _nStar;
        [HideInInspector][SerializeField][UFGroup("View Model Properties")]
        public int _Award;
        /// <summary>
        /// Initial slot state; LevelSlotView maps each state value to one indicator object.
        /// </summary>
        [HideInInspector][SerializeField][UFGroup("View Model Properties")]
        public LevelSlotState _State;    
    #endregion
    
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Declares the view-model type the framework should pair with this view; the LevelSlot
        /// cast relies on it.
        /// </summary>
        public override Type ViewModelType
        {
            get { return typeof (LevelSlotViewModel); }
        }
        
        #region Properties
        /// <summary>
        /// Direct cast: gives null while no model is bound and throws for a model of another type.
        /// </summary>
        public LevelSlotViewModel LevelSlot
        {
            get { return (LevelSlotViewModel)this.ViewModelObject; }
        }
        
        #endregion
        
        /// <summary>
        /// This method will initialize the view-models properties
        /// </summary>
        /// <param name="model">The view-model</param>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel (model);
            // Throws before copying anything if the model is not a LevelSlotViewModel.
            var vmLevelSlot = (LevelSlotViewModel)model;
            vmLevelSlot.Active = this._Active;
            vmLevelSlot.LevelId = this._LevelId;
            vmLevelSlot.Score = this._Score;
            vmLevelSlot.nStar = this._nStar;
            vmLevelSlot.Award = this._Award;
            vmLevelSlot.State = this._State;
        }
        
        /// <summary>
        /// Bind the Node to the container
        /// </summary>
        public override void Bind ()
        {
            base.Bind ();
        }
        #region Command Executers
        /// <summary>
        /// Creates a command that carries only Sender and publishes it on UpdateLevelSlotView for
        /// any subscriber.
        /// </summary>
        public virtual void ExecuteUpdateLevelSlotView()
        {
            var cmd = new UpdateLevelSlotViewCommand();
            // Set the cmd parameters here
            cmd.Sender = this.LevelSlot;
            this.LevelSlot.UpdateLevelSlotView.OnNext(cmd);
        }
        /// <summary>
        /// Called by LevelSlotView once its tap animation ends; publishes a fresh
        /// LevelSelectCommand on LevelSelect.
        /// </summary>
        public virtual void ExecuteLevelSelect()
        {
            var cmd = new LevelSelectCommand();
            // Set the cmd parameters here
            cmd.Sender = this.LevelSlot;
            this.LevelSlot.LevelSelect.OnNext(cmd);
        }
        
        /// <summary>
        /// Overloads taking a command keep whatever data the caller set, but always overwrite
        /// Sender with this view's model.
        /// </summary>
        public virtual void ExecuteUpdateLevelSlotView(UpdateLevelSlotViewCommand command)
        {
            command.Sender = this.LevelSlot;
            this.LevelSlot.UpdateLevelSlotView.OnNext(command);
        }
        
        /// <summary>
        /// Same pattern for level selection: Sender is replaced, then the command goes to the
        /// LevelSelect stream.
        /// </summary>
        public virtual void ExecuteLevelSelect(LevelSelectCommand command)
        {
            command.Sender = this.LevelSlot;
            this.LevelSlot.LevelSelect.OnNext(command);
        }
        #endregion
        
        #region State Bindings
        #region EnterStates
        #endregion
        
        #region ExitStates
        #endregion
        #endregion
    }
}
