/*
 * Defines one static carrier entering at (12, 8) that holds at GetStaticPoint(4f) with rotation 90
 * and releases four spacecraft per cycle. It is shielded by a single column of four TurretHex2
 * turrets on its left side. The turrets sit at x = -1.75 and step down 1.5 units each: y = 0,
 * -1.5, -3 and -4.5.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Vector2 = UnityEngine.Vector2;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L7
{
    /// <summary>
    /// Only the layout is defined here. The carrier-protected base does the spawning.
    /// </summary>
    public class CarrierProtectedByTurretsOnSideMedium : CarrierProtectedByTurretsFormationBase
    {
        public CarrierProtectedByTurretsOnSideMedium() : base (7)
        {
            // One carrier entry with its four-turret column.
            Configuration = new CarrierProtectedByTurretFormationConfiguration()
            {
                CarrierWithTurrets = new Dictionary<CarrierRelativeConfiguration, List<TurretsRelativeConfiguration>>()
                {
                    {
                        new CarrierRelativeConfiguration()
                        {
                            // GetStaticPoint is given 4f here, while the Hard four-turret variant
                            // uses 0f with spawn point (12, 0).
                            CarrierSubModel = EnemySubModel.StaticCarrier,
                            SpawnPoint = new Vector2(12, 8),
                            StaticPoint = GetStaticPoint(4f),
                            Rotation = 90,
                            SpawnIntervalBetweenSpacecrafts = 0.5f,
                            SpawnInterval = 5f,
                            SpawnCount = 4
                        },
                        new List<TurretsRelativeConfiguration>()
                        {
                            new TurretsRelativeConfiguration()
                            {
                                // Every turret leaves Rotation and Aiming unset, so all four keep
                                // the same orientation.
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
                                Position = new Vector2(-1.75f, -3f),
                                TurretName = TurretName.TurretHex2
                            },
                            new TurretsRelativeConfiguration()
                            {
                                Position = new Vector2(-1.75f, -4.5f),
                                TurretName = TurretName.TurretHex2
                            }
                        }
                    },
                }
            };
        }
    }
}
