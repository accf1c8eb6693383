/*
 * Adds to the projectile options the count and pattern name used to build the grenade's
 * sub-projectile pattern, plus the player view it can turn toward.
 */
using Assets.Scripts.Scenes.Levels.Views;

namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class SpawnerGrenadeViewConfigOptions : ProjectileViewConfigOptions
    {
        public SpawnerGrenadeViewConfigOptions()
        {
            
        }

        public int ProjectilesCount { get; set; }
        public string SpawnerPattern { get; set; }
        public SpacecraftView Player { get; set; } 
    }
}
