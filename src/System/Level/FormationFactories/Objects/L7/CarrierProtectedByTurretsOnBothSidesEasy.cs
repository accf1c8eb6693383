/*
 * Defines one static carrier that enters from (0, 8), holds at the literal point (0, 4) with
 * rotation 90, and releases four spacecraft per cycle. Four TurretHex2 turrets flank it, two on
 * each side at x = ±1.75 and y = 0 and -1.5. The right-hand pair is rotated 180 so each side faces
 * outward from the other.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using UnityEngine;
using Quaternion = UnityEngine.Quaternion;
using Random = UnityEngine.Random;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L7
{
    /// <summary>
    /// Uses the carrier-protected base. It only supplies the carrier and turret layout.
    /// </summary>
    public class CarrierProtectedByTurretsOnBothSidesEasy : CarrierProtectedByTurretsFormationBase
    {
        public CarrierProtectedByTurretsOnBothSidesEasy() : base (7)
        {
            // A single carrier key maps to its four turrets.
            Configuration = new CarrierProtectedByTurretFormationConfiguration()
            {
                CarrierWithTurrets = new Dictionary<CarrierRelativeConfiguration, List<TurretsRelativeConfiguration>>()
                {
                    {
                        new CarrierRelativeConfiguration()
                        {
                            // Unlike the side variants, the static point is a fixed vector rather
                            // than a GetStaticPoint result. Four spacecraft at 0.5 seconds apart
                            // take about 1.5 seconds per 5-second cycle.
                            CarrierSubModel = EnemySubModel.StaticCarrier,
                            SpawnPoint = new Vector2(0, 8),
                            StaticPoint = new Vector2(0, 4),
                            Rotation = 90,
                            SpawnIntervalBetweenSpacecrafts = 0.5f,
                            SpawnInterval = 5f,
                            SpawnCount = 4
                        },
                        new List<TurretsRelativeConfiguration>()
                        {
                            new TurretsRelativeConfiguration()
                            {
                                // Left column, no rotation. The right entries mirror these x
                                // values and add Rotation 180.
                                Position = new Vector2(-1.75f, 0),
                                TurretName = TurretName.TurretHex2
                            },
                            new TurretsRelativeConfiguration()
                            {
                                Position = new Vector2(-1.75f, -1.5f),
                                TurretName = TurretName.TurretHex2
                            },
                            new TurretsRelativeConfiguration()
                            {
                                Position = new Vector2(1.75f, 0),
                                TurretName = TurretName.TurretHex2,
                                Rotation = 180
                            },
                            new TurretsRelativeConfiguration()
                            {
                                Position = new Vector2(1.75f, -1.5f),
                                TurretName = TurretName.TurretHex2,
                                Rotation = 180
                            }
                        }
                    },
                }
            };
        }
    }
}
