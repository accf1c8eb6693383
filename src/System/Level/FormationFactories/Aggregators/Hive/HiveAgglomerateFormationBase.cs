using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.Levels.Models.Bosses.TurretBoss;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Aggregators.Hive
{
    /// <summary>
    /// A clump of the hive boss: a larva with hive turrets stuck around it at the configured
    /// offsets, drifting across the screen from the right. The boss hears of every larva through
    /// NewLarva and pushes its current stage (speed, firing, turret health) through UpdateHiveData.
    /// Only the hive boss uses it, so it is in no level pool.
    /// </summary>
    public class HiveAgglomerateFormationBase : FormationFactoryBase<HiveAgglomerateFormationConfiguration>
    {
        private const float Spread = 0.8f;
        private HiveBossData _hiveData;

        public HiveAgglomerateFormationBase() : this(new HiveAgglomerateFormationConfiguration
        {
            SingleTurretsConfiguration = new List<HiveAgglomerateSingleConfiguration>
            {
                new HiveAgglomerateSingleConfiguration { Offset = new Vector2(0f, 0.8f) },
                new HiveAgglomerateSingleConfiguration { Offset = new Vector2(0f, -0.8f) },
                new HiveAgglomerateSingleConfiguration { Offset = new Vector2(0.8f, 0f) },
                new HiveAgglomerateSingleConfiguration { Offset = new Vector2(-0.8f, 0f) }
            }
        })
        {
        }

        protected HiveAgglomerateFormationBase(HiveAgglomerateFormationConfiguration configuration) : base(FormationHelpers.NoLevel)
        {
            Configuration = configuration;
        }

        public event Action<Spacecraft> NewLarva;

        public void UpdateHiveData(HiveBossData data)
        {
            _hiveData = data;
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var start = new Vector2(ScreenHelpers.MiddleRightSpawnPoint.x, ScreenHelpers.WorldSize.y * RandomHelpers.Range(-Spread, Spread));
            var larva = HiveBossData.Larva;
            var parts = new List<Spacecraft> { larva };
            parts.AddRange(Configuration.SingleTurretsConfiguration.Select(c =>
            {
                var turret = HiveBossData.Simple;
                turret.EnemyConfiguration.Path = new LinearHorizontalTransientPath(start + c.Offset);
                // The boss balances no weapons, so a turret carries the ones it names.
                turret.Loadout = new Loadout(turret.EnemyConfiguration.Turret.TurretWeapons
                    .SelectMany(w => Enumerable.Repeat(w.WeaponName, w.Count)).Select(WeaponController.GetNewWeapon));
                return turret;
            }));
            larva.EnemyConfiguration.Path = new LinearHorizontalTransientPath(start);

            foreach (var part in parts)
            {
                if (_hiveData == null)
                {
                    continue;
                }

                part.Speed = _hiveData.Speed;
                // Its starting health too, which ramming damage is reckoned from.
                part.SetHealth(_hiveData.SingleHealth);
                if (part != larva)
                {
                    part.EnemyFiringConfiguration = _hiveData.EnemyFiringConfiguration;
                }
            }

            if (NewLarva != null)
            {
                NewLarva(larva);
            }

            return new SpawnAllAtOnceFormationSpawner(parts, 0f);
        }
    }
}
