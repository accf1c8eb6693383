/*
 * Combines a single strafing lightning bomber with micro minion and squid waves on random linear
 * paths through the generic multi-mother base.
 */
using Assets.Scripts.System.Level.FormationFactories.Objects.L1;
using Assets.Scripts.System.Level.FormationFactories.Objects.L6;
using Assets.Scripts.System.Level.FormationFactories.Objects.L7;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class LightningBomberWithMinionsSquidMinerFormation : MultiMotherFormationSpawnerBase<LightningBomberStrafingBomberFormationSingle,
                                                                                            MinionsWithRandomLinearPathFormationMicro,
                                                                                            SquidWithRandomLinearPathFormationMicro>
    {
        /// <summary>
        /// The arguments 7 and 2 are the same as BomberWithMinionsSquidMinerFormation's; the two
        /// differ only in the bomber formation type.
        /// </summary>
        public LightningBomberWithMinionsSquidMinerFormation() : base(7, 2)
        {
        }
    }
}
