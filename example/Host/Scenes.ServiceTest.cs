using System;
using System.Collections.Generic;
using MatchThree;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void ServiceTest() => ServiceTestObjects.Build();

        /// <summary>
        /// The service-test scene: the settings row (Sound (-300, 800), Music (-100, 800), Volume
        /// (200, 800), 400 wide) and toast of MyServiceRootView, the audio, ads, social and game
        /// service panels, the debug log, buttons publishing IntroFinishedEvent and a toast, and the
        /// menus, whose BtnLeaderBoard opens the leaderboard screen.
        /// </summary>
        static class ServiceTestObjects
        {
            static readonly Vector2 WidgetSize = new Vector2(160, 80);

            public static void Build()
            {
                // This kernel has no level manager. It loads the service, leaderboard and menu
                // systems only.
                var kernel = Kernel(new[] { typeof(MyServiceSystemLoader), typeof(LocalLeaderBoardSystemLoader), typeof(MainMenuSystemLoader) },
                    new[] { typeof(MyAudioControllerService), typeof(AdsManagerService), typeof(MySocialService), typeof(MyGameService), typeof(MainMenuService) });
                var audio = kernel.GetComponentsInChildren<MyAudioControllerService>()[0];
                audio.MusicOnStart = true;
                // Every SoundEnum value except None gets a sound. A key named X maps to
                // "Sounds/X.ogg".
                foreach (SoundEnum key in Enum.GetValues(typeof(SoundEnum)))
                {
                    if (key != SoundEnum.None) audio.SoundList.Add(new AudioItem { Key = key, AndroidFilePath = "Sounds/" + key + ".ogg" });
                }
                // One music clip is registered.
                audio.MusicList.Add(new AudioClip("Theme"));

                var canvas = ScreenCanvas();

                // A zero-sized rect: children are placed relative to its centre.
                var root = Place(canvas, "MyServiceRoot", 0, 0, 0, 0);
                var rootView = root.AddComponent<MyServiceRootView>();
                root.AddComponent<SoundToggleComponent>().SoundToggle = Widget<Toggle>(root, "Sound", new Vector2(-300, 800), WidgetSize);
                root.AddComponent<MusicToggleComponent>().MusicToggle = Widget<Toggle>(root, "Music", new Vector2(-100, 800), WidgetSize);
                root.AddComponent<VolumeSliderComponent>().VolumeSlider = Widget<Slider>(root, "Volume", new Vector2(200, 800), new Vector2(400, 80));
                rootView.TxtToast = Label(root, "TxtToast", new Vector2(0, -800));
                // The toast starts hidden.
                rootView.TxtToast.gameObject.SetActive(false);

                // Panels stack at y 600, 350, 200 and 50 in the root's space. Their buttons sit
                // 180 apart from x -450, so 160-wide widgets leave 20-unit gaps.
                var audioPanel = Place(root, "MyAudioServiceTest", 0, 600, 0, 0);
                var audioTest = audioPanel.AddComponent<MyAudioServiceTest>();
                audioTest.MusicToggle = Widget<Toggle>(audioPanel, "MusicToggle", new Vector2(-450, 0), WidgetSize);
                audioTest.SoundToggle = Widget<Toggle>(audioPanel, "SoundToggle", new Vector2(-270, 0), WidgetSize);
                audioTest.VolumeSlider = Widget<Slider>(audioPanel, "VolumeSlider", new Vector2(0, 0), new Vector2(300, 80));
                audioTest.TxtSoundKey = Label(audioPanel, "TxtSoundKey", new Vector2(350, 0));
                audioTest.PlaySoundUnity = Widget<Button>(audioPanel, "PlaySoundUnity", new Vector2(-450, -100), WidgetSize);
                audioTest.PlaySoundUniverse = Widget<Button>(audioPanel, "PlaySoundUniverse", new Vector2(-270, -100), WidgetSize);
                audioTest.PlayMusic = Widget<Button>(audioPanel, "PlayMusic", new Vector2(-90, -100), WidgetSize);
                audioTest.StopMusic = Widget<Button>(audioPanel, "StopMusic", new Vector2(90, -100), WidgetSize);
                audioTest.ChangeSound = Widget<Button>(audioPanel, "ChangeSound", new Vector2(270, -100), WidgetSize);

                var adsPanel = Place(root, "MyGoogleMobileAdsTest", 0, 350, 0, 0);
                var adsTest = adsPanel.AddComponent<MyGoogleMobileAdsTestView>();
                adsTest.LoadIntersitital = Widget<Button>(adsPanel, "LoadIntersitital", new Vector2(-450, 0), WidgetSize);
                adsTest.ShowIntersitial = Widget<Button>(adsPanel, "ShowIntersitial", new Vector2(-270, 0), WidgetSize);
                adsTest.HideBanner = Widget<Button>(adsPanel, "HideBanner", new Vector2(-90, 0), WidgetSize);
                adsTest.ShowBanner = Widget<Button>(adsPanel, "ShowBanner", new Vector2(90, 0), WidgetSize);
                adsTest.RefreshBanner = Widget<Button>(adsPanel, "RefreshBanner", new Vector2(270, 0), WidgetSize);

                var socialPanel = Place(root, "MySocialTest", 0, 200, 0, 0);
                var socialTest = socialPanel.AddComponent<MySocialTestView>();
                socialTest.LoginFacebook = Widget<Button>(socialPanel, "LoginFacebook", new Vector2(-450, 0), WidgetSize);
                socialTest.LogoutFacebook = Widget<Button>(socialPanel, "LogoutFacebook", new Vector2(-270, 0), WidgetSize);
                socialTest.ShareFacebook = Widget<Button>(socialPanel, "ShareFacebook", new Vector2(-90, 0), WidgetSize);
                socialTest.ShareTwitter = Widget<Button>(socialPanel, "ShareTwitter", new Vector2(90, 0), WidgetSize);
                socialTest.ShareUltilities = Widget<Button>(socialPanel, "ShareUltilities", new Vector2(270, 0), WidgetSize);

                var gamePanel = Place(root, "MyGameServiceTest", 0, 50, 0, 0);
                var gameTest = gamePanel.AddComponent<MyGameServiceTestView>();
                gameTest.Login = Widget<Button>(gamePanel, "Login", new Vector2(-450, 0), WidgetSize);
                gameTest.Logout = Widget<Button>(gamePanel, "Logout", new Vector2(-270, 0), WidgetSize);
                gameTest.ShowLeaderboard = Widget<Button>(gamePanel, "ShowLeaderboard", new Vector2(-90, 0), WidgetSize);
                gameTest.SubmitScore = Widget<Button>(gamePanel, "SubmitScore", new Vector2(90, 0), WidgetSize);
                gameTest.ScoreInput = Widget<InputField>(gamePanel, "ScoreInput", new Vector2(270, 0), WidgetSize);
                // Prefilled so SubmitScore has a value without typing.
                gameTest.ScoreInput.text = "1200";

                // Events are named by string. The toast's Message comes from the property
                // descriptor below.
                PublishOn(Widget<Button>(root, "IntroFinished", new Vector2(-450, -100), WidgetSize).gameObject, "IntroFinishedEvent");
                PublishOn(Widget<Button>(root, "Toast", new Vector2(-270, -100), WidgetSize).gameObject, "ToastBroadcastEvent", null,
                    new List<StringPropertyDescriptor> { new StringPropertyDescriptor { Key = "Message", Value = "Hello from the service test" } });

                // The log panel sits lowest, at y -450.
                var log = Place(root, "OnScreenDebugLog", 0, -450, 0, 0).AddComponent<OnScreenDebugLog>();
                log.TxtLog = Label(log.gameObject, "TxtLog");

                Menus(canvas);
            }

            /// <summary>
            /// x and y are local to the parent. A zero width and height gives a point-sized rect.
            /// </summary>
            static GameObject Place(GameObject parent, string name, float x, float y, float width, float height)
            {
                var placed = Child(parent, name);
                placed.transform.localPosition = new Vector3(x, y);
                ((RectTransform)placed.transform).sizeDelta = new Vector2(width, height);
                return placed;
            }
        }
    }
}
