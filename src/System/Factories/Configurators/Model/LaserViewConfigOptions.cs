/*
 * Options for laser projectile views. It adds nothing to ProjectileViewConfigOptions.
 */
namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class LaserViewConfigOptions : ProjectileViewConfigOptions
    {
        public LaserViewConfigOptions()
        {
        }
    }
}
