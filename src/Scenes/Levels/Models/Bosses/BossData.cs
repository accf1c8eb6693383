/*
 * Base for boss data: a summary Spacecraft and a stage count, both set only by subclasses.
 */
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.Scenes.Levels.Models.Bosses
{
    public abstract class BossData
    {
        protected BossData()
        {
        }

        public Spacecraft Spacecraft { get; protected set; }

        public int NumberOfStages { get; protected set; }
    }
}
