/*
 * Hint view that adds nothing to the base initialization or binding.
 */
using uFrame.MVVM;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
namespace MatchThree {
    public class JewelsPopHintView : JewelsPopHintViewBase {
        protected override void  InitializeViewModel(ViewModel model) {
             base.InitializeViewModel(model);
        }
        public override void Bind() {
            base.Bind();
        }
    }
}
