/*
 * Spacecraft variant for turrets built from several child sprites. Start collects the renderers of
 * the turret and body parts, and each hit flashes all of them. Explode shuts down the weapons,
 * their AI, every root collider and all child animators.
 */
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

namespace Assets.Scripts.Scenes.Levels.Views
{
    public class TurretView : SpacecraftView
    {

        private readonly List<SpriteRenderer> _turretComponentsSpriteRenderer = new List<SpriteRenderer>();

        protected override void Start()
        {
            base.Start();

            for (var i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i);
                // Only direct children are scanned, and only those whose names start with Turret
                // or Body qualify.
                if (child.transform.name.StartsWith("Turret") || child.transform.name.StartsWith("Body"))
                {
                    _turretComponentsSpriteRenderer.Add(child.GetComponent<SpriteRenderer>());
                }
            }
        }

        public override void Explode()
        {
            var shooting = GetComponent<WeaponsModuleView>();

            if (shooting != null)
            {
                shooting.IsEnabled = false;
            }

            // Beyond the root shooting module, the AI manager of every child enemy weapons module
            // is also disabled.
            var weaponsModules = GetComponentsInChildren<EnemyWeaponsModuleView>();
            foreach (var s in weaponsModules)
            {
                //should ignore the loopback of this events once this shooting won't be updated anymore
                s.AiManager.IsEnabled = false; 
            }

            // Every collider on the root is disabled, not only the first one as in the base
            // Explode.
            foreach (var colliders in GetComponents<Collider2D>())
            {
                colliders.enabled = false;
            }

            var animators = GetComponentsInChildren<Animator>();
            foreach (var animator in animators.Where(animator => animator != null))
            {
                // SetTriggerIfExists allows animators that have no isDead trigger.
                animator.SetTriggerIfExists("isDead");
            }
        }

        public override void StartHitBlinking(float damage)
        {
            // Hit is not set and IsBlinking is not checked here. As a result, Update plays no hit
            // sound for turrets, and each hit starts a fresh coroutine for every part.
            foreach (var sRenderer in _turretComponentsSpriteRenderer)
            {
                StartCoroutine(HitBlinking(sRenderer));
            }
        }
    }
}
