/*
 * Pairs the turret formation with a light vertical miner swarm, using the inherited flow. The
 * miners fire with LevelFourFiringConfig, and the formation is passed 6 as its level.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationFactories.Objects.L3;
using Assets.Scripts.System.Level.FormationFactories.Objects.L4;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Models;
using Vector2 = UnityEngine.Vector2;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L6
{
    public class Missile2TurretsWithMinerProtectorShort : MissileTurretsWithMinersProtectorShortFormationBase
    {
        [Inject] public Aiming2Missile1Homing2TurretsOnRightSide TurretFormation { get; set; }

        public Missile2TurretsWithMinerProtectorShort() : base(6, FormationConfiguration.LevelFourFiringConfig)
        {
            
        }

        /// <summary>
        /// Builds one turret formation from the injected factory and wraps it in a single-element
        /// list used as the mothers.
        /// </summary>
        protected override List<IFormationSpawner> GetTurrets(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            return new List<IFormationSpawner>()
            {
                TurretFormation.CreateFormation(options, config)
            };
        }
    }
}
