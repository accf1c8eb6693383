using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Level.FormationFactories
{
    /// <summary>
    /// The swarm of minions: the ship is one of the minions suited to the level (see GetMinions),
    /// or any ship of the configured model when none suits.
    /// </summary>
    public abstract class TransientLinearMinionSwarmFormationBase : TransientLinearSwarmFormationBase
    {
        protected TransientLinearMinionSwarmFormationBase(int minLevel, SwarmFormationConfiguration configuration)
            : base(minLevel, configuration)
        {
        }

        protected override List<Spacecraft> GetSwarmSpacecrafts(LevelGenerationOptions options, int count)
        {
            var template = GetMinions(options).Shuffle().FirstOrDefault();
            if (template == null)
            {
                return base.GetSwarmSpacecrafts(options, count);
            }

            return CreateNewSpacecraftsOf(template, count);
        }
    }
}
