namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: sword1 from gilgamesh to player quadrant state.
    /// </summary>
    public class Sword1FromGilgameshToPlayerQuadrantState : GilgameshWeaponModuleState
    {
    }
}
