using System.Collections.Generic;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Level
{
    /// <summary>
    /// One wave of a level: the ships it holds and how it puts them on screen.
    /// </summary>
    public interface IFormationSpawner
    {
        int NrOfShips { get; }

        ICollection<Spacecraft> GetSpacecrafts();

        void Spawn();
    }
}
