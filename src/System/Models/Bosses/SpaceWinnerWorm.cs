using System.Collections.Generic;

namespace Assets.Scripts.System.Models.Bosses
{
    /// <summary>
    /// One chain of the Space Winner boss, from head to tail.
    /// </summary>
    public class SpaceWinnerWorm : List<SpaceWinnerPart>
    {
        public SpaceWinnerWorm(SpaceWinner winner)
        {
            Winner = winner;
        }

        public SpaceWinner Winner { get; private set; }
    }
}
