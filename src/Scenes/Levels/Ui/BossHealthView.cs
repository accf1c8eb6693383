/*
 * Boss variant of the shared health bar. The bar keeps its base width across the combined max
 * health of every boss added, and the panel is pinned to a fixed local position each physics step.
 * When total health is depleted, the animator's Destroy trigger fires. The names of several bosses
 * stack in one label.
 */
using Assets.Scripts.System.Models.Spacecraft;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Levels.Ui
{
    public class BossHealthView : HealthViewBase
    {
        protected override PixelsPerHealthMode PPHMode
        {
            get
            {
                // Constant mode makes the base divide the bar's base width by the summed max
                // health, so full health always spans the original width.
                return PixelsPerHealthMode.Constant;
            }
        }

        private Animator _animator;

        public GameObject TextGo;
        protected Text BossText;

        public GameObject Icon_Left;
        public GameObject Icon_Right;

        private string _destroyTrigger = "Destroy";

        protected override float CriticalHealthThreshold
        {
            get { return 0.2f; }
        }

        protected override void Awake()
        {
            base.Awake();
            BossText = TextGo.GetComponent<Text>();
            _animator = GetComponent<Animator>();

            Icon_Left.transform.localPosition = Vector3.zero;
            Icon_Right.transform.localPosition = Vector3.right;
        }

        private void FixedUpdate()
        {
            // Reset every fixed step, so any other movement of this object is overridden back to
            // (0, 40, 0).
            transform.localPosition = new Vector3(0, 40, 0);
        }

        protected override void OnHealthDepleted()
        {
            _animator.SetTrigger(_destroyTrigger);
        }

        protected override void DecreaseHealthBarFx(bool isIncreasing)
        {
        }

        protected override void CriticallyLowHealthFx(bool enable, float healthPercentage = 1)
        {
        }

        public override void InitializeText(string presentedName)
        {
            // The first name is set on its own; each later name is appended after a line holding a
            // plus sign, so bosses A and B read A, +, B on three lines.
            if (BossText.text == string.Empty)
            {
                BossText.text = presentedName.ToUpper();
            }
            else
            {
                BossText.text = BossText.text + "\n+\n" + presentedName.ToUpper();
            }
        }
    }
}
