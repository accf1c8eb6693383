/*
 * Builds a formation of static carriers from one carrier template, which
 * GetStaticSpacecraftsOnTheRightSide positions and a spawner releases all at once. Each copy gets
 * more health, settings for launching drills, and a rotation worked out from its starting point;
 * the spawn rotation and spawn direction use that same angle. The protected fields hold the
 * carrier settings, so subclasses can change them in their constructors before CreateFormation
 * reads them.
 */
using System.Linq;
using UnityEngine;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public abstract class CarriersOnRightSideBase : SpacecraftsOnRightSideBase
    {
        protected int Count = 2;
        protected float SpawningInterval = 5;
        protected float SpawnIntervalBetweenSpacecrafts = 0.5f;
        protected float HealthMultiplier = 2;

        protected CarriersOnRightSideBase(int minLevel) : base(minLevel)
        {
            // A fresh configuration replaces whatever the base set, so the firing profile is the
            // only value filled in here.
            Configuration = new FormationConfiguration();
            Configuration.EnemyFiringConfiguration = FormationConfiguration.LevelFourPointFiveFiringConfig;
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options,
            FormationAutoConfigOptions config)
        {
            // Only one carrier is requested, and First throws if none matches; that carrier is the
            // template handed to the positioning call.
            var carrierSpacecraft = GetEnemies(options, EnemyModel.Carrier, EnemySubModel.StaticCarrier, 1).First();
            var spacecrafts = GetStaticSpacecraftsOnTheRightSide(carrierSpacecraft, NumberOfSpacecrafts, MaxY);
            foreach (var spacecraft in spacecrafts)
            {
                // Both values are scaled so each ship still starts at full health; with the
                // default multiplier of 2, 10/10 becomes 20/20.
                spacecraft.MaxHealth *= HealthMultiplier;
                spacecraft.Health *= HealthMultiplier;
                spacecraft.EnemyConfiguration.Carrier.Count = Count;
                spacecraft.EnemyConfiguration.Carrier.SpawningInterval = SpawningInterval;
                spacecraft.EnemyConfiguration.Carrier.SpawnIntervalBetweenSpacecrafts = SpawnIntervalBetweenSpacecrafts;
                spacecraft.EnemyConfiguration.Carrier.SpacecraftTypes = new[] { "KamikazeDrill" };
                var startingPoint = spacecraft.EnemyConfiguration.Path.StartingPoint;
                // Only a ship whose starting y is exactly zero has its weapons switched to
                // rockets; every other ship keeps the weapons it came with.
                if (startingPoint.y == 0)
                {
                    foreach (var weapon in spacecraft.EnemyConfiguration.Weapons)
                    {
                        weapon.Type = WeaponType.Missile;
                        weapon.SubType = WeaponSubType.Rocket;
                    }
                }
                // Vector2.Angle is unsigned, from 0 to 180 degrees, so the branches below take the
                // sign from y: a start at (1,1) gives 45, and a start at (1,-1) gives 45, which
                // becomes -45.
                var angle = Vector2.Angle(spacecraft.EnemyConfiguration.Path.StartingPoint, Vector2.right);
                if (spacecraft.EnemyConfiguration.Path.StartingPoint.y > 0)
                {
                    spacecraft.EnemyConfiguration.RotationDegrees = angle;
                    spacecraft.EnemyConfiguration.Carrier.RotationOfSpawn = angle;
                    var direction = QuaternionHelpers.AngleAxis2D(angle) * Vector2.up;
                    spacecraft.EnemyConfiguration.Carrier.DirectionOfSpawn = new Vector2Wrapper
                                                                             {
                                                                                 x = direction.x,
                                                                                 y = direction.y
                                                                             };
                }
                else
                {
                    // A starting y of exactly zero also lands here, where the angle is 0 or 180
                    // and is negated.
                    spacecraft.EnemyConfiguration.RotationDegrees = -angle;
                    // RotationOfSpawn uses the signed angle, like the ship rotation and
                    // spawn direction.
                    spacecraft.EnemyConfiguration.Carrier.RotationOfSpawn = -angle;
                    var direction = QuaternionHelpers.AngleAxis2D(-angle) * Vector2.up;
                    spacecraft.EnemyConfiguration.Carrier.DirectionOfSpawn = new Vector2Wrapper
                                                                             {
                                                                                 x = direction.x,
                                                                                 y = direction.y
                                                                             };
                }
            }
            return new SpawnAllAtOnceFormationSpawner(spacecrafts, 0f);
        }
    }
}
