/*
 * Describes one static carrier, entering at (12, 0), with four turrets placed around it, entirely
 * as configuration data set in the constructor. The base receives only the minimum level 5, and
 * the dictionary maps the single carrier to its list of turrets. The turrets sit in mirrored pairs
 * above and below the carrier's horizontal axis.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L5
{
    /// <summary>
    /// The easier carrier of Carrier4TurretsFormationHard: one static carrier with four turrets,
    /// two aiming and two sweeping, and slower launches.
    /// </summary>
    public class Carrier4TurretsFormationEasy : CarrierProtectedByTurretsFormationBase
    {
        public Carrier4TurretsFormationEasy() : base(5)
        {
            Configuration = new CarrierProtectedByTurretFormationConfiguration()
            {
                CarrierWithTurrets = new Dictionary<CarrierRelativeConfiguration, List<TurretsRelativeConfiguration>>()
                {
                    {
                        new CarrierRelativeConfiguration()
                        {
                            // Going by the field names, the carrier sends two spacecraft per
                            // spawn, 0.75 s apart, with a new spawn every 7 s. Its StaticPoint
                            // comes from the inherited GetStaticPoint helper with 0.
                            CarrierSubModel = EnemySubModel.StaticCarrier,
                            SpawnPoint = new Vector2(12, 0),
                            StaticPoint = GetStaticPoint(0f),
                            Rotation = 0,
                            SpawnIntervalBetweenSpacecrafts = 0.75f,
                            SpawnInterval = 7f,
                            SpawnCount = 2
                        },
                        new List<TurretsRelativeConfiguration>()
                        {
                            new TurretsRelativeConfiguration()
                            {
                                // Positions are relative to the carrier. The hex turrets sit at x
                                // -1 with y plus or minus 1.4 and aim. The quad turrets sit at x
                                // 0.4 with y plus or minus 2 and leave Aiming at its default.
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
