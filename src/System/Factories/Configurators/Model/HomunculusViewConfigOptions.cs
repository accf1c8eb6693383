/*
 * Options for a Homunculus view, giving which HomunculusPart it is and the player's
 * SpacecraftView. The remaining spacecraft data is inherited.
 */
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Models.Bosses;

namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class HomunculusViewConfigOptions : EnemySpacecraftViewConfigOptions
    {
        public HomunculusViewConfigOptions()
        {
        }

        public SpacecraftView PlayerView { get; set; }
        public HomunculusPart HomunculusPart { get; set; }
    }
}
