/*
 * Plays the game's sounds through four AudioSources: looping background music, one-shot effects, a
 * looping laser, and a separate channel for explosions and miscellaneous sounds. On enable it
 * fills keyed AudioCollections from asset-bundle paths and starts menu music. The play methods
 * then pick a clip by key and clip name, choosing the number from weapon stats, a hash or a random
 * draw. Two pairs of last-clip and next-time fields give the effects channel and the explosion
 * channel their own repeat guards. Update works with PlaySfxWithoutBackgroundMusic to bring the
 * music back, and unique sounds get their own lazily created AudioSources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Audio;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Services;
using Assets.Scripts.System.Storage;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Unity.Services
{
    public class AudioServiceView : strange.extensions.mediation.impl.View, IAudioService
    {
        /// <summary>
        /// Keys of the background and weapon collections; each one is also the last folder of the
        /// path it is loaded from.
        /// </summary>
        private const string BossesBgs = "Bosses";
        private const string MenusBgs = "Menus";
        private const string InGameBgs = "InGame";
        private const string Merchant = "Merchant";
        private const string WeaponsSfx = "Weapons";

        /// <summary>
        /// Assigned only in Start, after OnEnable has already loaded the collections and started
        /// menu music.
        /// </summary>
        public static IAudioService Instance { get; private set; }
        [Inject] public MetadataController MetadataController { get; set; }
        [Inject] public StellarNetController StellarNetController { get; set; }

        private AudioCollection _backgrounds;
        private AudioCollection _explosions;
        private AudioCollection _misc;
        private AudioCollection _weapons;
        private AudioCollection _player;
        private Dictionary<string, AudioClip> _uiSounds;
        /// <summary>
        /// One AudioSource per PlayUnique key, created on first use and kept until CleanupUnique
        /// clears the map.
        /// </summary>
        public readonly Dictionary<string, AudioSource> _uniquePlayersContainer = new Dictionary<string, AudioSource>();

        /// <summary>
        /// The four output channels must be set before OnEnable runs, because OnEnable ends with
        /// PlayMenuMusic writing to _bgAudio.
        /// </summary>
        public AudioSource _bgAudio;
        public AudioSource _sfxAudio;
        public AudioSource _laserAudio;
        public AudioSource _miscAndExplosionsAudio;

        /// <summary>
        /// Raised by PlaySfxWithoutBackgroundMusic and cleared by Update once the music is unmuted
        /// again.
        /// </summary>
        private bool _muteBgMusic;

        /// <summary>
        /// Every collection is loaded before PlayMenuMusic, which reads _backgrounds.
        /// </summary>
        private void OnEnable()
        {
            LoadUi();

            LoadBackgrounds();

            LoadWeapons();

            LoadPlayer();

            LoadExplosions();

            LoadMisc();

            PlayMenuMusic();
        }

        protected override void Start()
        {
            base.Start();
            Instance = this;
        }

        private void LoadMisc()
        {
            _misc = new AudioCollection();
            // Each MiscSound name is both the collection key and the folder name under Audio/Misc.
            var types = Enum.GetValues(typeof(MiscSound)).Cast<MiscSound>().Select(t => t.ToString());
            foreach (var type in types) _misc.AddAll(type, "Audio/Misc/" + type);
        }

        private void LoadUi()
        {
            var all = AssetBundleManager.Instance.LoadAllAtPath<AudioClip>("audio", "Audio/Ui/");
            // Clips are keyed by asset name, so ToDictionary throws if two UI clips share a name,
            // and PlayUiSound expects one clip per UiSound name.
            _uiSounds = all.ToDictionary(a => a.name);
        }

        private void LoadWeapons()
        {
            _weapons = new AudioCollection();

            // The sub-types with their own clip sets (Flame, Vomit, Nitro) are loaded beside the
            // weapon types; GetClipNameForWeaponSubType looks them up by sub-type name.
            _weapons.AddAll(WeaponSubType.Flame.ToString(), "Audio/Projectiles/" + WeaponSubType.Flame);
            _weapons.AddAll(WeaponSubType.Vomit.ToString(), "Audio/Projectiles/" + WeaponSubType.Vomit);
            _weapons.AddAll(WeaponSubType.Nitro.ToString(), "Audio/Projectiles/" + WeaponSubType.Nitro);
            _weapons.AddAll(WeaponType.Cannon.ToString(), "Audio/Projectiles/" + WeaponType.Cannon);
            _weapons.AddAll(WeaponType.Grenade.ToString(), "Audio/Projectiles/" + WeaponType.Grenade);
            _weapons.AddAll(WeaponType.Laser.ToString(), "Audio/Projectiles/" + WeaponType.Laser);
            _weapons.AddAll(WeaponType.Missile.ToString(), "Audio/Projectiles/" + WeaponType.Missile);
            _weapons.AddAll(WeaponType.SpawnerGrenade.ToString(), "Audio/Projectiles/" + WeaponType.SpawnerGrenade);
            _weapons.AddAll(WeaponType.Mine.ToString(), "Audio/Projectiles/" + WeaponType.Mine);
            // The Weapons key holds clips named after individual weapons, which PlayWeaponFired
            // looks up.
            _weapons.AddAll(WeaponsSfx, "Audio/Projectiles/" + WeaponsSfx);
        }

        private void LoadBackgrounds()
        {
            _backgrounds = new AudioCollection();

            _backgrounds.AddAll(MenusBgs, "Audio/Backgrounds/Menus");
            _backgrounds.AddAll(InGameBgs, "Audio/Backgrounds/InGame");
            _backgrounds.AddAll(BossesBgs, "Audio/Backgrounds/Bosses");
            _backgrounds.AddAll(Merchant, "Audio/Backgrounds/Merchant");
        }

        private void LoadPlayer()
        {
            _player = new AudioCollection();

            var clips = AssetBundleManager.Instance.LoadAllAtPath<AudioClip>("audio", "Audio/Player/Hit");
            // Groups hit clips by the text before the first underscore, so X_1 and X_2 form key X
            // with two clips. Every name needs an underscore, or Substring throws. PlayPlayerHit
            // rebuilds names in the same Type_number form.
            var keys = clips.GroupBy(c => c.name.Substring(0, c.name.IndexOf("_")));

            foreach (var key in keys) _player.Add(key.Key, key);
        }

        private void LoadExplosions()
        {
            _explosions = new AudioCollection();

            // As in LoadMisc, each ExplosionType name is both the key and the folder under
            // Audio/Explosions.
            var types = Enum.GetValues(typeof(ExplosionType)).Cast<ExplosionType>().Select(t => t.ToString());
            foreach (var type in types) _explosions.AddAll(type, "Audio/Explosions/" + type);
        }

        public void PlayPlayerWeaponFired(Weapon weapon)
        {
            // Muted weapons skip both the clip and StartLaser.
            if (weapon.Muted) return;

            // The count comes from the weapon type's collection; sub-type clips use their own
            // collection's count.
            var nrOfSfx = _weapons[weapon.Type.ToString()].Count;
            var sfx = GetClipNameForWeaponSubType(weapon);

            // Sub-type clips go through PlaySfx and its repeat guard; type clips below go straight
            // to PlayOneShot, so their rapid repeats are not filtered.
            if (sfx != null)
                PlaySfx(_weapons.GetWithName(weapon.SubType.ToString(), sfx));
            else
            {
                // For lasers this starts the looping laser channel and returns null, so no
                // one-shot is played.
                sfx = GetClipForWeaponType(weapon, nrOfSfx);
                if (sfx != null)
                    _sfxAudio.PlayOneShot(_weapons.GetWithName(weapon.Type.ToString(), sfx));
            }
        }

        private string GetClipNameForWeaponSubType(Weapon weapon)
        {
            // Only these three sub-types have their own clip sets; any other returns null so the
            // caller falls back to the weapon type.
            switch (weapon.SubType)
            {
                case WeaponSubType.Vomit:
                case WeaponSubType.Flame:
                case WeaponSubType.Nitro:
                    // Picks a random clip numbered from 1 to the sub-type's clip count, which
                    // assumes sub-type clips are named "1", "2" and so on.
                    return RandomHelpers.Range(1, _weapons[weapon.SubType.ToString()].Count + 1).ToString();
                default:
                    return null;
            }
        }

        private string GetClipForWeaponType(Weapon weapon, int nrOfSfx)
        {
            // Cannon and grenade pick a clip by damage and missile by speed. Any other type uses a
            // hash of the weapon name, so one name keeps mapping to the same clip number.
            switch (weapon.Type)
            {
                case WeaponType.Laser:
                    StartLaser(weapon);
                    return null;
                case WeaponType.Cannon:
                    return GetClipNameOnInterval(weapon.Projectile.Damage, nrOfSfx);
                case WeaponType.Grenade:
                    return GetClipNameOnInterval(weapon.Projectile.Damage, nrOfSfx);
                case WeaponType.Missile:
                    return GetClipNameOnInterval(weapon.Projectile.Speed, nrOfSfx);

                default:
                    return GetRandomValidSfxName(weapon.Name, nrOfSfx);
            }
        }

        public void PlayExplosion(ExplosionType type)
        {
            var key = type.ToString();
            // Hashing DateTime.Now gives a clip number that changes with the clock, a
            // pseudo-random pick among the type's clips, played on the explosion channel.
            PlayExplosionOrMisc(_explosions.GetWithName(key, GetRandomValidSfxName(DateTime.Now, _explosions[key].Count)));
        }

        public void PlayPlayerHit(Spacecraft s)
        {
            // The clip number comes from a hash of the spacecraft's name, so each craft keeps one
            // hit sound. For example, hash 9 with 4 clips gives 9 % 4 + 1 = 2 and clip name
            // Type_2. It plays on the effects channel without the repeat guard.
            var audioClip = _player.GetWithName(s.Type.ToString(), string.Format("{0}_{1}", s.Type, GetRandomValidSfxName(s.Name, _player[s.Type.ToString()].Count)));
            _sfxAudio.PlayOneShot(audioClip);
        }

        public void PlayInGameMusic(LevelDetails d)
        {
            if (d.IsBossOrFinal) return; //playing this for boss -> does not belong here

            // The scenery type name selects the clip, with DeepSpace passed as the alternative
            // name.
            var bg = _backgrounds.GetWithNameIfExists(InGameBgs, d.SceneryType.ToString(),
                SceneryType.DeepSpace.ToString());
            SetBackgroundMusic(bg);
        }

        public void PlayMerchantMusic()
        {
            SetBackgroundMusic(_backgrounds.GetRandom(Merchant));
        }

        public void PlayRandomLevelMusic()
        {
            // Same lookup as PlayInGameMusic, but the scenery comes from
            // StellarNetController.GetRandomUnlockedScenary.
            var bg = _backgrounds.GetWithNameIfExists(InGameBgs, StellarNetController.GetRandomUnlockedScenary().ToString(), SceneryType.DeepSpace.ToString());
            SetBackgroundMusic(bg);
        }

        public void PlayMenuMusic()
        {
            SetBackgroundMusic(_backgrounds.GetRandom(MenusBgs));
        }

        public void PlayUiSound(UiSound sound)
        {
            PlaySfx(_uiSounds[sound.ToString()]);
        }

        public void DisableUiSounds()
        {
            // Muting the effects channel also silences weapon, player-hit and dash sounds, not
            // only UI sounds; the explosion channel keeps playing.
            _sfxAudio.mute = true;
        }

        public void DisableBackgroundMusic()
        {
            // Stop leaves mute unchanged, so ResumeBackgroundMusic, which only acts on a muted
            // source, does not restart the music after this.
            _bgAudio.Stop();
        }

        public void PlaySfxWithoutBackgroundMusic(MiscSound sound)
        {
            // Mutes the music and raises the flag that Update watches. The sound goes through
            // PlayMiscSound, so PlayerDash lands on the effects channel, which Update does not
            // watch.
            _muteBgMusic = _bgAudio.mute = true;
            PlayMiscSound(sound);
        }

        public void EnableUiSounds()
        {
            _sfxAudio.mute = false;
        }

        public void PlayBossMusic(string bossName)
        {
            // HoberMallow is passed as the alternative name for the boss lookup.
            SetBackgroundMusic(_backgrounds.GetWithNameIfExists(BossesBgs, bossName, "HoberMallow"));
        }

        public void PlayWeaponFired(Weapon w)
        {
            // Looks up a clip named exactly after the weapon in the Weapons collection.
            PlaySfx(_weapons.GetWithName(WeaponsSfx, w.Name));
        }

        public void PlayMiscSound(MiscSound sound)
        {
            var key = sound.ToString();

            // Misc lookups use the clip named like its key. PlayerDash goes through the effects
            // channel and its guard, and every other sound goes through the explosion channel.
            if (sound == MiscSound.PlayerDash) PlaySfx(_misc.GetWithName(key, key));
            else PlayExplosionOrMisc(_misc.GetWithName(key, key));
        }

        /// <summary>
        /// Repeat-guard state of the effects channel, written only through
        /// PlaySoundRegardingLastPlayed.
        /// </summary>
        private AudioClip _lastClip;
        private float _nextTimeToPlaySfx;
        private void PlaySfx(AudioClip c)
        {
            PlaySoundRegardingLastPlayed(c, _sfxAudio, ref _lastClip, ref _nextTimeToPlaySfx);
        }

        /// <summary>
        /// Separate guard state for the explosion channel, so effects and explosions do not block
        /// each other.
        /// </summary>
        private AudioClip _lastClipSpecial;
        private float _nextTimeToPlaySfxSpecial;
        private void PlayExplosionOrMisc(AudioClip c)
        {
            PlaySoundRegardingLastPlayed(c, _miscAndExplosionsAudio, ref _lastClipSpecial, ref _nextTimeToPlaySfxSpecial);
        }

        public void PlaySoundRegardingLastPlayed(AudioClip c, AudioSource sfxAudio, ref AudioClip lastClip, ref float nextTimeToPlaySfx)
        {
            // Drops a request only when it is the same clip as last time within 0.1 s of its
            // start. For example, a clip played at 5.00 is skipped at 5.05 and plays again at
            // 5.10, while a different clip plays at once and resets the window.
            if (lastClip != null && lastClip == c && Time.time < nextTimeToPlaySfx) return;

            lastClip = c;
            sfxAudio.PlayOneShot(c);
            nextTimeToPlaySfx = Time.time + 0.1f;
        }

        public void StartLaser(Weapon w)
        {
            // Only lasers loop here; the clip number follows projectile width through
            // GetClipNameOnInterval.
            if (w.Type != WeaponType.Laser) return;

            var nrOfSfx = _weapons[w.Type.ToString()].Count;
            var clipName = GetClipNameOnInterval(w.Projectile.Width, nrOfSfx);

            _laserAudio.loop = true;
            _laserAudio.clip = _weapons.GetWithName(w.Type.ToString(), clipName);
            _laserAudio.Play();
        }

        public void StopLaser()
        {
            // The implicit bool test is also false for a destroyed AudioSource.
            if (_laserAudio) _laserAudio.Stop();
        }

        public void PlayUnique(MiscSound sound, string s = null, UniqueAudioConfig config = null)
        {
            s = s ?? sound.ToString();
            // Each key gets its own AudioSource on first use, on the config's GameObject if it has
            // one and otherwise on this one. Volume is copied from the effects channel only at
            // that moment.
            if (!_uniquePlayersContainer.ContainsKey(s))
            {
                if (config != null && config.SourceGameObject != null)
                    _uniquePlayersContainer.Add(s, config.SourceGameObject.AddComponent<AudioSource>());
                else
                    _uniquePlayersContainer.Add(s, gameObject.AddComponent<AudioSource>());

                _uniquePlayersContainer[s].volume = _sfxAudio.volume;
            }

            var player = _uniquePlayersContainer[s];
            // Stopping first cuts an earlier play on this key before the new one starts.
            player.Stop();

            var soundName = sound.ToString();
            // The clip is chosen by the sound alone, while s only picks the AudioSource, so one
            // sound can run on several sources under different keys.
            var clip = _misc.GetWithName(soundName, soundName);

            // With a config, loop and pitch are applied and the clip plays as the source's main
            // clip, so StopUnique can end a loop. Without one it plays as a one-shot that keeps
            // whatever pitch an earlier config set.
            if (config != null)
            {
                player.loop = config.Loop;
                player.pitch = config.Pitch;
                player.clip = clip;
                player.Play();
            }
            else player.PlayOneShot(clip);
        }

        public void StopUnique(MiscSound sound, string s = null)
        {
            s = s ?? sound.ToString();
            // Unknown keys are ignored.
            if (_uniquePlayersContainer.ContainsKey(s)) _uniquePlayersContainer[s].Stop();
        }

        public void CleanupUnique()
        {
            try
            {
                this.StopLaser();
                foreach (var item in _uniquePlayersContainer)
                    if (item.Value != null)
                        item.Value.Stop();
            }
            catch
            {
            }

            //when this service is destroyed, the containing gameobject is already destroyed and this means that all of the audio sources are destroyed already
            //so we simply ignore the exception and go on with our day
            try
            {
                _uniquePlayersContainer.Clear();
            }
            catch
            {
            }
        }

        public void ResumeBackgroundMusic()
        {
            if (!_bgAudio) return;

            // Only a muted source is resumed; Play then restarts the current clip from its start.
            if (!_bgAudio.mute) return;

            _bgAudio.mute = false;
            _bgAudio.Play();
        }

        public void SetBackgroundMusic(AudioClip c)
        {
            // Replaces whatever was playing and loops the new clip; mute is left as it is.
            _bgAudio.clip = c;
            _bgAudio.loop = true;
            _bgAudio.Play();
        }


        private string GetIntString(float value)
        {
            return ((int)Math.Round(value, MidpointRounding.AwayFromZero)).ToString();
        }

        private string GetClipNameOnInterval(float value, int nrOfElements)
        {
            // Truncates the value, divides by the clip count and clamps to 1..count. For example,
            // damage 25 with 4 clips gives 25 / 4 = 6, clamped to 4, while damage 3 gives 0,
            // raised to 1.
            var nrNoDecimals = (int)value;
            var index = nrNoDecimals / nrOfElements;
            index = Math.Min(index, nrOfElements);
            index = Math.Max(1, index);

            return GetIntString(index);
        }

        private static string GetRandomValidSfxName(object obj, int nrOfSfx)
        {
            // Maps the object's hash to 1..nrOfSfx; for example, hash -17 with 4 clips gives 17 %
            // 4 + 1 = 2.
            var hash = Math.Abs(obj.GetHashCode());
            return (hash % nrOfSfx + 1).ToString();
        }

        private void Update()
        {
            // Acts only after PlaySfxWithoutBackgroundMusic. It waits until the explosion channel
            // is silent, then unmutes and restarts the music from the start of its clip.
            if (!_muteBgMusic) return;

            if (_miscAndExplosionsAudio.isPlaying) return;

            if (!_bgAudio.mute) return;
            
            _bgAudio.mute = _muteBgMusic = false;
            _bgAudio.Play();
        }

        public bool IsUiAudioReady()
        {
            // True only when every menu background and every UI clip has finished loading its
            // audio data.
            return _backgrounds[MenusBgs].All(mbg => mbg.loadState == AudioDataLoadState.Loaded) && _uiSounds.All(ui => ui.Value.loadState == AudioDataLoadState.Loaded);
        }
    }
}
