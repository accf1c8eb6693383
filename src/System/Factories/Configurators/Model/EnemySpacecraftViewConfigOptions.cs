/*
 * Shared base for enemy spacecraft view options. It adds no members of its own.
 */
namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class EnemySpacecraftViewConfigOptions : SpacecraftViewConfigOptions
    {
        public EnemySpacecraftViewConfigOptions()
        {
        }
    }
}
