/*
 * Drives the Bally boss's animation and weapons across four stages. Start adds one
 * BallyEnemyWeaponsModuleView per stage, each with that stage's firing configuration, loadout
 * entry, slot and sound, and leaves them all disabled. EnableWeaponModules and
 * DeactivateAllWeaponModules switch them. When the model raises a "StageChange" property change,
 * the Animator bools are set for every stage up to the current one. Reaching stage index 3 starts
 * a final stage in which FixedUpdate toggles the Stage4 bool every Stage4Interval seconds. The
 * handler is removed in OnDestroy.
 */
using System.Collections;
using System.ComponentModel;
using System.Linq;
using Assets.Scripts.System.Models.Bosses;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Services;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Bosses
{
    public class BallyView : SpacecraftView
    {
        private const string Stage1Name = "Stage1";
        private const string Stage2Name = "Stage2";
        private const string Stage3Name = "Stage3";
        private const string Stage4Name = "Stage4";

        private Rigidbody2D _rigidBody;
        private bool _inPosition;
        private bool _isInFinalStage;
        private float _nextTimeForStageChange;
        private bool _previousState;
        private SpriteRenderer[] _sprites;
        /// <summary>
        /// The index matches the stage number 0 to 3 and the Animator bool names.
        /// </summary>
        private readonly string[] _stages = { Stage1Name, Stage2Name, Stage3Name, Stage4Name };
        /// <summary>
        /// Indexed by stage and filled by ConfigureWeapons during Start.
        /// </summary>
        private readonly WeaponsModuleView[] _weaponModule = new WeaponsModuleView[4];

        private Bally Boss
        {
            // This is null when Spacecraft is not a Bally, and every use below would then throw.
            get { return Spacecraft as Bally; }
        }

        protected override void Start()
        {
            base.Start();
            _rigidBody = GetComponent<Rigidbody2D>();
            var configs = new[]
            {
                Boss.Data.S1FiringConfiguration,
                Boss.Data.S2FiringConfiguration,
                Boss.Data.S3FiringConfiguration,
                Boss.Data.S4FiringConfiguration
            };
            // Only the small-ball module gets a volume setting (0.5); the other three pass null.
            ConfigureWeapons(configs, 0, MiscSound.BallySmallBall, new UniqueAudioConfig { Volume = 0.5f });
            ConfigureWeapons(configs, 1, MiscSound.BallyYellowBall);
            ConfigureWeapons(configs, 2, MiscSound.BallyClusterBall);
            ConfigureWeapons(configs, 3, MiscSound.BallyBigBall);
            // Passing true also collects inactive renderers, so parts enabled later can still
            // blink; HitBlinking filters to the active ones.
            _sprites = GetComponentsInChildren<SpriteRenderer>(true);
            Boss.PropertyChanged += Boss_PropertyChanged;
        }

        protected override MiscSound GetHitSound()
        {
            return MiscSound.HoberMallowDamage;
        }

        protected override IEnumerator HitBlinking(SpriteRenderer sRenderer)
        {
            // Takes the active sprites once, so the same set that was coloured is reset after 0.05
            // seconds even if activation changes in between.
            var sprites = _sprites.Where(s => s.gameObject.activeInHierarchy).ToList();
            foreach (var sprite in sprites)
            {
                SpriteRendererHelpers.SimpleHitColor(sprite);
            }
            yield return new WaitForSeconds(0.05f);
            foreach (var sprite in sprites)
            {
                SpriteRendererHelpers.ResetColor(sprite);
            }
            IsBlinking = false;
        }

        public override void Explode()
        {
            base.Explode();
            AudioService.PlayExplosion(ExplosionType.Large);
        }

        private void Boss_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "StageChange")
            {
                // With CurrentStage 2, the Stage1, Stage2 and Stage3 bools are all set true, so
                // earlier stages stay on.
                for (var stage = 0; stage <= Boss.CurrentStage; stage++)
                {
                    SetStage(stage, true);
                }
                if (Boss.CurrentStage == 3)
                {
                    StartFinalStage();
                }
            }
        }

        private void StartFinalStage()
        {
            _isInFinalStage = true;
            UpdateFinalStage();
        }

        private void UpdateFinalStage()
        {
            // Flips the Stage4 bool on each call; the first call from StartFinalStage turns it on
            // because _previousState starts false.
            _previousState = !_previousState;
            SetStage(3, _previousState);
            // With Stage4Interval 2 and a current time of 10, FixedUpdate toggles again once the
            // time passes 12.
            _nextTimeForStageChange = Time.time + Boss.Data.Stage4Interval;
        }

        private void ConfigureWeapons(EnemyFiringConfiguration[] config, int idx, MiscSound sound, UniqueAudioConfig audioConfig = null)
        {
            var module = gameObject.AddComponent<BallyEnemyWeaponsModuleView>();
            _weaponModule[idx] = module;
            module.AudioService = AudioService;
            module.UniqueAudioConfig = audioConfig;
            module.Sound = sound;
            module.Configuration = config[idx];
            // The collection initializer gives each module a Loadout and Slots holding only this
            // stage's entry.
            module.Loadout = new Loadout { Boss.Loadout[idx] };
            module.Slots = new Slots { Boss.Slots[idx] };
            module.IsEnabled = false;
        }

        private void FixedUpdate()
        {
            HandleInitialPosition();
            if (!_isInFinalStage)
            {
                return;
            }
            if (Time.time > _nextTimeForStageChange)
            {
                UpdateFinalStage();
            }
        }

        private void HandleInitialPosition()
        {
            if (_inPosition)
            {
                return;
            }
            // A y of exactly 0 counts as not yet in position; the first fixed step with a nonzero
            // y sets Stage1 once.
            _inPosition = transform.position.y != 0f;
            if (_inPosition)
            {
                SetStage(0, true);
            }
        }

        private void SetStage(int idx, bool value)
        {
            Animator.SetBool(_stages[idx], value);
        }

        public void EnableWeaponModules(int stage)
        {
            // This toggles instead of setting, so two calls for the same stage turn the module
            // back off; stage must be 0 to 3.
            _weaponModule[stage].IsEnabled = !_weaponModule[stage].IsEnabled;
        }

        public void DeactivateAllWeaponModules()
        {
            // All four modules must exist, which ConfigureWeapons guarantees after Start.
            foreach (var module in _weaponModule.Where(wm => wm.IsEnabled))
            {
                module.IsEnabled = false;
            }
        }

        protected override void OnDestroy()
        {
            // Unsubscribes so the model stops calling into this destroyed view.
            Boss.PropertyChanged -= Boss_PropertyChanged;
            base.OnDestroy();
        }
    }
}
