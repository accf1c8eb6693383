/*
 * Turns spacecraft model signals into effects on their views. On damage it finds the target's view
 * and starts hit blinking, passing the damage amount. On destruction it explodes the view and
 * plays a small explosion sound. Views that are already destroyed are ignored, so repeated signals
 * do not replay the effects.
 */
using Assets.Scripts.IOToolkit.Mediators;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.Scenes.Levels.Models.Signals;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Services;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.Scenes.Levels.Mediators
{
    public class MultiSpacecraftMediator : MediatorBase
    {
        [Inject]
        public DestroySpacecraftSignal DestroySpacecraftSignal { get; set; }
        [Inject]
        public SpacecraftTookDamageSignal SpacecraftTookDamageSignal { get; set; }
        [Inject]
        public IAudioService AudioService { get; set; }
        [Inject]
        public SpacecraftMapper SpacecraftMapper { get; set; }

        public override void OnRegister()
        {
            SignalController
                .WithSignal<Spacecraft>(DestroySpacecraftSignal, DestroySpacecraft)
                .WithSignal<DamageInfo>(SpacecraftTookDamageSignal, SpacecraftTookDamage);
        }

        private void SpacecraftTookDamage(DamageInfo damage)
        {
            var spacecraft = GetSpacecraft(damage.Target);

            if (spacecraft.IsDestroyed())
            {
                return;
            }

            spacecraft.StartHitBlinking(damage.Damage);
        }

        private void DestroySpacecraft(Spacecraft spacecraft)
        {
            var view = GetSpacecraft(spacecraft);

            if (view.IsDestroyed())
            {
                return;
            }

            view.Explode();

            AudioService.PlayExplosion(ExplosionType.Small);
        }

        private SpacecraftView GetSpacecraft(Spacecraft spacecraft)
        {
            // Reverse lookup: scans every mapper pair for the model and returns its view key, or
            // null when the model is not mapped. The cost grows with the number of mapped
            // spacecraft.
            foreach (var pair in SpacecraftMapper)
            {
                if (pair.Value == spacecraft)
                {
                    return pair.Key;
                }
            }

            return null;
        }
    }
}
