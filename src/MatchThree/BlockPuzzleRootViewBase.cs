/*
 * Unity view base for the game root. Inspector-set score values seed a BlockPuzzleRootViewModel
 * when the view model is initialized, and BP_NextStage commands are forwarded to that view model's
 * signal. ViewModelObject is cast to BlockPuzzleRootViewModel, so it must be of that type.
 */
namespace MatchThree
{
    using System;
    using uFrame.MVVM;
    using UnityEngine;

    public class BlockPuzzleRootViewBase : GameRootViewBase
    {
        #region UFrame View Model Properies
        /// <summary>
        /// Hidden serialized field, copied into the view model's Score during InitializeViewModel.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _Score;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _TotalScore;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public int _TargetScore;
        #endregion
        
        public BlockPuzzleRootViewBase()
        {
        }
        
        public override string DefaultIdentifier
        {
            get
            {
                // Identifier used for the view model when none is set.
                return "BlockPuzzleRoot";
            }
        }
        
        public override Type ViewModelType
        {
            get
            {
                return typeof(BlockPuzzleRootViewModel);
            }
        }
        
        public BlockPuzzleRootViewModel BlockPuzzleRoot
        {
            get
            {
                return ((BlockPuzzleRootViewModel)(this.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
            // The cast throws InvalidCastException if the model is not a BlockPuzzleRootViewModel.
            // Base initialization runs first, then the three inspector values overwrite the
            // scores.
            var castedViewModel = ((BlockPuzzleRootViewModel)(model));
            castedViewModel.Score = this._Score;
            castedViewModel.TotalScore = this._TotalScore;
            castedViewModel.TargetScore = this._TargetScore;
        }
        
        public override void Bind()
        {
            base.Bind();
        }
        
        #region Command Methods
        public virtual void ExecuteBP_NextStage()
        {
            // Builds a fresh command with the root view model as Sender.
            this.BlockPuzzleRoot.BP_NextStage.OnNext(new BP_NextStageCommand() { Sender = this.BlockPuzzleRoot, });
        }
        
        public virtual void ExecuteBP_NextStage(BP_NextStageCommand command)
        {
            // Overwrites any Sender already set on the command before forwarding it.
            command.Sender = this.BlockPuzzleRoot;
            this.BlockPuzzleRoot.BP_NextStage.OnNext(command);
        }
        #endregion
    }
}
