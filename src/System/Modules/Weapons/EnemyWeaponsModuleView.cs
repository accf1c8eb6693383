namespace Assets.Scripts.System.Modules.Weapons
{
    /// <summary>
    /// Weapons of an enemy, fired by its AI manager instead of by input: while the manager is
    /// enabled and asks to fire, every ready weapon fires and the lasers are on.
    /// </summary>
    public abstract class EnemyWeaponsModuleView : SpacecraftWeaponsModuleView
    {
        private bool _lasersOn;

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

            if (firing && !_lasersOn)
            {
                StartLasers();
            }
            else if (!firing && _lasersOn)
            {
                StopLasers();
            }
            _lasersOn = firing;
        }
    }
}
