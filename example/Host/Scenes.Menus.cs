using System.Collections.Generic;
using MatchThree;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The menus every game's scene holds: the main menu root with its seven screens, the popups,
    /// the info pages, the leader board pages and the frame-rate label. The root view fades its
    /// IntersitialScene in and out and switches the screen under it. The popups lie in a canvas
    /// of their own over the game's (root "PopupCanvas"). Screen positions (y up, origin at the
    /// centre), buttons 180 x 50, kept to the top and bottom edges that the games leave free:
    /// menu screen: MenuBackground (shown while the screen is up); BtnCategory, BtnPlay, BtnSetting,
    /// BtnInstruction, BtnLeaderBoard at (-400 / -200 / 0 / 200 / 400, -935);
    /// every screen: TxtTitle (its name); every other screen: BtnHome (-440, 935), BtnBack (440, 935);
    /// play screen: BtnStatus (-240, 860) (shows the status popup), BtnSetting (0, 860), BtnEscape
    /// (240, 860) (publishes CustomEscapeEvent);
    /// instruction screen: BtnPrev (-400, -935), ToggleDoNotShow (0, -935), BtnNext (400, -935);
    /// leader board screen: LeaderBoardSnap at (0, 0), its pages 900 x 1200 side by side, the shown
    /// one at (0, 0), swiped with `drag`;
    /// popups: BtnClose (0, -400).
    /// </summary>
    public static partial class Scenes
    {
        static readonly Vector2 MenuButtonSize = new Vector2(180, 50);

        public static void Menus(GameObject canvas)
        {
            var root = Child(canvas, "MainMenuRoot");
            root.SetActive(false);
            var view = root.AddComponent<MainMenuRootView>();

            var menu = MenuScreen<MenuScreenView>(root, "MenuScreen", true);
            ScreenBackground(menu, "MenuBackground");
            SceneChange(menu, "BtnCategory", -400, -935, SubScreenState.Category);
            SceneChange(menu, "BtnPlay", -200, -935, SubScreenState.Play);
            SceneChange(menu, "BtnSetting", 0, -935, SubScreenState.Setting);
            SceneChange(menu, "BtnInstruction", 200, -935, SubScreenState.Instruction);
            SceneChange(menu, "BtnLeaderBoard", 400, -935, SubScreenState.LeaderBoard);

            var category = MenuScreen<SubScreenView>(root, "CategorySelectScreen", false);
            OnEventText(category, "TxtTotalStars", 0, 860, "CategoryScreenOnEvent", "nStars");
            var badge = MenuImage(category, "ImgStarBadge", -120, 860, 60, 60).gameObject.AddComponent<ActiveBindingOnEventComponent>();
            badge.EventName = "CategoryScreenOnEvent";
            badge.PropertyName = "nStars";
            badge.Conditon = MyEnumCondition.Greater;
            badge.ConditionValue = 0;

            var level = MenuScreen<SubScreenView>(root, "LevelSelectScreen", false);
            OnEventText(level, "TxtProgress", 0, 860, "LevelScreenOnEvent", "Progress");

            var play = MenuScreen<SubScreenView>(root, "PlayScreen", false);
            ScreenBackground(play, "Background");
            Widget<Button>(play, "BtnStatus", new Vector2(-240, 860), MenuButtonSize).gameObject.AddComponent<ShowPopupButton>().popUpEnum = PopupEnum.Status;
            var escape = Widget<Button>(play, "BtnEscape", new Vector2(240, 860), MenuButtonSize).gameObject;
            PublishOn(escape, "CustomEscapeEvent");
            var usable = escape.AddComponent<InteractableBindingComponent>();
            usable.PropertyName = "IsActive";
            usable.Conditon = MyEnumCondition.True;
            SceneChange(play, "BtnSetting", 0, 860, SubScreenState.Setting);

            MenuScreen<SubScreenView>(root, "SettingScreen", false);
            InfoPages(MenuScreen<SubScreenView>(root, "InstructionScreen", false));
            LeaderBoardPages(MenuScreen<SubScreenView>(root, "LeaderBoardScreen", false));

            var interstitial = MenuImage(root, "IntersitialScene", 0, 0, Screen.width, Screen.height);
            interstitial.raycastTarget = false;
            interstitial.color = new Color(0, 0, 0, 1);
            view.Interstitial = true;
            view.IntersitialScene = interstitial.gameObject.AddComponent<CanvasGroup>();
            interstitial.gameObject.SetActive(false);

            root.AddComponent<OnEventActiveManager>();
            MenuPopups(canvas);
            PopupSounds();

            var fps = Child(canvas, "FPSDisplay");
            fps.SetActive(false);
            var display = fps.AddComponent<FPSDisplay>();
            display.SetFrameRate = true;
            display.TargetFrameRate = 60;
            fps.SetActive(true);
            root.SetActive(true);
        }

        /// <summary>A screen view (VM found by its name) whose ScreenUIContainer is returned; all but the menu screen have Home and Back.</summary>
        static GameObject MenuScreen<TView>(GameObject root, string identifier, bool active) where TView : SubScreenView
        {
            var view = Child<TView>(root, identifier);
            view.Identifier = identifier;
            view._IsActive = active;
            var container = Child(view.gameObject, "Container");
            view.ScreenUIContainer = container;
            Label(container, "TxtTitle", new Vector2(0, 940)).text = identifier;
            if (identifier == "MenuScreen")
            {
                view._BindHome = false;
                view._BindBack = false;
            }
            else
            {
                SetField(view, "_HomeButton", Widget<Button>(container, "BtnHome", new Vector2(-440, 935), MenuButtonSize));
                SetField(view, "_BackButton", Widget<Button>(container, "BtnBack", new Vector2(440, 935), MenuButtonSize));
            }
            return container;
        }

        /// <summary>A full-screen image under the screen's other objects, shown while the screen is active.</summary>
        static void ScreenBackground(GameObject container, string name)
        {
            var background = MenuImage(container.transform.parent.gameObject, name, 0, 0, Screen.width, Screen.height);
            background.raycastTarget = false;
            var shown = background.gameObject.AddComponent<ActiveBindingComponent>();
            shown.PropertyName = "IsActive";
            shown.Conditon = MyEnumCondition.True;
            background.transform.SetAsFirstSibling();
        }

        static void SceneChange(GameObject parent, string name, float x, float y, SubScreenState screen)
        {
            Widget<Button>(parent, name, new Vector2(x, y), MenuButtonSize).gameObject.AddComponent<SceneChangeButton>().ToScreen = screen;
        }

        static void OnEventText(GameObject parent, string name, float x, float y, string eventName, string propertyName)
        {
            var text = Label(parent, name, new Vector2(x, y));
            var binding = text.gameObject.AddComponent<TextBindingOnEventComponent>();
            binding.EventName = eventName;
            binding.PropertyName = propertyName;
        }

        /// <summary>How to play, three pages; "do not show again" is kept under DoNotShowInstruction.</summary>
        static void InfoPages(GameObject container)
        {
            var pages = Child<InfomationPagesScript>(container, "InfoPages");
            pages.PlayerPrefKey = "DoNotShowInstruction";
            pages.Contents = new List<string> { "Choose a mode and a level.", "Clear the board to win stars.", "Stars unlock new categories." };
            pages.Items = new List<GameObject>();
            pages.Content = Label(pages.gameObject, "TxtContent", new Vector2(0, 760));
            pages.PageNumber = Child<TextMeshProUGUI>(pages.gameObject, "TxtPageNumber");
            pages.PageNumber.raycastTarget = false;
            pages.PageNumber.transform.position = new Vector3(0, -880);
            pages.BtnPre = Widget<Button>(pages.gameObject, "BtnPrev", new Vector2(-400, -935), MenuButtonSize);
            pages.BtnNext = Widget<Button>(pages.gameObject, "BtnNext", new Vector2(400, -935), MenuButtonSize);
            pages.DoNotShowAgainBtn = Widget<Toggle>(pages.gameObject, "ToggleDoNotShow", new Vector2(0, -935), MenuButtonSize);
        }

        /// <summary>
        /// Three swiped pages with a dot each, side by side as the level select's pages; each page's
        /// VerticalScrollRect takes the drags on it and hands the more horizontal ones to the snap.
        /// </summary>
        static void LeaderBoardPages(GameObject container)
        {
            var snap = Snap(container, "LeaderBoardSnap", Vector2.zero, new Vector2(900, 1200), PageDot(PrefabRoot()));
            snap.viewFirst = true;
            var content = snap.GetComponent<ScrollRect>().content.gameObject;
            foreach (var name in new[] { "PageToday", "PageWeek", "PageAllTime" })
            {
                var page = MenuImage(content, name, 0, 0, 900, 1200).gameObject;
                page.AddComponent<VerticalScrollRect>();
                Label(page, "TxtPage").text = name.Substring(4);
            }
        }

        /// <summary>The popups the code shows, in the scene's PopupManager.</summary>
        static void MenuPopups(GameObject canvas)
        {
            var container = Popups(canvas);
            MenuPopup(container, "PopupConfirmPlay", PopupEnum.ConfirmPlay);
            MenuPopup(container, "PopupPause", PopupEnum.Pause);
            var win = MenuPopup(container, "PopupWin", PopupEnum.Win);
            var stars = Child(win, "Stars");
            for (int i = 0; i < 3; i++)
            {
                var star = MenuImage(stars, "Star" + (i + 1), -200 + 200 * i, i == 1 ? 300 : 250, 120, 120);
                star.raycastTarget = false;
                star.gameObject.AddComponent<GAui>();
            }
            stars.AddComponent<AnimGroup>();
            MenuPopup(container, "PopupGameOver", PopupEnum.GameOver);
            MenuPopup(container, "PopupStatus", PopupEnum.Status);
        }

        /// <summary>A popup panel, hidden as in the scene file; PopupManager wakes it at start.</summary>
        static GameObject MenuPopup(Transform container, string name, PopupEnum popup)
        {
            var panel = MenuImage(container.gameObject, name, 0, 0, 800, 1000).gameObject;
            panel.SetActive(false);
            panel.AddComponent<GAui>();
            var item = panel.AddComponent<PopupItem>();
            item.Popup = popup;
            item.Close = Widget<Button>(panel, "BtnClose", new Vector2(0, -400), MenuButtonSize);
            return panel;
        }

        /// <summary>The popup show and hide sounds in the audio service's list, unless the scene already has them.</summary>
        static void PopupSounds()
        {
            var audio = MyAudioControllerService.Instance;
            if (audio == null) return;
            foreach (var sound in new[] { SoundEnum.PopupShow, SoundEnum.PopupHide })
            {
                if (!audio.SoundList.Exists(item => item.Key == sound))
                    audio.SoundList.Add(new AudioItem { Key = sound, AndroidFilePath = sound + ".ogg" });
            }
        }

        static Image MenuImage(GameObject parent, string name, float x, float y, float width, float height)
        {
            var image = Child<Image>(parent, name);
            image.transform.position = new Vector3(x, y);
            image.rectTransform.sizeDelta = new Vector2(width, height);
            return image;
        }
    }
}
