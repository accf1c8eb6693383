/*
 * An enemy weapons module that switches on AI firing as soon as the base Start finishes.
 */
namespace Assets.Scripts.System.Modules.Weapons
{
    public class AlwaysFiringEnemyWeaponsModuleView : EnemyWeaponsModuleView
    {
        protected override void Start()
        {
            base.Start();
            this.AiManager.IsEnabled = true;
            this.AiManager.FireSimple = true;
        }
    }
}
