/*
 * Gives LasersOnTopAndBottomFormationBase level 2 and adds nothing else.
 */
using Assets.Scripts.System.Level.FormationFactories.Aggregators;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class LasersOnTopAndBottomFormation : LasersOnTopAndBottomFormationBase
    {
        public LasersOnTopAndBottomFormation() : base(2)
        {
        }
    }
}
