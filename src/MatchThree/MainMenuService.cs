namespace MatchThree
{
    using System;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using UniRx;
    using UnityEngine;

    /// <summary>
    /// Moves the main menu between its screens. A request first unloads the current screen; the
    /// switch to nextScreenType follows once SubscreenUnloadCompletedEvent arrives (see
    /// MainMenuRootView). Each screen's IsActive follows MainMenuRoot.CurrentScreenType.
    /// </summary>
    public class MainMenuService : MainMenuServiceBase
    {
        /// <summary>
        /// Subscriptions that belong to the screen being shown. They are disposed on every screen
        /// request.
        /// </summary>
        public static CompositeDisposable SceneDisposables = new CompositeDisposable();

        public Type nextScreenType;

        [Inject("MainMenuRoot")]
        public MainMenuRootViewModel MainMenuRoot { get; set; }

        [Inject]
        public SubScreenController SubScreenController { get; set; }

        public override void Setup()
        {
            base.Setup();
            MainMenuRoot.CurrentScreenTypeProperty.Subscribe(screenType =>
            {
                foreach (var screen in SubScreenController.SubScreenViewModels)
                {
                    screen.IsActive = screen.GetType() == screenType;
                }
            });
            // The main menu opens on the menu screen.
            MainMenuRoot.CurrentScreenType = typeof(MenuScreenViewModel);
        }

        public override void RequestMainMenuScreenCommandHandler(RequestMainMenuScreenCommand data)
        {
            base.RequestMainMenuScreenCommandHandler(data);
            SceneDisposables.Clear();
            nextScreenType = data.ScreenType;
            Publish(new UnloadSubscreenCommand()
            {
                ScreenType = MainMenuRoot.CurrentScreenType,
            });
        }

        /// <summary>
        /// While playing, Back reaches the game service as CustomEscapeEvent (pause, resume, or
        /// leave after a win). The settings screen goes back to whatever screen opened it.
        /// Instructions, categories, level select and the leader board go back to the main menu.
        /// The main menu ignores it.
        /// </summary>
        public override void BackScreenCommandHandler(BackScreenCommand data)
        {
            base.BackScreenCommandHandler(data);
            Type curScreenType = MainMenuRoot.CurrentScreenType;

            if (curScreenType == typeof(PlayScreenViewModel))
            {
                Publish(new CustomEscapeEvent());
            }
            else if (curScreenType == typeof(SettingScreenViewModel))
            {
                Publish(new RequestMainMenuScreenCommand()
                {
                    ScreenType = MainMenuRoot.LastScreenType,
                });
            }
            else if (curScreenType == typeof(InstructionScreenViewModel) || curScreenType == typeof(CategorySelectScreenViewModel)
                || curScreenType == typeof(LevelSelectScreenViewModel) || curScreenType == typeof(LeaderBoardScreenViewModel))
            {
                Publish(new RequestMainMenuScreenCommand()
                {
                    ScreenType = typeof(MenuScreenViewModel),
                });
            }
        }
    }
}
