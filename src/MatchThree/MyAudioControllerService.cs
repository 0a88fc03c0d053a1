/*
 * Audio service: music plays on an AudioSource added in Awake, and effects play through a
 * BypassAudioManager child created in Start. Volume, music and sound toggles are properties loaded
 * from PlayerPrefs in Setup and written back on each change. Music begins after the first
 * IntroFinishedEvent, and a one-second check then starts another random track whenever music is
 * enabled and nothing is playing. Effects are registered from SoundList entries that have an
 * Android path, and Play looks up the registered id and plays it at the current volume.
 */
namespace MatchThree
{
    using UnityEngine;
	using System.Collections.Generic;
	using uFrame.MVVM;
	using System;
	using UniRx;
	using uFrame.Kernel;
	using System.Collections;

	public class MyAudioControllerService : MyAudioControllerServiceBase
	{
        public static MyAudioControllerService Instance;
        public bool MusicOnStart;

        internal AudioSource _audioSource;
        private BypassAudioManager _mBypassAudioManager;

        internal P<bool> MusicEnableProperty = new P<bool>();

        internal P<bool> SoundEnableProperty = new P<bool>();

        internal P<float> VolumeProperty = new P<float>();


        public List<AudioItem> SoundList = new List<AudioItem>();
        public List<AudioClip> MusicList = new List<AudioClip>();

        int _mPriority = 1;
        float _mVolume = 1;
        float _mRate = 1;

        private void Awake()
        {
            Instance = this;
            _audioSource = gameObject.AddComponent<AudioSource>();
        }

        public override void Setup()
        {
            base.Setup();


            // Defaults when nothing is saved: volume 1, sound on, music on only if MusicOnStart is
            // set.
            VolumeProperty.Value = PlayerPrefs.GetFloat("Volume", 1);

            MusicEnableProperty.Value = PlayerPrefsX.GetBool("MusicEnable", MusicOnStart);
            SoundEnableProperty.Value = PlayerPrefsX.GetBool("SoundEnable", true);

            this.OnEvent<IntroFinishedEvent>()
                   .Take(1)
                   .Subscribe(data =>
                   {
                       PlayMusic();

                       // When a track ends, isPlaying turns false and within about a second
                       // another random track starts; with music disabled the filter blocks
                       // restarts.
                       Observable.Interval(TimeSpan.FromSeconds(1)).Where(_ => MusicEnableProperty.Value && !_audioSource.isPlaying).Subscribe(_ => { PlayMusic();});
                   });

            VolumeProperty.Subscribe(value =>
            {
                _audioSource.volume = value;
                PlayerPrefs.SetFloat("Volume", value);
            });

            MusicEnableProperty.Subscribe(value =>
            {
                PlayerPrefsX.SetBool("MusicEnable", value);

                // Disabling stops music immediately; re-enabling starts nothing here, so playback
                // resumes through the polling check, which exists only after the intro event.
                if (!value)
                {
                    StopMusic();
                }
            });

            SoundEnableProperty.Subscribe(value =>
            {
                PlayerPrefsX.SetBool("SoundEnable", value);
            });

            
        }

        protected override IEnumerator Start()
        {
            GameObject audioObj = new GameObject("ByPassAudioManager");
            audioObj.transform.SetParent(transform);
            _mBypassAudioManager = audioObj.AddComponent<BypassAudioManager>();


            foreach (var soundItem in SoundList)
            {
                RegisterByPassAudio(soundItem);
            }

            // Effects read volume from this copy, kept in sync with the property.
            VolumeProperty.Subscribe(value => _mVolume = value);

            return base.Start();
        }

        Dictionary<SoundEnum, int> _androidByPassSounds = new Dictionary<SoundEnum, int>();
        void RegisterByPassAudio(AudioItem soundItem)
        {
            if (string.IsNullOrEmpty(soundItem.AndroidFilePath))
                return;

            // Dictionary.Add throws on a duplicate key, so two SoundList entries with the same Key
            // and non-empty paths raise an exception and the remaining entries are not registered.
            _androidByPassSounds.Add(
                soundItem.Key,
                _mBypassAudioManager.RegisterSoundFile(soundItem.AndroidFilePath)
            );
        }

        public void Play(SoundEnum soundKey)
        {
            if (SoundEnableProperty.Value)
            {
                // Rate is held between 0.5 and 2.0 before use; for example 3 becomes 2 and 0.2
                // becomes 0.5.
                if (this._mRate < 0.5f)
                    this._mRate = 0.5f;
                if (this._mRate > 2.0f)
                    this._mRate = 2f;

                // Keys with no registered Android path play nothing, as does any call while sound
                // is disabled.
                if (_androidByPassSounds.ContainsKey(soundKey))
                {
                    _mBypassAudioManager.PlaySound(
                        _androidByPassSounds[soundKey],
                        _mVolume,
                        _mVolume,
                        _mPriority,
                        0,
                        _mRate
                    );
                }
            }
        }

        public void PlayMusic()
        {
            if (MusicEnableProperty.Value && MusicList.Count > 0)
            {
                // Random.Range with int bounds excludes the upper bound: with 3 clips the index is
                // 0, 1 or 2.
                _audioSource.clip = MusicList[UnityEngine.Random.Range(0, MusicList.Count)];
                _audioSource.Play();
            }
        }

        public void StopMusic()
        {
            _audioSource.Stop();
        }
    }
}
