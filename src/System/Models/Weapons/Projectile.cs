namespace Assets.Scripts.System.Models.Weapons
{
    /// <summary>
    /// What a weapon fires: the projectile prefab (Name), its damage, speed, range and lifetime,
    /// its scale (fixed, times a random draw from ScaleInterval when set), for explosives, lasers
    /// and spinning projectiles their radius, width and torque, and for spawner grenades the weapon
    /// they release (by name, else the one held here).
    /// </summary>
    public class Projectile
    {
        public Projectile()
        {
            Scale = 1f;
        }

        public string Name { get; set; }
        public float Damage { get; set; }
        public float Speed { get; set; }
        public float Range { get; set; }
        public float Lifetime { get; set; }
        public float ExplosionRadius { get; set; }
        public float MaxTorque { get; set; }
        public float Width { get; set; }
        public float Scale { get; set; }
        public Interval ScaleInterval { get; set; }
        public string SubweaponName { get; set; }
        public Weapon Subweapon { get; set; }

        /// <summary>
        /// Returns null for null input, otherwise a copy that can be changed without touching the
        /// source.
        /// </summary>
        public static Projectile Clone(Projectile projectile)
        {
            if (projectile == null) return null;

            return new Projectile
            {
                Name = projectile.Name,
                Damage = projectile.Damage,
                Speed = projectile.Speed,
                Range = projectile.Range,
                Lifetime = projectile.Lifetime,
                ExplosionRadius = projectile.ExplosionRadius,
                MaxTorque = projectile.MaxTorque,
                Width = projectile.Width,
                Scale = projectile.Scale,
                ScaleInterval = projectile.ScaleInterval == null ? null : new Interval(projectile.ScaleInterval.Start, projectile.ScaleInterval.End),
                SubweaponName = projectile.SubweaponName,
                Subweapon = Weapon.Clone(projectile.Subweapon)
            };
        }
    }
}
