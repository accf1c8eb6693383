/*
 * Holds settings for the mirror boss and has no behaviour of its own. It covers health, stages,
 * the distance to the player at which firing starts, and the bounds of the dash interval. It also
 * holds per-stage radial and multi factors, drone counts and the drone health share, plus a firing
 * configuration and the endless and lost-form flags.
 */
namespace Assets.Scripts.System.Level.FormationFactories.Objects.Bosses
{
    using Assets.Scripts.IOToolkit.ComponentModel.Binding;
    using Assets.Scripts.System.Behaviours;
    using Assets.Scripts.System.Controllers;
    using Assets.Scripts.System.Helpers;
    using Assets.Scripts.System.Level.FormationsSpawner;
    using Assets.Scripts.System.Models;
    using Assets.Scripts.System.Models.Bosses;
    using Assets.Scripts.System.Models.Spacecraft;
    using Assets.Scripts.System.Models.Weapons;
    using Assets.Scripts.System.Modules.Weapons;
    using Assets.Scripts.Unity.Helpers;
    using global::System;
    using global::System.Collections.Generic;

    public class MirrorBossData
    {
        public MirrorBossData()
        {
        }

        public int Health { get; set; }

        public float[] Stages { get; set; }

        public float DistanceToPlayerToFire { get; set; }

        /// <summary>
        /// The start and end bounds of the dash interval are stored as separate values, and nothing
        /// here checks their order.
        /// </summary>
        public float DashIntervalStart { get; set; }
        public float DashIntervalEnd { get; set; }

        /// <summary>
        /// Per-stage arrays. Their length is not checked here.
        /// </summary>
        public int[] RadialFactor { get; set; }
        public int[] MultiFactor { get; set; }
        public int HealingDronesOnFinalStage { get; set; }

        public int HomingDronesOnStage3 { get; set; }

        public int ShieldDronesOnStage2 { get; set; }

        public float DroneHealthPercentage { get; set; }

        public int HealingDroneRays { get; set; }

        public EnemyFiringConfiguration EnemyFiringConfiguration { get; set; }

        public bool IsEndless { get; set; }

        public bool LostForm { get; set; }
    }
}
