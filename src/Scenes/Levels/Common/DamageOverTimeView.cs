/*
 * Damages one spacecraft in ticks of DamagePerTick every Period seconds, dispatching each tick as
 * a damage signal credited to Creator. It also shows a damage icon effect for the view's Lifetime.
 */
namespace Assets.Scripts.Scenes.Levels.Common
{
    using Assets.Scripts.IOToolkit.Views;
    using Assets.Scripts.Scenes.Components.Fx;
    using Assets.Scripts.Scenes.Levels.Models.Signals;
    using Assets.Scripts.Scenes.Levels.Views;
    using Assets.Scripts.Scenes.Levels.Views.FX;
    using Assets.Scripts.System.Factories.Configurators.Model;
    using Assets.Scripts.System.Models;

    public class DamageOverTimeView : LifetimeAwareViewBase
    {
        private float _nextHit;

        public string Creator { get; set; }

        public SpacecraftView SpacecraftView { get; set; }

        public float DamagePerTick { get; set; }

        public float Period { get; set; }

        [Inject]
        public SpacecraftTookDamageSignal SpacecraftTookDamageSignal { get; set; }

        protected override void Start()
        {
            base.Start();
            FxControllerView.AddFx<DamageIconView>(this.SpacecraftView.gameObject, FxBehaviours.Upwards, this.Lifetime);

            // The first tick lands immediately on start; Update handles the rest.
            this.TakeDamage();
        }

        private void Update()
        {
            // At most one tick per frame: with Period 0.5, ticks come at 0, 0.5, 1.0 and so on,
            // and a late frame still deals one tick and schedules the next from the current time.
            if (this._nextHit <= CurrentTime)
            {
                this.TakeDamage();
            }
        }

        private void TakeDamage()
        {
            this._nextHit = CurrentTime + Period;
            this.SpacecraftTookDamageSignal.Dispatch(new DamageInfo
            {
                Target = this.SpacecraftView.Spacecraft,
                Damage = this.DamagePerTick,
                FrameworkSource = this.Creator
            });
        }
    }
}
