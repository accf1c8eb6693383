/*
 * List item that shows one spacecraft sprite. Each frame it eases its scale toward full size when
 * selected or half size otherwise. It also keeps its sprite in step with the view model's gold
 * mode, reloading the sprite only when the mode flips. DoStart loads the normal sprite.
 */
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.Scenes.Components.Ui.Primitives;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.ViewModels;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.SpacecraftSelectionMenu.Components
{
    public class SpacecraftSelectionDataTemplate : ListViewItem<Spacecraft>
    {
        /// <summary>
        /// Records which sprite mode is currently loaded. It is compared with the view model each
        /// frame to detect a switch.
        /// </summary>
        private bool _isGoldMode;

        #region Dependencies

        [Inject]
        public SelectionViewModel SelectionViewModel { get; set; }

        #endregion

        protected override void Start()
        {
            base.Start();
        }

        private void Update()
        {
            const float lerpSpeed = 0.3f;
            Vector3 target;

            if (IsSelected)
            {
                target = new Vector3(1f, 1f, 1f);
            }
            else
            {
                target= new Vector3(0.5f, 0.5f, 0.5f);
            }
            
            if (SelectionViewModel.IsGoldModeActive && !_isGoldMode)
            {
                SetGoldMode();
            }
            else if (!SelectionViewModel.IsGoldModeActive && _isGoldMode)
            {
                SetNormalMode();
            }

            if (target == gameObject.transform.localScale) return;

            var delta = target - gameObject.transform.localScale;
            // Each frame moves 30% of the remaining gap. Growing from 0.5 to 1 gives 0.65, then
            // 0.755, then 0.8285.
            gameObject.transform.localScale += new Vector3(delta.x * lerpSpeed, delta.y * lerpSpeed, delta.z * lerpSpeed);
        }

        public override void DoStart()
        {
            SetNormalMode();
        }

        private void SetNormalMode()
        {
            if (Item == null) return;

            var img = gameObject.GetComponent<Image>();
            img.LoadSpacecraftSprite(Item.PrefabName);
            _isGoldMode = false;

            // The override color is applied only when it is set. Otherwise the Image keeps its
            // current color.
            if (Item.OverrideColor != null) img.color = Item.OverrideColor.Value;
        }

        private void SetGoldMode()
        {
            // With no Item, the flag stays unchanged, so Update retries the switch on later
            // frames.
            if (Item == null) return;

            var img = gameObject.GetComponent<Image>();
            img.LoadGoldSpacecraftSprite(Item.PrefabName);
            if (Item.GoldColor != null) img.color = Item.GoldColor.Value;
            _isGoldMode = true;
        }
    }
}
