using UnityEngine;

namespace Assets.Scripts.System.Modules.Weapons
{
    /// <summary>
    /// Weapons of an enemy, fired by its AI manager instead of by input: while the manager is
    /// enabled and asks to fire, every ready weapon fires and the lasers are on, to the end of their
    /// volley.
    /// </summary>
    public abstract class EnemyWeaponsModuleView : SpacecraftWeaponsModuleView
    {
        private bool _lasersOn;

        /// <summary>
        /// A laser has no shot: its volley is the time it stays on, so the lasers stay on until then
        /// once firing stops.
        /// </summary>
        protected float LasersOnUntil;

        public EnemyAiManager AiManager { get; private set; } = new EnemyAiManager();

        public bool AiIsFiringSimple()
        {
            return AiManager.IsEnabled && AiManager.FireSimple;
        }

        protected override void Update()
        {
            base.Update();

            if (!IsEnabled || Loadout == null)
            {
                return;
            }

            var firing = AiIsFiringSimple();
            if (firing)
            {
                FireSimple();
            }

            var lasers = firing || (AiManager.IsEnabled && Time.time < LasersOnUntil);
            if (lasers && !_lasersOn)
            {
                StartLasers();
            }
            else if (!lasers && _lasersOn)
            {
                StopLasers();
            }
            _lasersOn = lasers;
        }
    }
}
