/*
 * Combines the easy strafing lightning bomber formation with micro minion and squid waves on
 * random linear paths through the generic multi-mother base. The type arguments choose these
 * formations.
 */
using Assets.Scripts.System.Level.FormationFactories.Objects.L1;
using Assets.Scripts.System.Level.FormationFactories.Objects.L6;
using Assets.Scripts.System.Level.FormationFactories.Objects.L7;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class LightningBomber3WithMinionsSquidMinerFormation : MultiMotherFormationSpawnerBase<LightningBomberStrafingBomberFormationEasy,
                                                                                            MinionsWithRandomLinearPathFormationMicro,
                                                                                            SquidWithRandomLinearPathFormationMicro>
    {
        /// <summary>
        /// The first argument is 9, where the Single bomber variant passes 7. The second argument,
        /// 2, is the same in both.
        /// </summary>
        public LightningBomber3WithMinionsSquidMinerFormation() : base(9, 2)
        {
        }
    }
}
