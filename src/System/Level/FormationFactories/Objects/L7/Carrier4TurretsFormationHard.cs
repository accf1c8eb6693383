/*
 * Defines a single static carrier that enters at (12, 0), holds at GetStaticPoint(0f) facing
 * rotation 0, and releases three spacecraft per cycle. It is guarded by six turrets placed
 * relative to it. The turrets are mirrored across the x axis: two aiming TurretHex2 at (-1, ±1.4)
 * and four TurretQuad1 at (0.4, ±2) and (1, ±2.4).
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L7
{
    /// <summary>
    /// All spawning and turret placement is done by the carrier-protected base. This class only
    /// fills its Configuration.
    /// </summary>
    public class Carrier4TurretsFormationHard : CarrierProtectedByTurretsFormationBase
    {
        public Carrier4TurretsFormationHard() : base (7)
        {
            // Each dictionary entry is one carrier paired with its turret list. This formation has
            // exactly one entry.
            Configuration = new CarrierProtectedByTurretFormationConfiguration()
            {
                CarrierWithTurrets = new Dictionary<CarrierRelativeConfiguration, List<TurretsRelativeConfiguration>>()
                {
                    {
                        new CarrierRelativeConfiguration()
                        {
                            // Spawns 3 spacecraft 0.5 seconds apart, which takes about 1 second,
                            // then waits 5 seconds before the next cycle.
                            CarrierSubModel = EnemySubModel.StaticCarrier,
                            SpawnPoint = new Vector2(12, 0),
                            StaticPoint = GetStaticPoint(0f),
                            Rotation = 0,
                            SpawnIntervalBetweenSpacecrafts = 0.5f,
                            SpawnInterval = 5f,
                            SpawnCount = 3
                        },
                        new List<TurretsRelativeConfiguration>()
                        {
                            new TurretsRelativeConfiguration()
                            {
                                // Turret positions are offsets from the carrier. Only the two
                                // TurretHex2 entries set Aiming; the four quad turrets leave it
                                // unset.
                                Position = new Vector2(-1, 1.4f),
                                TurretName = TurretName.TurretHex2,
                                Aiming = true,
                            },
                            new TurretsRelativeConfiguration()
                            {
                                Position = new Vector2(0.4f, 2f),
                                TurretName = TurretName.TurretQuad1
                            },
                            new TurretsRelativeConfiguration()
                            {
                                Position = new Vector2(1f, 2.4f),
                                TurretName = TurretName.TurretQuad1
                            },
                            new TurretsRelativeConfiguration()
                            {
                                Position = new Vector2(1, -2.4f),
                                TurretName = TurretName.TurretQuad1,
                            },
                            new TurretsRelativeConfiguration()
                            {
                                Position = new Vector2(0.4f, -2f),
                                TurretName = TurretName.TurretQuad1,
                            },
                            new TurretsRelativeConfiguration()
                            {
                                Position = new Vector2(-1, -1.4f),
                                TurretName = TurretName.TurretHex2,
                                Aiming = true,
                            },
                        }
                    },
                }
            };
        }
    }
}
