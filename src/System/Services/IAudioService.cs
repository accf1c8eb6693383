/*
 * Contract for the game's audio: menu, level and boss music, interface and miscellaneous sounds,
 * explosions, hits, weapon shots, a laser sound and keyed unique sounds.
 */
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;

namespace Assets.Scripts.System.Services
{
    /// <summary>
    /// Plays the game's music and sounds.
    /// </summary>
    public interface IAudioService
    {
        void PlayMenuMusic();

        void PlayInGameMusic(LevelDetails d);

        void PlayBossMusic(string bossName);

        void PlayRandomLevelMusic();

        void ResumeBackgroundMusic();

        void PlayUiSound(UiSound sound);

        void PlayMiscSound(MiscSound sound);

        void PlaySfxWithoutBackgroundMusic(MiscSound sound);

        void PlayExplosion(ExplosionType type);

        void PlayPlayerHit(Spacecraft s);

        void PlayPlayerWeaponFired(Weapon weapon);

        void PlayWeaponFired(Weapon w);

        void StartLaser(Weapon w);

        void StopLaser();

        /// <summary>
        /// A unique sound is named by the sound plus an optional string, the same pair StopUnique
        /// takes; CleanupUnique takes no key.
        /// </summary>
        void PlayUnique(MiscSound sound, string s = null, UniqueAudioConfig config = null);

        void StopUnique(MiscSound sound, string s = null);

        void CleanupUnique();
    }
}
