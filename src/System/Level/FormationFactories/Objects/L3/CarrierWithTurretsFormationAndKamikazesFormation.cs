/*
 * Combines the easy four-turret carrier with a small micro kamikaze formation through the generic
 * multi-mother base, passing 6 and 3.
 */
using Assets.Scripts.System.Level.FormationFactories.Objects.L5;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class CarrierWithTurretsFormationAndKamikazesFormation : MultiMotherFormationSpawnerBase<Carrier4TurretsFormationEasy, MicroOnlyKamikazesFormationFew>
    {
        public CarrierWithTurretsFormationAndKamikazesFormation() : base(6, 3)
        {
        }
    }
}
