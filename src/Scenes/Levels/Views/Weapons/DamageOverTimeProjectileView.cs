/*
 * Empty ProjectileView subclass that the laser projectile view builds on.
 */
using Assets.Scripts.IOToolkit.Views;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    public class DamageOverTimeProjectileView : ProjectileView
    {
    }
}
