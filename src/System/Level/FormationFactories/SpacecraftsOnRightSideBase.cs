/*
 * Adds NumberOfSpacecrafts and MaxY settings to the formation factory base for subclasses; nothing
 * shown here reads them.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public abstract class SpacecraftsOnRightSideBase : FormationFactoryBase<FormationConfiguration>
    {
        protected SpacecraftsOnRightSideBase(int minLevel) : base(minLevel)
        {
        }

        public int NumberOfSpacecrafts { get; set; }

        public float MaxY { get; set; }
    }
}
