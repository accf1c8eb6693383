/*
 * Decides which pickup, if any, a kill drops in endless mode, and spawns it through
 * SpawnController at the dead ship's position. The owner must set the controller and Player
 * properties. It must call IncrementKills before ShipDestroyed for each kill, IncrementWaves each
 * wave, and WaveDefeated to reset the per-wave perk cap. ShipDestroyed tries the rare drops in a
 * fixed order (boss health, cartridge, consumable, weapon), then gives health on every Nth kill or
 * else a perk roll in HandlePerks. Counters of what has been given are compared against the wave
 * number, which spaces the rare drops out over a run.
 */
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.Scenes.Endless;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.IOToolkit.Resources;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Factories.Configurators.Model;
using Assets.Scripts.System.Features.Consumables;
using Assets.Scripts.System.Level;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Waves;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Services;
using Assets.Scripts.System.Slam.Model;
using Assets.Scripts.Unity.Helpers;
using System;
using System.Linq;
using UnityEngine;
using Wave = Assets.Scripts.System.Models.Waves.Wave;

namespace Assets.Scripts.Unity.Views
{
    public class EndlessDropManager
    {
        /// <summary>
        /// Cap for the low-chance perk roll in HandlePerks; WaveDefeated resets the counter it is
        /// compared with.
        /// </summary>
        private const int _maxPerksInWave = 2;

        /// <summary>
        /// Health drops on kills that are a multiple of this; IncrementWaves raises it by one each
        /// wave, so health gets rarer as the run goes on.
        /// </summary>
        private int _killsToGiveHealth = 15;

        /// <summary>
        /// The given counters start at 1, so the first cartridge needs CurrentWave &gt;= 15, the
        /// first consumable CurrentWave &gt;= 20 and the first weapon CurrentWave &gt;= 10; each
        /// later one needs the next multiple of its wave step.
        /// </summary>
        private int _cartsGiven = 1;
        private int _perksGivenInWave;
        private int _perksGiven;
        private int _consumablesGiven = 1;

        private int _weaponsGiven = 1;

        /// <summary>
        /// Base amount added to _perksGiven for each perk drop.
        /// </summary>
        private int _waveToPerk = 1;

        private readonly int _waveToWeapon = 5;
        private readonly int _waveToConsumables = 10;
        private readonly int _waveToCarts = 15;

        /// <summary>
        /// Unity object check: once the spawned weapon pickup is destroyed this reads as false, and
        /// another weapon may drop.
        /// </summary>
        private WeaponCatchableView _weaponOnScreen;

        public EndlessDropManager(GameDifficulty diff)
        {
        }


        public SpawnController SpawnController { get; set; }
        public PerkController PerkController { get; set; }
        public CartdridgeController CartdridgeController { get; set; }
        public ConsumableController ConsumableController { get; set; }
        public WeaponController WeaponController { get; set; }
        public SpacecraftView Player { get; set; }

        public int CurrentWave { get; set; }
        public int Kills { get; set; }

        public void WaveDefeated()
        {
            _perksGivenInWave = 0;
        }

        public void ShipDestroyed(SpacecraftView view)
        {
            // Bosses drop full health and skip every other drop.
            if (view.Spacecraft.Type == SpacecraftType.Boss)
            {
                SpawnController.SpawnCatchable(CatchableType.FullHealth, view.transform.position);
                return;
            }

            // Each rare branch rolls 1% only when its wave gate is open; the cartridge and
            // consumable branches return and so replace the health or perk drop, while a weapon
            // drop still falls through to it.
            if ((_cartsGiven <= CurrentWave / _waveToCarts) && RandomHelpers.GetRandomBool(0.01f))
            {
                _cartsGiven++;
                var rarity = CartdridgeController.GetRandomValidRarity();

                var cartridgeDrop = SpawnController.SpawnCatchable(CatchableType.Cartdridge, view.transform.position);
                (cartridgeDrop as CartdridgeCatchableView).Rarity = rarity;
                return;
            }
            else if (_consumablesGiven < CurrentWave / _waveToConsumables &&
                     RandomHelpers.GetRandomBool(0.01f))
            {
                _consumablesGiven++;
                var consumable =
                    ConsumableController.Consumables.Except(ConsumableController.UnlockedConsumables)
                        .Shuffle()
                        .FirstOrDefault();

                // Nothing left to unlock: the kill drops nothing, not even health.
                if (consumable == null)
                {
                    return;
                }

                var consumableDrop = SpawnController.SpawnCatchable(CatchableType.Consumable, view.transform.position);
                (consumableDrop as ConsumableCatchableView).Consumable = consumable;
                return;
            }
            else if (_weaponsGiven < CurrentWave / _waveToWeapon && RandomHelpers.GetRandomBool(0.01f) &&
                     !_weaponOnScreen)
            {
                _weaponsGiven++;
                // Candidates come from WeaponController up to twice the strongest loadout Ram,
                // leaving out NotInitial and Unique weapons.
                var maxRam = Player.Spacecraft.Loadout.Max(l => l.Ram);
                var weapons = from w in WeaponController.GetWeapons(maxRam*2)
                              where !w.NotInitial && !w.Unique
                              select w;

                // Picks at random among the five lowest-Ram weapons stronger than the current best
                // (Take reuses _waveToWeapon as the count); if none is stronger, any candidate is
                // picked.
                var weapon = (from w in weapons
                              where w.Ram > maxRam
                              orderby w.Ram
                              select w).Take(_waveToWeapon)
                                        .Shuffle()
                                        .FirstOrDefault() ?? weapons.Shuffle().First();

                var weaponView = SpawnController.SpawnCatchable(CatchableType.Weapon, view.transform.position);
                _weaponOnScreen = weaponView as WeaponCatchableView;
                _weaponOnScreen.Weapon = weapon;
            }

            // Kills already includes this ship because the caller increments first; e.g. with the
            // threshold at 17, the 34th kill drops health.
            if (Kills % _killsToGiveHealth == 0)
            {
                SpawnController.SpawnCatchable(CatchableType.Health, view.transform.position);
            }
            else
            {
                if (HandlePerks(view)) return;
            }
        }

        private bool HandlePerks(SpacecraftView view)
        {
            var perksReachedShouldSpawn = false;
            // A 10% roll while fewer perks are counted than the wave number; otherwise a 1% roll,
            // allowed only while fewer than two perks have dropped in this wave.
            if (_perksGiven < CurrentWave && RandomHelpers.GetRandomBool(0.1f))
            {
                perksReachedShouldSpawn = true;
            }
            else if(_perksGivenInWave < _maxPerksInWave && RandomHelpers.GetRandomBool(0.01f))
            {
                perksReachedShouldSpawn = true;
            }

            if (perksReachedShouldSpawn)
            {
                // Each perk counts as 1 + CurrentWave / 10, e.g. 3 at wave 25, so the first roll
                // passes less often in later waves.
                _perksGiven += _waveToPerk + CurrentWave / 10;

                var perk = PerkController.GetEndlessPerk(CurrentWave, 1, Math.Max(1,CurrentWave));

                var perkDrop = SpawnController.SpawnCatchable(CatchableType.Perk, view.transform.position);
                (perkDrop as PerkCatchableView).Perk = perk;
            }

            if (perksReachedShouldSpawn)
            {
                _perksGivenInWave++;
            }
            return perksReachedShouldSpawn;
        }

        public void IncrementKills()
        {
            Kills++;
        }

        public void IncrementWaves()
        {
            CurrentWave++;
            _killsToGiveHealth++;
        }
    }
}
