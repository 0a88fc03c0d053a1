/*
 * Provides a test screen for the audio controller service. Bind connects the sound and music
 * toggles and the volume slider to the service's properties. It also connects buttons that cycle
 * through SoundEnum values, play the selected sound and start or stop music. The label always
 * shows the selected enum value.
 */
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.UI;
using uFrame.MVVM.Services;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UniRx;
using uFrame.IOC;
namespace MatchThree
{
    public class MyAudioServiceTest : MyAudioServiceTestBase
    {
        
        public UnityEngine.UI.Toggle MusicToggle;
        
        public UnityEngine.UI.Toggle SoundToggle;
        
        public UnityEngine.UI.Slider VolumeSlider;
        
        public UnityEngine.UI.Button PlaySoundUnity;
        
        public UnityEngine.UI.Button PlaySoundUniverse;
        
        public UnityEngine.UI.Button PlayMusic;
        
        public UnityEngine.UI.Button StopMusic;
        
        public UnityEngine.UI.Button ChangeSound;
        
        public UnityEngine.UI.Text TxtSoundKey;
        
        SoundEnum _soundEnum;
        
        AudioSource _audioSource;
        
        /// <summary>
        /// Returns the smallest enum value greater than the given one. After the largest value,
        /// DefaultIfEmpty yields default(SoundEnum), the value 0, so the cycle starts over.
        /// </summary>
        static SoundEnum GetNextEnumValueOf(SoundEnum value)
        {
            return Enum.GetValues(typeof(SoundEnum)).Cast<SoundEnum>().Where(val => val > value).OrderBy(val => val).DefaultIfEmpty().First();
        }
        
        private void Awake()
        {
            // Adds an AudioSource component to this GameObject on Awake.
            _audioSource = gameObject.AddComponent<AudioSource>();
        }
        
        public override void Bind()
        {
            base.Bind();
            this.OnEvent<ScreenDebugLog>().Subscribe(_ => { });
            this.BindToggleToProperty(SoundToggle, MyAudioControllerService.Instance.SoundEnableProperty);
            this.BindToggleToProperty(MusicToggle, MyAudioControllerService.Instance.MusicEnableProperty);
            this.BindSliderToProperty(VolumeSlider, MyAudioControllerService.Instance.VolumeProperty);
            // Shows the initial selection before any button press: the field's default value, 0.
            TxtSoundKey.text = _soundEnum.ToString();
            this.BindButtonToHandler(ChangeSound, () =>
            {
                _soundEnum = GetNextEnumValueOf(_soundEnum);
                TxtSoundKey.text = _soundEnum.ToString();
            });
            this.BindButtonToHandler(PlaySoundUnity, () =>
            {
            });
            this.BindButtonToHandler(PlaySoundUniverse, () => {
                // Plays the sound currently selected and shown on the label.
                MyAudioControllerService.Instance.Play(_soundEnum);
            });
            this.BindButtonToHandler(PlayMusic, () => {
                MyAudioControllerService.Instance.PlayMusic();
            });
            this.BindButtonToHandler(StopMusic, () => {
                MyAudioControllerService.Instance.StopMusic();
            });
        }
    }
}
