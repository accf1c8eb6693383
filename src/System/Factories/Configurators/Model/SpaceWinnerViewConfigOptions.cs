/*
 * Extends the enemy spacecraft options with the old part view, the new part model and the whole
 * winner view. The part configurator reads NewPart's type to choose how a part is set up.
 */
using Assets.Scripts.Scenes.Levels.Views.Bosses;
using Assets.Scripts.System.Models.Bosses;

namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class SpaceWinnerViewConfigOptions : EnemySpacecraftViewConfigOptions
    {
        public SpaceWinnerViewConfigOptions()
        {

        }

        public SpaceWinnerPartView OldView { get; set; }
        public SpaceWinnerPart NewPart { get; set; }
        public SpaceWinnerView WinnerView { get; set; }
    }
}
