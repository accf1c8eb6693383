using System;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.Scenes.Levels.Views.Weapons;

namespace Assets.Scripts.System.Features.Perks
{
    /// <summary>
    /// A projectile (null for a ram) hitting a spacecraft. Perks may cancel the damage or replace
    /// it before it is applied.
    /// </summary>
    public class ProjectileCollisionEventArgs : EventArgs
    {
        public ProjectileView ProjectileView { get; set; }

        public SpacecraftView SpacecraftView { get; set; }

        public float Time { get; set; }

        public bool IgnoreDamage { get; set; }

        public bool DamageUpdated { get; set; }

        public float Damage { get; set; }
    }
}
