/*
 * Shows a boss badge for the spacecraft picked in the selection view model. It shows the hidden
 * sprite when no spacecraft is picked or the boss was never killed with it, and otherwise a gold,
 * silver or bronze sprite chosen by kill count. After setting the sprite it starts a coroutine
 * that, after random delays, enables the first two child animators and sprite renderers and sets
 * the rank's animator bool. Each selection change first disables the animators and renderers and
 * resets their rank bools.
 */
using System;
using System.Collections;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.IOToolkit.Resources;
using Assets.Scripts.IOToolkit.Resources.Data;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.ViewModels;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Components.Ui
{
    public class BadgeView : ViewBase
    {
        public Image BadgeImage;

        public string HiddenBadgeName = "None";
        public string BaseBadgeSpriteName = "BaseBadgeSprites";
        public string BossName = string.Empty;

        [Inject]
        public MetricsController MetricsController { get; set; }

        [Inject]
        public SelectionViewModel SelectionViewModel { get; set; }

        private Animator[] _animators;
        private SpriteRenderer[] _spriteRenderers;
        private Spacecraft _currSpacecraft;

        protected override void Start()
        {
            base.Start();


            // Without a boss name or hidden sprite name the view never binds and keeps the sprite
            // set in the editor.
            if (string.IsNullOrEmpty(BossName) || string.IsNullOrEmpty(HiddenBadgeName))
                return;
            _animators = GetComponentsInChildren<Animator>();
            _spriteRenderers = GetComponentsInChildren<SpriteRenderer>();

            SetDefaultSprite();

            Binder.Bind(SelectionViewModel, "CurrentSelectedSpacecraft", vm =>
            {
                SetEnableOnObjects(_animators, false);
                _currSpacecraft = vm.CurrentSelectedSpacecraft;
                if (_currSpacecraft == null)
                {
                    SetDefaultSprite();
                    return;
                }

                var nrOfTimes = MetricsController.Metrics.PlayerMetrics.SpacecraftRelatedMetrics.GetNrOfTimesThatBossWasKilled(_currSpacecraft, BossName);
                if (nrOfTimes == 0)
                {
                    SetDefaultSprite();
                    return;
                }
                string bossRank = string.Empty;
                // Ranks by kill count: 5 or more is gold, 3 or 4 is silver, and 1 or 2 is bronze.
                // For example, 4 kills gives "silver".
                if (nrOfTimes >= 5)
                {
                    bossRank = "gold";
                }
                else if (nrOfTimes >= 3)
                {
                    bossRank = "silver";
                }
                else
                {
                    bossRank = "bronze";
                }

                SetBossSprite(bossRank);
                // Coroutines from earlier selections are not stopped here; the spacecraft check in
                // SetAnimator ends them instead.
                StartCoroutine(EnableAnimatorsAfterRandomTime(_animators, bossRank, _currSpacecraft));

            }, true);
        }

        private void SetDefaultSprite()
        {
            SetEnableOnObjects(_animators, false);
            SetSprite(BaseBadgeSpriteName,HiddenBadgeName);
        }

        private void SetSprite(string baseName, string name)
        {
            BadgeImage.sprite = BadgeHelpers.GetBossBadge(baseName, name);
        }
        private void SetBossSprite(string rank)
        {
            SetSprite(BossName, rank);
        }
        /// <summary>
        /// Needs at least two animators and two sprite renderers among the children, paired by
        /// index. Each waits its own random delay, and the second wait starts only after the first
        /// finishes.
        /// </summary>
        IEnumerator EnableAnimatorsAfterRandomTime(Animator[] animators, string badgeType, Spacecraft currSpacecraft)
        {
            yield return SetAnimator(badgeType, _animators[0], currSpacecraft, _spriteRenderers[0]);
            yield return SetAnimator(badgeType, _animators[1], currSpacecraft, _spriteRenderers[1]);
        }

        IEnumerator SetAnimator(string badgeType, Animator ani, Spacecraft currSpacecraft, SpriteRenderer r)
        {
            yield return new WaitForSeconds(RandomHelpers.Range(0, 2));

            // The selection changed during the wait, so this badge no longer belongs to the
            // spacecraft being shown.
            if (_currSpacecraft != currSpacecraft)
                yield break;
            r.enabled = ani.enabled = true;
            ani.SetBool(badgeType, true);
        }

        private void SetEnableOnObjects(Animator[] animators, bool val)
        {
            foreach (var ani in animators)
            {
                // Clearing all three rank bools keeps a previous rank's animation from carrying
                // over to the next spacecraft.
                ani.SetBool("gold", false);
                ani.SetBool("silver", false);
                ani.SetBool("bronze", false);
                ani.enabled = val;
            }

            foreach (var r in _spriteRenderers)
            {
                r.enabled = val;
            }
        }
    }
}
