/*
 * Options for mine projectile views. It adds nothing to ProjectileViewConfigOptions.
 */
namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class MineViewConfigOptions : ProjectileViewConfigOptions
    {
        public MineViewConfigOptions()
        {
        }
    }
}
