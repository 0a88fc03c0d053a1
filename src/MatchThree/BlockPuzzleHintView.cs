/*
 * Makes a hint's item pulse in transparency while the hint's Active property is true, and restores
 * it when the property turns false.
 */
using MatchThree;

using UnityEngine;
using UnityEngine.UI;
using UniRx;

using UniRx.Diagnostics;
using DG.Tweening;

namespace MatchThree
{
public class BlockPuzzleHintView : BlockPuzzleHintViewBase
{
    private CanvasGroup _itemCanvasGroup;
    protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
    {
        base.InitializeViewModel(model);

    }
    public override void Bind()
    {
        base.Bind();
        _itemCanvasGroup = _Item.GetComponent<CanvasGroup>();
        // The final true argument applies the handler to the current value at bind time as well.
        this.BindProperty(BlockPuzzleHint.ActiveProperty, active =>
        {
            // Stops any running fade first. When deactivated, the item is fully opaque again.
            _itemCanvasGroup.DOKill();
            if (active)
            {
                _itemCanvasGroup.alpha = 0.5f;
                // Fades between alpha 0.5 and 0.8 over 0.25 seconds each way, looping until the
                // next change calls DOKill.
                _itemCanvasGroup.DOFade(0.8f, 0.25f).SetLoops(-1, LoopType.Yoyo);
            }
            else
            {
                _itemCanvasGroup.alpha = 1f;
            }
        }, true);
    }
}
}
