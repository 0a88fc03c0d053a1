/*
 * Generated uFrame base view for one purchasable skill. Its inspector fields give the
 * HexaBlockPuzzleSkillViewModel its starting type, price, in-use and usable flags, and displayed
 * score. ExecuteHB_SkillUse publishes the use command with this model as Sender.
 */
namespace MatchThree {
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using UnityEngine;
    using sysdec = System.Diagnostics;
    using UnityObject = UnityEngine.Object;
    
    public class HexaBlockPuzzleSkillViewBase : ViewBase {
        
        /// <summary>
        /// Starting values, copied into the model only in InitializeViewModel; later edits to these
        /// fields do not reach the model.
        /// </summary>
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public HexaSkillEnum _SkillType;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _Price;
        
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public bool _IsUsing;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _Usable;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _DisplayScore;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(HexaBlockPuzzleSkillViewModel);
            }
        }
        
        /// <summary>
        /// Explicit cast of the bound model; a different model type throws.
        /// </summary>
        public HexaBlockPuzzleSkillViewModel HexaBlockPuzzleSkill {
            get {
                return ((HexaBlockPuzzleSkillViewModel)(this.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            HexaBlockPuzzleSkillViewModel casted = ((HexaBlockPuzzleSkillViewModel)(model));
            casted.SkillType = this._SkillType;
            casted.Price = this._Price;
            casted.IsUsing = this._IsUsing;
            casted.Usable = this._Usable;
            casted.DisplayScore = this._DisplayScore;
        }
        
        /// <summary>
        /// Adds no bindings beyond the base.
        /// </summary>
        public override void Bind() {
            base.Bind();
        }
        
        /// <summary>
        /// Both overloads set Sender to this view's model before OnNext, so subscribers can tell
        /// which skill was used; the command overload reuses the caller's object.
        /// </summary>
        public virtual void ExecuteHB_SkillUse() {
            HB_SkillUseCommand command = new HB_SkillUseCommand();
            command.Sender = this.HexaBlockPuzzleSkill;
            this.HexaBlockPuzzleSkill.HB_SkillUse.OnNext(command);
        }
        
        public virtual void ExecuteHB_SkillUse(HB_SkillUseCommand command) {
            command.Sender = this.HexaBlockPuzzleSkill;
            this.HexaBlockPuzzleSkill.HB_SkillUse.OnNext(command);
        }
    }
}
