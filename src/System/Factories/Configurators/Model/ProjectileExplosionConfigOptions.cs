/*
 * Options naming an explosion type. ProjectileExplosionCreator appends this string to the
 * explosions prefab path.
 */
namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class ProjectileExplosionConfigOptions : GameObjectConfigurationOptions
    {
        public ProjectileExplosionConfigOptions()
        {
        }

        public string ExplosionType { get; set; }
    }
}
