/*
 * Drives the service test scene through host input lines and checks each service by its effects:
 * audio toggles, slider and music start, ad logging and time scale, the share event, the on-screen
 * log and the toast fade. Every fact boots into a new data folder, except the last, which boots
 * twice on one folder to check what persists. Results are read from the host's log text or from
 * named scene components.
 */
using System.IO;
using System.Linq;
using Host;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace MatchThree.Tests
{
    /// <summary>
    /// In the engine collection, so xUnit runs these facts one at a time with the other facts
    /// there.
    /// </summary>
    [Collection("engine")]
    public class ServiceTests
    {
        static T Find<T>(string name) where T : Component => GameHost.Find(name).GetComponent<T>();

        /// <summary>
        /// Counts log lines equal to the given line, trimming a trailing carriage return so Windows
        /// line endings still match.
        /// </summary>
        static int Count(StringWriter log, string line) => log.ToString().Split('\n').Count(l => l.TrimEnd('\r') == line);

        [Fact]
        public void TogglesAndSliderDriveTheAudioServiceAndMusicFollowsTheIntro()
        {
            var log = new StringWriter();
            var host = TestData.Boot("ServiceTest", TestData.NewFolder(), log);
            var music = MyAudioControllerService.Instance.GetComponent<AudioSource>();

            host.Execute("button PlaySoundUniverse");
            Assert.Equal(1, Count(log, "Sound Sounds/ButtonClick.ogg volume 1 1"));
            // Turning sound off leaves the count at one after the next press, so the click plays
            // no sound while off.
            host.Execute("click -300 800");                 // the settings row's sound toggle
            Assert.False(Find<Toggle>("SoundToggle").isOn);  // the audio panel shows the same setting
            host.Execute("button PlaySoundUniverse");
            Assert.Equal(1, Count(log, "Sound Sounds/ButtonClick.ogg volume 1 1"));
            // Dragging 100 units from the slider's start sets a quarter, applied both to the music
            // source and to the audio panel's slider.
            host.Execute("drag 0 800 100 800");             // the volume slider, to a quarter
            Assert.Equal(0.25f, music.volume, 3);
            Assert.Equal(0.25f, Find<Slider>("VolumeSlider").value, 3);
            host.Execute("click -300 800");
            host.Execute("button PlaySoundUniverse");
            // Back on, the click sound uses the new volume.
            Assert.Equal(1, Count(log, "Sound Sounds/ButtonClick.ogg volume 0.25 0.25"));

            // Music stays silent until the intro reports it has finished, and once music is turned
            // off, three seconds of waiting do not restart it.
            Assert.False(music.isPlaying);
            host.Execute("button IntroFinished");
            Assert.True(music.isPlaying);
            host.Execute("click -100 800");                 // music off
            Assert.False(music.isPlaying);
            host.Execute("wait 3");
            Assert.False(music.isPlaying);
            Assert.DoesNotContain("Error:", log.ToString());
        }

        /// <summary>A log that notes the game's time scale on each line.</summary>
        sealed class TimeScaleLog : StringWriter
        {
            /// <summary>
            /// Only this WriteLine overload appends the time scale, so lines written through other
            /// overloads carry no suffix.
            /// </summary>
            public override void WriteLine(string value) => base.WriteLine(value + " @" + Time.timeScale);
        }

        [Fact]
        public void BannerAtStartAndInterstitialStopsTimeWhileOpen()
        {
            var log = new TimeScaleLog();
            var host = TestData.Boot("ServiceTest", TestData.NewFolder(), log);
            Assert.Equal(1, Count(log, "Banner ad shown @1"));

            host.Execute("button ShowIntersitial");
            Assert.Equal(1, Count(log, "Interstitial ad open @1"));
            // The close line is written while time is still stopped, and the scale is back to 1
            // once the ad is done.
            Assert.Equal(1, Count(log, "Interstitial ad closed @0"));
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void ShareTakesAScreenshotAndPublishesTheRequest()
        {
            var host = TestData.Boot("ServiceTest", TestData.NewFolder());
            UltilitiesShareRequest request = null;
            // Subscribed before the button press so the published request is captured.
            uFrameKernel.EventAggregator.GetEvent<UltilitiesShareRequest>().Subscribe(r => request = r);

            host.Execute("button ShareUltilities");
            Assert.Equal("This is caption", request.Caption);
            Assert.Equal("This is message", request.Message);
            Assert.NotNull(request.Texture);
            Assert.Equal("Capture Screenshot and share\n", Find<Text>("TxtLog").text);
        }

        [Fact]
        public void GameServicePanelLogsToTheScreen()
        {
            var host = TestData.Boot("ServiceTest", TestData.NewFolder());
            foreach (var button in new[] { "Login", "Logout", "ShowLeaderboard", "SubmitScore" }) host.Execute("button " + button);
            // One log line per button, in press order.
            Assert.Equal("Connect\nDisconnect\nShowLeaderBoard\nSubmit score 1200\n", Find<Text>("TxtLog").text);
        }

        [Fact]
        public void ToastShowsItsTextThenFadesOut()
        {
            var host = TestData.Boot("ServiceTest", TestData.NewFolder());
            host.Execute("button Toast");
            var toast = Find<Text>("TxtToast");
            Assert.True(toast.gameObject.activeSelf);
            Assert.Equal("Hello from the service test", toast.text);
            Assert.Equal(1f, toast.color.a);
            // At 1.25 seconds the toast is part-way through fading, and by 2.25 it is hidden.
            host.Execute("wait 1.25");
            Assert.InRange(toast.color.a, 0.1f, 0.9f);
            host.Execute("wait 1");
            Assert.False(toast.gameObject.activeSelf);
        }

        [Fact]
        public void InterstitialWaits180SecondsOfPlayBetweenShows()
        {
            var log = new StringWriter();
            var host = TestData.Boot("ServiceTest", TestData.NewFolder(), log);
            host.Execute("button ShowIntersitial");
            host.Execute("wait 179");
            host.Execute("button ShowIntersitial");
            // At 179 seconds the second request is refused with one second left, and at 180 the ad
            // shows again.
            Assert.Equal(1, Count(log, "Interstitial ad open"));
            Assert.Contains("Please wait 1 seconds", log.ToString());
            host.Execute("wait 1");
            host.Execute("button ShowIntersitial");
            Assert.Equal(2, Count(log, "Interstitial ad open"));
        }

        [Fact]
        public void AudioSettingsAreKeptAcrossARestart()
        {
            var folder = TestData.NewFolder();
            var host = TestData.Boot("ServiceTest", folder);
            host.Execute("click -300 800");
            host.Execute("click -100 800");
            host.Execute("drag 0 800 100 800");

            // Booting again on the same folder shows both toggles off and the quarter volume on
            // the controls and the music source.
            TestData.Boot("ServiceTest", folder);
            Assert.False(Find<Toggle>("Sound").isOn);
            Assert.False(Find<Toggle>("MusicToggle").isOn);
            Assert.Equal(0.25f, Find<Slider>("Volume").value, 3);
            Assert.Equal(0.25f, MyAudioControllerService.Instance.GetComponent<AudioSource>().volume, 3);
        }
    }
}
