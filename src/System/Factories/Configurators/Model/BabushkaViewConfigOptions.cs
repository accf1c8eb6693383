/*
 * Options for a Babushka view. The boss is stored in the inherited Spacecraft slot, not in a field
 * of its own.
 */
using Assets.Scripts.Scenes.Levels.Models.Bosses.Babushkas;

namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class BabushkaViewConfigOptions : EnemySpacecraftViewConfigOptions
    {
        public BabushkaViewConfigOptions()
        {
        }

        public Babushka Babushka
        {
            // The as-cast yields null if Spacecraft holds another type.
            get { return Spacecraft as Babushka; }
            set { Spacecraft = value; }
        }
    }
}
