/*
 * Shows one skill button. It sets the price label, sends clicks to the skill's HB_SkillUse
 * command, and greys out the button, price and icon whenever the skill is not usable.
 */
namespace MatchThree
{
	using UnityEngine;
	using uFrame.IOC;
	using uFrame.Kernel;
	using uFrame.MVVM;
	using uFrame.MVVM.Bindings;
	using UnityEngine.UI;
	


	public class HexaBlockPuzzleSkillView : HexaBlockPuzzleSkillViewBase {
        public Text TxtPrice;
        public Image Icon;
        /// <summary>
        /// This model will be activated when you bind object
        /// </summary>
        /// <param name="model"></param>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        /// <summary>
        /// This is where you should bind all your observables
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // The price is written once at bind time, so a later price change is not reflected
            // here.
            TxtPrice.text = HexaBlockPuzzleSkill.Price.ToString();
            
            var btn = GetComponent<Button>();
            
            this.BindButtonToCommand(btn,HexaBlockPuzzleSkill.HB_SkillUse);
            // The button's own normal and disabled colours tint the price and icon, so all three
            // switch together. The true argument applies the current value straight away at bind
            // time.
            this.BindProperty(HexaBlockPuzzleSkill.UsableProperty, usable =>
            {
                btn.interactable = usable;
                TxtPrice.color = usable ? btn.colors.normalColor : btn.colors.disabledColor;
                Icon.color = usable ? btn.colors.normalColor: btn.colors.disabledColor;
            },true);
            this.BindProperty(HexaBlockPuzzleSkill.IsUsingProperty, isUsing =>
            {
              

            },true);
        }
	}
}
