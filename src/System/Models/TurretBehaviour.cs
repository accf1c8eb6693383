using Assets.Scripts.System.Modules.Weapons;

namespace Assets.Scripts.System.Models
{
    /// <summary>
    /// The weapons of a turret, their firing configurations (one per weapon) and how it turns.
    /// </summary>
    public class TurretBehaviour
    {
        public TurretSpacecraftWeapon[] TurretWeapons { get; set; }
        public EnemyFiringConfiguration[] TurretFiringConfigurations { get; set; }
        public RotationBehaviour Rotation { get; set; }
    }
}
