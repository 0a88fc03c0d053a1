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
            public static void Build()
            {
                var kernel = Kernel(new[] { typeof(MyServiceSystemLoader), typeof(LocalLeaderBoardSystemLoader), typeof(MainMenuSystemLoader) },
                    new[] { typeof(MyAudioControllerService), typeof(AdsManagerService), typeof(MySocialService), typeof(MyGameService), typeof(MainMenuService) });
                var audio = kernel.GetComponentsInChildren<MyAudioControllerService>()[0];
                audio.MusicOnStart = true;
                foreach (SoundEnum key in Enum.GetValues(typeof(SoundEnum)))
                {
                    if (key != SoundEnum.None) audio.SoundList.Add(new AudioItem { Key = key, AndroidFilePath = "Sounds/" + key + ".ogg" });
                }
                audio.MusicList.Add(new AudioClip("Theme"));

                var canvas = ScreenCanvas();

                var root = Place(canvas, "MyServiceRoot", 0, 0, 0, 0);
                var rootView = root.AddComponent<MyServiceRootView>();
                root.AddComponent<SoundToggleComponent>().SoundToggle = Widget<Toggle>(root, "Sound", -300, 800);
                root.AddComponent<MusicToggleComponent>().MusicToggle = Widget<Toggle>(root, "Music", -100, 800);
                root.AddComponent<VolumeSliderComponent>().VolumeSlider = Widget<Slider>(root, "Volume", 200, 800, 400);
                rootView.TxtToast = Label(root, "TxtToast", 0, -800);
                rootView.TxtToast.gameObject.SetActive(false);

                var audioPanel = Place(root, "MyAudioServiceTest", 0, 600, 0, 0);
                var audioTest = audioPanel.AddComponent<MyAudioServiceTest>();
                audioTest.MusicToggle = Widget<Toggle>(audioPanel, "MusicToggle", -450, 0);
                audioTest.SoundToggle = Widget<Toggle>(audioPanel, "SoundToggle", -270, 0);
                audioTest.VolumeSlider = Widget<Slider>(audioPanel, "VolumeSlider", 0, 0, 300);
                audioTest.TxtSoundKey = Label(audioPanel, "TxtSoundKey", 350, 0);
                audioTest.PlaySoundUnity = Widget<Button>(audioPanel, "PlaySoundUnity", -450, -100);
                audioTest.PlaySoundUniverse = Widget<Button>(audioPanel, "PlaySoundUniverse", -270, -100);
                audioTest.PlayMusic = Widget<Button>(audioPanel, "PlayMusic", -90, -100);
                audioTest.StopMusic = Widget<Button>(audioPanel, "StopMusic", 90, -100);
                audioTest.ChangeSound = Widget<Button>(audioPanel, "ChangeSound", 270, -100);

                var adsPanel = Place(root, "MyGoogleMobileAdsTest", 0, 350, 0, 0);
                var adsTest = adsPanel.AddComponent<MyGoogleMobileAdsTestView>();
                adsTest.LoadIntersitital = Widget<Button>(adsPanel, "LoadIntersitital", -450, 0);
                adsTest.ShowIntersitial = Widget<Button>(adsPanel, "ShowIntersitial", -270, 0);
                adsTest.HideBanner = Widget<Button>(adsPanel, "HideBanner", -90, 0);
                adsTest.ShowBanner = Widget<Button>(adsPanel, "ShowBanner", 90, 0);
                adsTest.RefreshBanner = Widget<Button>(adsPanel, "RefreshBanner", 270, 0);

                var socialPanel = Place(root, "MySocialTest", 0, 200, 0, 0);
                var socialTest = socialPanel.AddComponent<MySocialTestView>();
                socialTest.LoginFacebook = Widget<Button>(socialPanel, "LoginFacebook", -450, 0);
                socialTest.LogoutFacebook = Widget<Button>(socialPanel, "LogoutFacebook", -270, 0);
                socialTest.ShareFacebook = Widget<Button>(socialPanel, "ShareFacebook", -90, 0);
                socialTest.ShareTwitter = Widget<Button>(socialPanel, "ShareTwitter", 90, 0);
                socialTest.ShareUltilities = Widget<Button>(socialPanel, "ShareUltilities", 270, 0);

                var gamePanel = Place(root, "MyGameServiceTest", 0, 50, 0, 0);
                var gameTest = gamePanel.AddComponent<MyGameServiceTestView>();
                gameTest.Login = Widget<Button>(gamePanel, "Login", -450, 0);
                gameTest.Logout = Widget<Button>(gamePanel, "Logout", -270, 0);
                gameTest.ShowLeaderboard = Widget<Button>(gamePanel, "ShowLeaderboard", -90, 0);
                gameTest.SubmitScore = Widget<Button>(gamePanel, "SubmitScore", 90, 0);
                gameTest.ScoreInput = Widget<InputField>(gamePanel, "ScoreInput", 270, 0);
                gameTest.ScoreInput.text = "1200";

                EventButton(root, "IntroFinished", -450, -100, "IntroFinishedEvent", null);
                EventButton(root, "Toast", -270, -100, "ToastBroadcastEvent", "Hello from the service test");

                var log = Place(root, "OnScreenDebugLog", 0, -450, 0, 0).AddComponent<OnScreenDebugLog>();
                log.TxtLog = Label(log.gameObject, "TxtLog", 0, 0, 1000, 400);
                log.TxtLog.raycastTarget = false;

                Menus(canvas);
            }

            static GameObject Place(GameObject parent, string name, float x, float y, float width, float height)
            {
                var placed = Child(parent, name);
                placed.transform.localPosition = new Vector3(x, y);
                ((RectTransform)placed.transform).sizeDelta = new Vector2(width, height);
                return placed;
            }

            /// <summary>A widget with an image under it that takes the pointer, as uGUI's prefabs have.</summary>
            static T Widget<T>(GameObject parent, string name, float x, float y, float width = 160) where T : Component
            {
                var placed = Place(parent, name, x, y, width, 80);
                placed.AddComponent<Image>();
                return placed.AddComponent<T>();
            }

            static Text Label(GameObject parent, string name, float x, float y, float width = 300, float height = 80)
            {
                return Place(parent, name, x, y, width, height).AddComponent<Text>();
            }

            /// <summary>A button with a PublishEventButton set up before it wakes, as a scene holds it.</summary>
            static void EventButton(GameObject parent, string name, float x, float y, string eventClass, string message)
            {
                var button = Place(parent, name, x, y, 160, 80);
                button.SetActive(false);
                button.AddComponent<Image>();
                button.AddComponent<Button>();
                var publisher = button.AddComponent<PublishEventButton>();
                publisher.EventClassName = eventClass;
                publisher.BooleanProperties = new List<BooleanPropertyDescriptor>();
                publisher.IntegerProperties = new List<IntegerPropertyDescriptor>();
                publisher.FloatProperties = new List<FloatPropertyDescriptor>();
                publisher.StringProperties = new List<StringPropertyDescriptor>();
                if (message != null) publisher.StringProperties.Add(new StringPropertyDescriptor { Key = "Message", Value = message });
                button.SetActive(true);
            }
        }
    }
}
