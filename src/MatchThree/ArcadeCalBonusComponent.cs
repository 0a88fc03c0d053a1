/*
 * Runs the end-of-game sequence for the arcade board. It shows a finalizing panel with a fixed
 * bonus of 800 and the count of active items, blinks the items, and bursts up to ten of them one
 * at a time. It then bursts the rest together and opens the Win popup if the score reached the
 * target, otherwise the GameOver popup.
 */
using System.Collections;
using System.Linq;
using DG.Tweening;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree {
	public class ArcadeCalBonusComponent : ArcadeCalBonusComponentBase {
		public GameObject FinalizingUI;
		public CanvasGroup ItemCanvasGroup;
		public Transform BonusTextAndLabel;
		public Text TxtBonus;
		public Text TxtItemsLeft;

		public override void Bind(uFrame.MVVM.ViewBase view) {
			base.Bind(view);
			view.BindProperty(BonusProperty, value => TxtBonus.text = value.ToString(), true);
			view.BindProperty(ItemsLeftProperty, value => TxtItemsLeft.text = value.ToString(), true);
		}

		P<int> BonusProperty = new P<int>();
		P<int> ItemsLeftProperty = new P<int>();

		/// <summary>
		/// Hides the panel and restores full item alpha, undoing what FinalizingGame sets.
		/// </summary>
		public void Reset() {
			FinalizingUI.SetActive(false);
			ItemCanvasGroup.alpha = 1f;
		}

		public IEnumerator FinalizingGame() {
			// The 'as' casts give null when View or Board is of another type, so this coroutine
			// needs a JewelsPopRootView with a JewelsPopBoardViewModel board.
			var gameRoot = (View as JewelsPopRootView).JewelsPopRoot;
			var board = gameRoot.Board as JewelsPopBoardViewModel;
			FinalizingUI.SetActive(true);
			BonusTextAndLabel.localScale = Vector3.one;
			BonusProperty.Value = 800;
			var leftItems = board.Items.Where(x => x.Active).ToList();
			ItemsLeftProperty.Value = leftItems.Count;
			// Six yoyo loops of 0.15 s blink the items three times over 0.9 s. Because the count
			// is even, they end back at full alpha.
			ItemCanvasGroup.DOFade(0f, 0.15f).SetLoops(6, LoopType.Yoyo);
			yield return new WaitForSeconds(1.5f);
			// Caps single pops at ten. With 14 items left, ten pop 0.2 s apart and the last four
			// burst together after the loop.
			var nPops = leftItems.Count <= 10 ? leftItems.Count : 10;
			for (var i = 0; i < nPops; i++) {
				ItemsLeftProperty.Value -= 1;
				leftItems.First().ExecuteJP_ItemBurst(0);
				// Dropping the head keeps First() on the next unpopped item and leaves only the
				// remainder for the foreach below.
				leftItems.RemoveAt(0);
				BonusTextAndLabel.DOScale(0.85f, 0.1f).SetLoops(2, LoopType.Yoyo);
				yield return new WaitForSeconds(0.2f);
			}
			yield return new WaitForSeconds(1f);
			foreach (var item in leftItems) {
				item.ExecuteJP_ItemBurst(0);
			}
			yield return new WaitForSeconds(0.5f);
			FinalizingUI.SetActive(false);
			if (gameRoot.Score >= gameRoot.TargetScore) {
				PopupManager.Instance.ShowPopup(PopupEnum.Win, 0f).Subscribe();
			} else {
				PopupManager.Instance.ShowPopup(PopupEnum.GameOver, 0f).Subscribe();
			}
			yield return null;
		}
	}
}
