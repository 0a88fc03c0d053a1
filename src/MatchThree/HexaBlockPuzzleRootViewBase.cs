/*
 * Generated uFrame base view for the puzzle's root, built on GameRootViewBase. During
 * initialization its inspector fields seed BestScore, Score, Coin, ChoosingSkill and ShouldUseHint
 * on the HexaBlockPuzzleRootViewModel. Bind then mirrors the model's Skills collection as child
 * views under _SkillsParent. ExecuteHB_TweenScore publishes the score tween command with the root
 * model as Sender.
 */
namespace MatchThree {
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using UnityEngine;
    using UnityEngine.Serialization;
    using sysdec = System.Diagnostics;
    using UnityObject = UnityEngine.Object;
    
    public class HexaBlockPuzzleRootViewBase : GameRootViewBase {
        
        /// <summary>
        /// Starting values applied to the model once, in InitializeViewModel; later edits to these
        /// fields do not reach it.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _BestScore;
        
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public int _Score;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _Coin;
        
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public ViewBase _ChoosingSkill;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _ShouldUseHint;
        
        /// <summary>
        /// Parent transform for skill views; the FormerlySerializedAs name keeps data saved under
        /// the older field name.
        /// </summary>
        [FormerlySerializedAs("_Skillsparent")]
        [UFGroup("Skills")]
        [HideInInspector]
        [SerializeField]
        protected Transform _SkillsParent;
        
        [SerializeField]
        [FormerlySerializedAs("_SkillsviewFirst")]
        [UFGroup("Skills")]
        [HideInInspector]
        protected bool _SkillsViewFirst;
        
        /// <summary>
        /// When false, no skill views are created for the Skills collection.
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("Skills")]
        public bool _BindSkills = true;
        
        /// <summary>
        /// Fixed identifier rather than the base default.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return "HexaBlockPuzzleRoot";
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(HexaBlockPuzzleRootViewModel);
            }
        }
        
        /// <summary>
        /// Explicit cast of the bound model; a different model type throws.
        /// </summary>
        public HexaBlockPuzzleRootViewModel HexaBlockPuzzleRoot {
            get {
                return ((HexaBlockPuzzleRootViewModel)(this.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            HexaBlockPuzzleRootViewModel casted = ((HexaBlockPuzzleRootViewModel)(model));
            casted.BestScore = this._BestScore;
            casted.Score = this._Score;
            casted.Coin = this._Coin;
            // Choosing Skill
            casted.ChoosingSkill = (this._ChoosingSkill == null) ? (default(HexaBlockPuzzleSkillViewModel)) : (uFrame.MVVM.Services.ViewService.FetchViewModel(this._ChoosingSkill) as HexaBlockPuzzleSkillViewModel);
            casted.ShouldUseHint = this._ShouldUseHint;
        }
        
        public override void Bind() {
            base.Bind();
            if ((this._BindSkills == true)) {
                // Creates a view per skill model through SkillsCreateView, and calls the two hooks
                // as skills are added or removed.
                uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<HexaBlockPuzzleSkillViewModel>(this, HexaBlockPuzzleRoot.Skills, SkillsCreateView, SkillsAdded, SkillsRemoved, _SkillsParent, _SkillsViewFirst);
            }
        }
        
        public virtual uFrame.MVVM.ViewBase SkillsCreateView(uFrame.MVVM.ViewModel viewModel) {
            return this.InstantiateView(viewModel);
        }
        
        /// <summary>
        /// Empty hooks for subclasses to override.
        /// </summary>
        public virtual void SkillsAdded(uFrame.MVVM.ViewBase view) {
        }
        
        public virtual void SkillsRemoved(uFrame.MVVM.ViewBase view) {
        }
        
        /// <summary>
        /// Builds a new command; the overload below instead reuses the caller's command and
        /// overwrites its Sender.
        /// </summary>
        public virtual void ExecuteHB_TweenScore() {
            HB_TweenScoreCommand command = new HB_TweenScoreCommand();
            command.Sender = this.HexaBlockPuzzleRoot;
            this.HexaBlockPuzzleRoot.HB_TweenScore.OnNext(command);
        }
        
        public virtual void ExecuteHB_TweenScore(HB_TweenScoreCommand command) {
            command.Sender = this.HexaBlockPuzzleRoot;
            this.HexaBlockPuzzleRoot.HB_TweenScore.OnNext(command);
        }
    }
}
