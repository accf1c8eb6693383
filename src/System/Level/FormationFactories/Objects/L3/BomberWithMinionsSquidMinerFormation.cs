/*
 * Combines a strafing follow-ball bomber formation with micro minion and squid waves on random
 * linear paths through the generic multi-mother base. The type arguments choose the formations.
 */
using Assets.Scripts.System.Level.FormationFactories.Objects.L1;
using Assets.Scripts.System.Level.FormationFactories.Objects.L6;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class BomberWithMinionsSquidMinerFormation : MultiMotherFormationSpawnerBase<FollowBallBomberStrafing1BomberFormation, 
                                                                                            MinionsWithRandomLinearPathFormationMicro,
                                                                                            SquidWithRandomLinearPathFormationMicro>
    {
        /// <summary>
        /// The arguments 7 and 2 match LightningBomberWithMinionsSquidMinerFormation; the two
        /// differ only in the bomber type.
        /// </summary>
        public BomberWithMinionsSquidMinerFormation() : base(7, 2)
        {
        }
    }
}
