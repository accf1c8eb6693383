/*
 * Options for the player's spacecraft view. It adds nothing to SpacecraftViewConfigOptions.
 */
namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class PlayerSpacecraftViewConfigOptions : SpacecraftViewConfigOptions
    {
        public PlayerSpacecraftViewConfigOptions()
        {
        }
    }
}
