/*
 * Shared base for boss weapons modules. It holds the Babushka model, the player view, the object's
 * Animator, the state list and the current state for subclasses.
 */
using System.Collections.Generic;
using Assets.Scripts.Scenes.Levels.Models.Bosses.Babushkas;
using Assets.Scripts.Scenes.Levels.Views;
using UnityEngine;

namespace Assets.Scripts.System.Modules.Weapons
{
    public abstract class BabushkaWeaponsModuleViewBase : EnemyWeaponsModuleView
    {
        public Babushka Babushka { get; set; }
        public SpacecraftView PlayerView { get; set; }

        protected Animator Animator;
        /// <summary>
        /// Left unset here. Subclasses fill this list and choose CurrentState from it.
        /// </summary>
        protected List<Assets.Scripts.Scenes.Levels.Models.Bosses.Babushka.BabushkaWeaponsModuleState> WeaponModuleActiveStates;

        protected Assets.Scripts.Scenes.Levels.Models.Bosses.Babushka.BabushkaWeaponsModuleState CurrentState;

        protected override void Start()
        {
            base.Start();
            Animator = GetComponent<Animator>();
        }
    }
}
