/*
 * Animates subscreens in and out with GAui controllers. On activation, the view shows its UI
 * container and plays InAnims. On an UnloadSubscreenCommand naming this view model's type, it
 * waits while any popup is busy, plays OutAnims and publishes SubscreenUnloadCompletedEvent, which
 * MainMenuRootView handles. One second later it resets and disables every controller. AnimIn turns
 * them back on the next time the screen is shown.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MatchThree
{
    using UnityEngine;
    using UnityEngine.UI;
    using uFrame.MVVM;
    using uFrame.Kernel;
    using UniRx;

    using System;   

    public class SubScreenView : SubScreenViewBase
    {
        public GameObject ScreenUIContainer;
        public List<GAui> InAnims = new List<GAui>();
        public List<GAui> OutAnims = new List<GAui>();

        public override void Bind()
        {
            base.Bind();
            // Every subscreen view receives the command; the filter compares against the runtime
            // type of the bound view model, so only the targeted screen reacts.
            this.OnEvent<UnloadSubscreenCommand>().Where(data => data.ScreenType == SubScreen.GetType()).Subscribe(data =>
            {
                // With false, FromCoroutine emits once when AnimOut ends, not on every yield.
                Observable.FromCoroutine(AnimOut, false).Subscribe(_ =>
                {
                    Publish(new SubscreenUnloadCompletedEvent());
                    // Interval with Take(1) fires a single time, one second after the completion
                    // event has been published.
                    Observable.Interval(TimeSpan.FromSeconds(1)).Take(1).Subscribe(l =>
                    {
                        foreach (GAui controller in InAnims)
                        {
                            controller.Reset();
                            controller.enabled = false;
                        }

                        foreach (GAui controller in OutAnims)
                        {
                            controller.Reset();
                            controller.enabled = false;
                        }
                    });
                });
            });
        }

        public override void IsActiveChanged(bool active)
        {
            // The container is toggled at once. Deactivation plays no out animation here, because
            // that runs through the unload command.
            ScreenUIContainer.gameObject.SetActive(active);
            if (active)
            {
                Observable.FromCoroutine(AnimIn, false).Subscribe();
            }
        }
       
        public virtual IEnumerator AnimIn()
        {
            // Re-enables controllers that the unload cleanup disabled, including OutAnims, so a
            // later MoveOut can run.
            foreach (GAui animationController in InAnims)
            {
                if (!animationController.enabled)
                {
                    animationController.enabled = true;
                }
            }
            foreach (GAui animationController in OutAnims)
            {
                if (!animationController.enabled)
                {
                    animationController.enabled = true;
                }
            }

            foreach (GAui animationController in InAnims)
            {
                // Controllers on inactive objects are not started.
                if (animationController.gameObject.activeInHierarchy)
                {
                    animationController.MoveIn();
                }
            }

            // Polls every 0.05 s until the InAnims controllers report that they have finished.
            while (InAnims.IsAnimating())
            {
                yield return new WaitForSeconds(0.05f);
            }
        }

        public virtual IEnumerator AnimOut()
        {
            // Waits frame by frame while any popup reports Busy before animating out.
            while (PopupManager.Instance.Popups.Any(x => x.Busy))
            {
                yield return null;
            }
            foreach (GAui animationController in OutAnims)
            {
                if (animationController.gameObject.activeInHierarchy)
                {
                    animationController.MoveOut();
                }
            }

            // Yields each frame, so the completion event fires only after every out animation
            // stops.
            while (OutAnims.IsAnimating())
            {
                yield return null;
            }
        }
    }
}
