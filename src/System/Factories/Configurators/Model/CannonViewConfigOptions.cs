/*
 * Options for cannon projectile views. It adds nothing to ProjectileViewConfigOptions.
 */
namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class CannonViewConfigOptions : ProjectileViewConfigOptions
    {
        public CannonViewConfigOptions()
        {
        }
    }
}
