/*
 * EnemyTookDamageSignal sends it for enemies reaching zero health; its own dispatch step is empty.
 */
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.Scenes.Levels.Models.Signals
{
    public class DestroySpacecraftSignal : IoSignal<Spacecraft>
    {
        protected override void DoDispatch(Spacecraft damageInfo) { }
    }
}
