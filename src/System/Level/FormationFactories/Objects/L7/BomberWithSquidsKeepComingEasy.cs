/*
 * Values for the bomber-with-squids formation: level 7, always firing after two, six squids, a
 * 10-second spawn delay and speed 1.5. SpawnInterval is left unset.
 */
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.FormationFactories.Objects.L4;
using Assets.Scripts.System.Level.FormationFactories.Objects.L5;
using Assets.Scripts.System.Level.Model;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L7
{
    public class BomberWithSquidsKeepComingEasy : BomberWithSquidsKeepComingFormationBase
    {
        public BomberWithSquidsKeepComingEasy() : base(7, new SquidsInMotherFormationConfig()
        {
            EnemyFiringConfiguration = FormationConfiguration.AlwaysFiringAfter2Configuration,
            Quantity = 6,
            SpawnDelay = 10f,
            Speed = 1.5f
        })
        {
        }
    }
}
