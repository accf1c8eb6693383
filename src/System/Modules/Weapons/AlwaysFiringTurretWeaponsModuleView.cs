/*
 * A turret weapons module that turns on AI control and simple firing right after the base Start
 * runs.
 */
namespace Assets.Scripts.System.Modules.Weapons
{
    public class AlwaysFiringTurretWeaponsModuleView : EnemyTurretWeaponsModuleView
    {

        protected override void Start()
        {
            base.Start();
            this.AiManager.IsEnabled = true;
            this.AiManager.FireSimple = true;
        }
    }
}
