/*
 * Drives the main body of the HoberMallow boss. On Start it links the boss data's loadouts and
 * slots to the left, center and right weapon modules taken from the same object, gathers the
 * firing-indicator sprites and records the starting health. Each physics step it advances the boss
 * stage from the health percentage, runs the current state's Action, and gates a firing cycle
 * through the CanFire flag and two coroutines. State must be set before the first FixedUpdate, and
 * Start sets it through InitializeState.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Scenes.Levels.Models.Bosses.HoberMallow;
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Services;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Bosses
{
    public class HoberMallowMainView : SpacecraftView
    {
        #region State

        protected HoberMallowBossData Boss;

        public HoberMallowWeaponModuleView LeftWm;
        public HoberMallowWeaponModuleView CenterWm;
        public HoberMallowWeaponModuleView RightWm;

        public HoberMallowGenericSpawnerWeaponsModuleView LeftSpawnerWm;
        public HoberMallowGenericSpawnerWeaponsModuleView RightSpawnerWm;

        private Animator _animator;

        /// <summary>
        /// Health read in Start after base.Start; it is the 100 percent baseline for CheckStage.
        /// </summary>
        private float _initialHealth;

        /// <summary>
        /// Child sprites whose names contain "Indicator"; they blink whenever the boss is hit.
        /// </summary>
        private readonly List<SpriteRenderer> _firingIndicatorsSpriteRenderers = new List<SpriteRenderer>();

        /// <summary>
        /// Cleared at the start of a firing cycle and set again by ReactivateAfter; while it is
        /// false, FixedUpdate starts no new cycle.
        /// </summary>
        public bool CanFire = true;

        private IShakingBehaviour _mainCameraShakingBehaviour;

        public HoberMallowState State;

        #endregion       

        protected override void Awake()
        {
            base.Awake();

            _mainCameraShakingBehaviour = CamShakeHelpers.GetShakingBehaviour();
        }

        protected override void Start()
        {
            base.Start();

            _animator = GetComponent<Animator>();

            // Only direct children are scanned, not deeper descendants.
            for (var i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i);

                if (child.transform.name.Contains("Indicator"))
                {
                    _firingIndicatorsSpriteRenderers.Add(child.GetComponent<SpriteRenderer>());
                }
            }

            Boss = (HoberMallowBossData)Spacecraft.BossData;

            LeftWm = GetComponent<HoberMallowLeftWeaponsModuleView>();
            LeftWm.Loadout = Boss.LeftLoadout;
            LeftWm.Slots = Boss.LeftSlots;
            LeftWm.SlotsArch = Boss.LeftSlotsArch;

            CenterWm = GetComponent<HoberMallowCenterWeaponsModuleView>();
            CenterWm.Loadout = Boss.CenterLoadout;
            CenterWm.Slots = Boss.CenterSlots;

            RightWm = GetComponent<HoberMallowRightWeaponsModuleView>();
            RightWm.Loadout = Boss.RightLoadout;
            RightWm.Slots = Boss.RightSlots;
            RightWm.SlotsArch = Boss.RightSlotsArch;

            LeftSpawnerWm= GetComponent<HoberMallowLeftSpawnerWeaponsModuleView>();
            RightSpawnerWm=GetComponent<HoberMallowRightSpawnerWeaponsModuleView>();

            _initialHealth = Spacecraft.Health;

            InitializeState();
        }

        private void FixedUpdate()
        {
            CheckStage();

            // Called without a null check, so State must already be set; InitializeState in Start
            // provides it.
            State.Action(this);

            if (!CanFire)
                return;

            // StartFiring clears CanFire before its first yield, so the flag drops in this same
            // step and the next steps return above. The cycle lasts the firing interval plus the
            // firing time plus 0.4 s; an interval of 2 and a firing time of 3 give 5.4 s.
            StartCoroutine(StartFiring());
            StartCoroutine(ReactivateAfter(Boss.IntervalBetweenFirings + Boss.TimeFiring + 0.4f));
        }


        private void InitializeState()
        {
            HoberMallowHelpers.GoToIdle(this, Boss);
        }

        private IEnumerator StartFiring()
        {
            CanFire = false;

            yield return new WaitForSeconds(Boss.IntervalBetweenFirings);
        }

        private IEnumerator ReactivateAfter(float time)
        {
            yield return new WaitForSeconds(time);
            CanFire = true;
        }

        private void CheckStage()
        {
            // Example: 300 health against 1000 at start gives 30, which passes a threshold of 50
            // and advances the stage.
            var healthPercent = 100 * Spacecraft.Health / _initialHealth;

            if (Boss.CurrentStage <= Boss.NumberOfStages && healthPercent <= Boss.NextHealthThreshold)
            {
                IncrementStage();
            }
        }

        public override void StartHitBlinking(float damage)
        {
            base.StartHitBlinking(damage);
            // Each indicator sprite runs its own HitBlinking coroutine, so the indicators flash
            // whenever the body is hit.
            foreach (var firingIndicatorSpriteRender in _firingIndicatorsSpriteRenderers)
            {
                StartCoroutine(HitBlinking(firingIndicatorSpriteRender));
            }
        }

        private void IncrementStage()
        {
            Boss.CurrentStage += 1;

            _mainCameraShakingBehaviour.StartShake(CamShakeHelpers.Medium);

            // The new stage count goes to the Animator integer parameter named by TriggerStage, so
            // stage animations follow the count.
            _animator.SetInteger(HoberMallowBossData.TriggerStage, Boss.CurrentStage);
        }

        protected override MiscSound GetHitSound()
        {
            return MiscSound.HoberMallowDamage;
        }
    }
}
