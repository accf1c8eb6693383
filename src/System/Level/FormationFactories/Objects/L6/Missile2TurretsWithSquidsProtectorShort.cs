/*
 * Supplies a single aiming and homing missile turret formation as the mothers of the
 * squid-protector base. It passes 6 to that base and overrides only turret creation.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.FormationFactories.Objects.L4;
using Assets.Scripts.System.Level.Model;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L6
{
    public class Missile2TurretsWithSquidsProtectorShort : MissileTurretsWithSquidsProtectorShortFormationBase
    {
        [Inject] public Aiming2Missile1Homing2TurretsOnRightSide TurretFormation { get; set; }

        public Missile2TurretsWithSquidsProtectorShort() : base(6)
        {
            
        }

        /// <summary>
        /// The injected turret factory gets the caller's options and config unchanged. Its result
        /// is the only entry in the list.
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
