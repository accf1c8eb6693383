/*
 * Base for every Babushka weapon-module state. The constructor stores the loadout, slots and idle
 * time. Initialize ties the state to a view and that view's Animator, and must run before any
 * hook, because subclasses use both. Subclasses set Duration, AnimationDelay and the two animator
 * trigger names, and override the empty OnStartup, OnStart, OnEnd and OnFireWeapon hooks.
 */
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Services;
using Assets.Scripts.Unity.Services;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Babushka
{
    public abstract class BabushkaWeaponsModuleState
    {
        /// <summary>
        /// Taken from the view's GameObject in Initialize. It is null until then, so hooks that
        /// fire triggers need Initialize to have run.
        /// </summary>
        protected Animator Animator;
        protected string TriggerStart { get; set; }
        protected string TriggerEnd { get; set; }

        protected Loadout Loadout { get; set; }
        protected Slots Slots;
        protected BabushkaWeaponsModuleView BabushkaWeaponsModuleView;

        /// <summary>
        /// Set by subclass constructors. Left at 0 by states that do not set it, as in the mock
        /// state.
        /// </summary>
        public float AnimationDelay;
        public float Duration { get; set; }
        public float IdleDuration;

        protected BabushkaWeaponsModuleState(Loadout loadout, Slots slots, float idleduration)
        {
            Loadout = loadout;
            Slots = slots;
            IdleDuration = idleduration;
        }

        public virtual void Initialize(BabushkaWeaponsModuleView babushkaWeaponsModuleView)
        {
            BabushkaWeaponsModuleView = babushkaWeaponsModuleView;
            // Subclasses that override Initialize call this base first, so the view and Animator
            // are set before they read components of their own.
            Animator = babushkaWeaponsModuleView.GetComponent<Animator>();
        }

        public virtual void OnStartup()
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnEnd()
        {
        }

        public virtual void OnFireWeapon()
        {
        }
    }
}
