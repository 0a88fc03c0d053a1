/*
 * Shows one level slot. Visibility follows Active, and exactly one of four state indicators is
 * shown. The hit button is hidden while the slot is locked, and a tap plays a short scale pulse
 * before sending the level-select command.
 */
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UnityEngine;

namespace MatchThree
{
    using DG.Tweening;

    public class LevelSlotView : LevelSlotViewBase
    {
        public GameObject IsLocked;

        public GameObject IsUnlocked;

        public GameObject IsPassed;

        public GameObject IsIndicated;

        public UnityEngine.UI.Button BtnHit;

        public override void Bind()
        {
            base.Bind();

            this.BindProperty(LevelSlot.ActiveProperty, active =>
            {
                this.gameObject.SetActive(active);
            }, true);

            // DisposeWith ties this button binding to the game object's lifetime, so the handler
            // is released along with the slot.
            this.BindButtonToHandler(BtnHit, () =>
            {
                // The 1.05 scale over 0.075 s yoyos back; LevelSelect is executed only after the
                // pulse completes.
                this.transform.DOScale(new Vector3(1.05f, 1.05f), 0.075f).SetLoops(2, LoopType.Yoyo).OnComplete(() => {
                    LevelSlot.ExecuteLevelSelect();
                });
            }).DisposeWith(this.gameObject);

            this.BindProperty(LevelSlot.StateProperty, state =>
            {
                IsLocked.SetActive(state == LevelSlotState.Locked);
                IsUnlocked.SetActive(state == LevelSlotState.Unlocked);
                IsPassed.SetActive(state == LevelSlotState.Passed);
                IsIndicated.SetActive(state == LevelSlotState.Indicated);
                // Hiding the button for locked slots is what keeps them from being selected.
                BtnHit.gameObject.SetActive(state != LevelSlotState.Locked);
            }, true);
        }
    }
}
