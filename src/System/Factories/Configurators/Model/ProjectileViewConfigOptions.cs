/*
 * Options shared by projectile views: the firing weapon, its projectile information and the
 * player's view. MissileViewCreator reads Weapon.Projectile from these options.
 */
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Models.Weapons;

namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class ProjectileViewConfigOptions : GameObjectConfigurationOptions
    {
        public ProjectileViewConfigOptions()
        {
        }

        public Weapon Weapon { get; set; }
        public ProjectileInformation Information { get; set; }
        public SpacecraftView PlayerView { get; set; }
    }
}
