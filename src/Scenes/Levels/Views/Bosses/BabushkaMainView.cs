/*
 * Keeps the boss Spacecraft's health equal to the combined health of all babushkas. Start binds to
 * each babushka's Health changes, and every change recomputes the total. At zero, the boss is
 * reported destroyed to WaveController and this component removes itself. BossData must be set
 * before Start.
 */
using System.Linq;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Levels.Models.Bosses.Babushkas;
using Assets.Scripts.System.Controllers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Bosses
{
    public class BabushkaMainView : ViewBase
    {
        public BabushkaBossData BossData { get; set; }

        [Inject]
        public WaveController WaveController { get; set; }

        protected override void Start()
        {
            base.Start();
            foreach (var babushka in BossData.AllBabushkas)
            {
                Binder.Bind<Babushka>(babushka, "Health", s => DecreaseTotalHealth(), false);
            }
        }

        private void DecreaseTotalHealth()
        {
            // Negative healths count as zero, so parts at 3, -2 and 0 give a total of 3.
            BossData.Spacecraft.Health = BossData.AllBabushkas.Sum(b => Mathf.Max(b.Health, 0f));
            if (BossData.Spacecraft.Health <= 0f)
            {
                WaveController.SpacecraftDestroyed(BossData.Spacecraft, true);
                Destroy(this);
            }
        }
    }
}
