/*
 * Adjusts four volume channels on the audio service view and mirrors each change into the saved
 * options AudioData. Load records the live volumes as defaults, then either applies the saved
 * values or creates AudioData filled from the live volumes. SetDefault puts back the recorded
 * defaults. The volume properties need Load to have assigned both the view and the data first.
 */
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.System.Services;
using Assets.Scripts.System.Slam.Model;
using Assets.Scripts.Unity.Services;
using UnityEngine;

namespace Assets.Scripts.System.Controllers
{
    public class AudioController : IDataController
    {
        [Inject]
        public IAudioService AudioService { get; set; }

        [Inject]
        public MetricsController MetricsController { get; set; }

        private AudioServiceView _audio;

        /// <summary>
        /// Volumes read from the view during Load, before any saved value is applied; SetDefault
        /// returns to them.
        /// </summary>
        private float _bgDef;
        private float _sfxDef;
        private float _lasersDef;
        private float _expDef;

        private AudioData _audioData;

        #region Audio
        public float Background
        {
            get { return _audio._bgAudio.volume; }
            set
            {
                _audio._bgAudio.volume = value;
                _audioData.Background = value;
            }
        }

        /// <summary>
        /// Setting this also updates every source in the unique-player container, so those sources
        /// follow the sfx level.
        /// </summary>
        public float Sfx
        {
            get { return _audio._sfxAudio.volume; }
            set
            {
                _audio._sfxAudio.volume = value;
                _audioData.Sfx = value;

                foreach (AudioSource audio in _audio._uniquePlayersContainer.Values)
                {
                    audio.volume = value;
                }
            }
        }

        public float Lasers
        {
            get { return _audio._laserAudio.volume; }
            set
            {
                _audio._laserAudio.volume = value;
                _audioData.Lasers = value;
            }
        }

        public float ExplosionsAndMisc
        {
            get { return _audio._miscAndExplosionsAudio.volume; }
            set
            {
                _audio._miscAndExplosionsAudio.volume = value;
                _audioData.ExplosionsAndMisc = value;
            }
        }
        #endregion

        public void Load()
        {
            // If any step throws, Load ends quietly, and fields assigned before the failure keep
            // their values.
            try
            {
                // The cast assumes the injected service is the concrete view, since the properties
                // read its audio sources directly.
                _audio = AudioService as AudioServiceView;
                _audioData = MetricsController.Metrics.OptionsData.AudioData;

                // The defaults are read before saved values are applied, so they hold the view's
                // original volumes.
                _bgDef = Background;
                _sfxDef = Sfx;
                _lasersDef = Lasers;
                _expDef = ExplosionsAndMisc;

                if (_audioData != null)
                {
                    SetValues(_audioData.Background, _audioData.Sfx, _audioData.Lasers, _audioData.ExplosionsAndMisc);
                }
                else
                {
                    MetricsController.Metrics.OptionsData.AudioData = _audioData = new AudioData();

                    // Assigning each property to itself writes the current volume into the new
                    // AudioData, so the saved data matches what is playing.
                    Background = Background;
                    Sfx = Sfx;
                    Lasers = Lasers;
                    ExplosionsAndMisc = ExplosionsAndMisc;
                }
            }
            catch (global::System.Exception)
            {
            }
        }

        public void Save()
        {

        }

        /// <summary>
        /// Each setter updates both the audio source and the saved data.
        /// </summary>
        public void SetValues(float bgDef, float sfxDef, float lasersDef, float expDef)
        {
            Background = bgDef;
            Sfx = sfxDef;
            Lasers = lasersDef;
            ExplosionsAndMisc = expDef;
        }

        public void SetDefault()
        {
            SetValues(_bgDef, _sfxDef, _lasersDef, _expDef);
        }

    }
}
