/*
 * Coordinates main-menu screen changes from the root view. An unload request closes the open
 * popup. When the subscreen reports that its unload finished, the view records the screen it is
 * leaving. If Interstitial is set, it also fades a covering canvas in, switches CurrentScreenType
 * to the service's next screen while the canvas is opaque, then fades the canvas out again.
 * Pressing Escape publishes a BackScreenCommand. Back maps each known screen type to the screen it
 * should return to.
 */
namespace MatchThree
{
    using UnityEngine;
    using System;
    using System.Linq;
    using MatchThree;
    using uFrame.MVVM;
    using uFrame.Kernel;
    using uFrame.MVVM.Services;
    using uFrame.IOC;
    using UniRx;
    using UnityEngine.UI;
    using UnityEngine.Serialization;
    using DG.Tweening;   

    public class MainMenuRootView : MainMenuRootViewBase
    {
        /// <summary>
        /// When true, screen switches run behind the IntersitialScene fade; when false, the
        /// completion handler only records LastScreenType.
        /// </summary>
        public bool Interstitial;
        public CanvasGroup IntersitialScene;

        [Inject]
        public MainMenuService MainMenuService { get; set; }

        public override void Bind()
        {
            base.Bind();
            // SubScreenView subscribes to the same command to start its out animation, so the
            // popup closes while the screen animates out.
            this.OnEvent<UnloadSubscreenCommand>().Subscribe(_ =>
            {
                PopupManager.Instance.ClosePopup();
            });
            // SubScreenView publishes this event once AnimOut has finished.
            this.OnEvent<SubscreenUnloadCompletedEvent>().Subscribe(_ =>
            {
                // Must run before CurrentScreenType is overwritten; Back relies on LastScreenType
                // to return from the settings screen.
                MainMenuRoot.LastScreenType = MainMenuRoot.CurrentScreenType;
                if (Interstitial)
                {
                    // Alpha is reset before activation so the canvas starts fully transparent
                    // instead of showing at a leftover alpha.
                    IntersitialScene.alpha = 0;
                    IntersitialScene.gameObject.SetActive(true);
                    // The screen swap happens in this OnComplete, after 0.3 s, while the canvas
                    // fully covers the UI; the whole cover takes 0.6 s.
                    IntersitialScene.DOFade(1, 0.3f).OnComplete(() =>
                    {
                        MainMenuRoot.CurrentScreenType = MainMenuService.nextScreenType;
                        IntersitialScene.DOFade(0, 0.3f).OnComplete(() =>
                        {
                            IntersitialScene.gameObject.SetActive(false);
                        });
                    });
                }
            });

            // Checks for Escape every frame.
            this.UpdateAsObservable()
                .Where(_ => Input.GetKeyDown(KeyCode.Escape))
                .Subscribe(_ =>
                {
                    Publish(new BackScreenCommand());
                    print("Escape");
                });
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        /// <summary>
        /// Returns to MenuScreenViewModel from the instruction, level-select and play screens. From
        /// settings it returns to LastScreenType, whatever screen was current before the last
        /// unload. Any other current type publishes nothing.
        /// </summary>
        private void Back()
        {

            Type curScreenType = MainMenuRoot.CurrentScreenType;
           
            if (curScreenType == typeof(InstructionScreenViewModel))
            {
                Publish(new RequestMainMenuScreenCommand()
                {
                    ScreenType = typeof(MenuScreenViewModel),
                });
            }
            else if (curScreenType == typeof(SettingScreenViewModel))
            {
                Publish(new RequestMainMenuScreenCommand()
                {
                    ScreenType = MainMenuRoot.LastScreenType,
                });
            }
            else if (curScreenType == typeof(LevelSelectRootViewModel))
            {
                Publish(new RequestMainMenuScreenCommand()
                {
                    ScreenType = typeof(MenuScreenViewModel),
                });
            }
            else if (curScreenType == typeof(PlayScreenViewModel))
            {
                Publish(new RequestMainMenuScreenCommand()
                {
                    ScreenType = typeof(MenuScreenViewModel),
                });
            }
        }


        /// <summary>
        /// Views for the Screens collection are created straight from each view model; adding and
        /// removing them needs no extra handling.
        /// </summary>
        public override ViewBase ScreensCreateView(uFrame.MVVM.ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }

        public override void ScreensAdded(ViewBase view)
        {

        }

        public override void ScreensRemoved(ViewBase view)
        {

        }
    

     
    }
}
