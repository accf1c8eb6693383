namespace Assets.Scripts.System.Models.Weapons
{
    /// <summary>
    /// What a weapon fires: its damage, speed, range and lifetime, and for explosives, lasers and
    /// spinning projectiles their radius, width and torque.
    /// </summary>
    public class Projectile
    {
        public float Damage { get; set; }
        public float Speed { get; set; }
        public float Range { get; set; }
        public float Lifetime { get; set; }
        public float ExplosionRadius { get; set; }
        public float MaxTorque { get; set; }
        public float Width { get; set; }

        /// <summary>
        /// Returns null for null input, otherwise a copy that can be changed without touching the
        /// source.
        /// </summary>
        public static Projectile Clone(Projectile projectile)
        {
            if (projectile == null) return null;

            return new Projectile
            {
                Damage = projectile.Damage,
                Speed = projectile.Speed,
                Range = projectile.Range,
                Lifetime = projectile.Lifetime,
                ExplosionRadius = projectile.ExplosionRadius,
                MaxTorque = projectile.MaxTorque,
                Width = projectile.Width
            };
        }
    }
}
