using Assets.Scripts.System.Factories.Configurators.Model;

namespace Assets.Scripts.System.Factories.Configurators
{
    /// <summary>
    /// Sets up every projectile whose options have no configurator of their own: cannons,
    /// lasers, grenades, mines and missiles.
    /// </summary>
    public class ProjectileViewConfigurator : ProjectileConfiguratorBase<ProjectileViewConfigOptions>
    {
        public ProjectileViewConfigurator()
        {
        }
    }
}
