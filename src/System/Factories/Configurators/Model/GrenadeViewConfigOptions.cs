/*
 * Options for grenade projectile views. It adds nothing to ProjectileViewConfigOptions.
 */
namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class GrenadeViewConfigOptions : ProjectileViewConfigOptions
    {
        public GrenadeViewConfigOptions()
        {
        }
    }
}
