/*
 * Shows a spacecraft factory's progress as a health bar by wrapping a synthetic Spacecraft whose
 * health equals the kills still needed. Each OnKill lowers that health by one and refreshes an "N
 * of M" counter. Initialize(string, int) must run before OnKill or InitializeText, because both
 * use the synthetic spacecraft it creates. The OnHealthDepleted override fires the Animator's
 * "Destroy" trigger, and both health-bar effect overrides are empty.
 */
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Levels.Ui
{
    public class SpacecraftFactoryHealthView : HealthViewBase
    {
        public GameObject TextGo;
        protected Text Text;
        public GameObject KillCountGo;
        protected Text KillCountText;
        private Animator _animator;
        private int _totalKills;
        private int _neededKills;
        private Spacecraft _aggregatedSpacecraft;
        private string _destroyTrigger = "Destroy";

        protected override PixelsPerHealthMode PPHMode
        {
            get { return PixelsPerHealthMode.Constant; }
        }

        protected override float CriticalHealthThreshold
        {
            get { return 0.2f; }
        }

        protected override void Awake()
        {
            base.Awake();
            Text = TextGo.GetComponent<Text>();
            KillCountText = KillCountGo.GetComponent<Text>();
            _animator = GetComponent<Animator>();
        }

        protected override void OnHealthDepleted()
        {
            _animator.SetTrigger(_destroyTrigger);
        }

        public override void InitializeText(string presentedName)
        {
            // The presentedName argument is ignored: the title is the wrapped spacecraft's name in
            // upper case followed by the factory label, so this throws if Initialize has not yet
            // created the spacecraft.
            Text.text = string.Format("{0} {1}", _aggregatedSpacecraft.Name.ToUpper(), HUDStringResources.SpacecraftFactory);
        }

        public void Initialize(string spacecraftName, int neededKills)
        {
            _neededKills = neededKills;
            _aggregatedSpacecraft = new Spacecraft
            {
                Name = spacecraftName,
                MaxHealth = neededKills,
                InitialHealth = neededKills,
                Health = neededKills
            };
            // Hands the synthetic spacecraft to the base Initialize overload and then writes the
            // starting counter, for example "0 of 5" when neededKills is 5.
            Initialize(_aggregatedSpacecraft);
            UpdateKillCount();
        }

        public void OnKill()
        {
            // Clamps the shown count at neededKills, so with 5 needed a sixth kill still displays
            // 5, while the health below keeps dropping.
            _totalKills = Mathf.Min(_totalKills + 1, _neededKills);
            _aggregatedSpacecraft.Health -= 1f;
            UpdateKillCount();
        }

        private void UpdateKillCount()
        {
            KillCountText.text = string.Format("{0} {1} {2}", _totalKills, HUDStringResources.Of, _neededKills);
        }

        /// <summary>
        /// Left empty, so this view plays no decrease or critical-health effect of its own.
        /// </summary>
        protected override void DecreaseHealthBarFx(bool enable)
        {
        }

        protected override void CriticallyLowHealthFx(bool enable, float healthPercentage = 1f)
        {
        }
    }
}
