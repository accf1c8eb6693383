namespace Assets.Scripts.Scenes.Components.Elements
{
    using global::System.Linq;

    using Assets.Scripts.IOToolkit.Views;
    using Assets.Scripts.Scenes.Levels.Models;
    using Assets.Scripts.Scenes.Levels.Models.Signals;
    using Assets.Scripts.System.Models;

    using UnityEngine;

    /// <summary>
    /// A black hole: while it lasts, every spacecraft of another side inside its core takes
    /// DamagePerSecond, dealt in ticks; when its lifetime is over it destroys itself.
    /// </summary>
    public class BlackHoleView : ViewBase
    {
        private const float TickPeriod = 0.25f;

        /// <summary>
        /// Core radius at a scale of 1, used when the object has no circle collider.
        /// </summary>
        public float CoreRadius = 1f;

        private float _elapsed;
        private float _nextTick;

        [Inject]
        public SpacecraftTookDamageSignal SpacecraftTookDamageSignal { get; set; }

        [Inject]
        public SpacecraftMapper SpacecraftMapper { get; set; }

        public float Lifetime { get; set; }

        public float DamagePerSecond { get; set; }

        private void Update()
        {
            _elapsed += Time.deltaTime;
            if (Lifetime > 0 && _elapsed >= Lifetime)
            {
                Destroy();
                return;
            }

            if (_elapsed < _nextTick)
            {
                return;
            }
            _nextTick = _elapsed + TickPeriod;

            var radius = GetRadius();
            foreach (var view in SpacecraftMapper.Keys.ToList())
            {
                if (!view || view.tag == tag)
                {
                    continue;
                }

                if (Vector2.Distance(view.transform.position, transform.position) > radius)
                {
                    continue;
                }

                SpacecraftTookDamageSignal.Dispatch(new DamageInfo
                {
                    Target = view.Spacecraft,
                    Damage = DamagePerSecond * TickPeriod,
                    FrameworkSource = "BlackHole"
                });
            }
        }

        private float GetRadius()
        {
            var circle = GetComponent<CircleCollider2D>();
            var radius = circle != null ? circle.radius : CoreRadius;
            return radius * Mathf.Abs(transform.lossyScale.x);
        }

        public void Destroy()
        {
            Destroy(gameObject);
        }
    }
}
