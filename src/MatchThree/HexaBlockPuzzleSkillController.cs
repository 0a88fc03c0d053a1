/*
 * Skill controller whose two overrides only call the base versions, so setup and skill use behave
 * exactly as in HexaBlockPuzzleSkillControllerBase.
 */
using UnityEngine;
using DG.Tweening;

namespace MatchThree
{
    public class HexaBlockPuzzleSkillController : HexaBlockPuzzleSkillControllerBase
    {
        public override void InitializeHexaBlockPuzzleSkill(HexaBlockPuzzleSkillViewModel viewModel)
        {
            base.InitializeHexaBlockPuzzleSkill(viewModel);

        }

        public override void HB_SkillUse(HexaBlockPuzzleSkillViewModel viewModel)
        {
            base.HB_SkillUse(viewModel);

        }

    }

}
