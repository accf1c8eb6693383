namespace Assets.Scripts.System.Modules.Weapons
{
    /// <summary>
    /// Weapons of a turret: they fire from the turret's own slots, turning with it.
    /// </summary>
    public abstract class EnemyTurretWeaponsModuleView : EnemyWeaponsModuleView
    {
    }
}
