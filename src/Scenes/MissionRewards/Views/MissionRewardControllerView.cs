/*
 * Reward screen shown at the end of a level. Start collects the rewards and creates one roulette
 * view per reward by cloning MainObject. FixedUpdate waits until the panel has stopped moving and
 * then enables the Ok button. The first Ok press starts every roulette, and the second slides the
 * panel away and resumes the next scene.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.Scenes.MissionRewards.ViewModels;
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Resources;
using Assets.Scripts.System.Services;
using Assets.Scripts.System.ViewModels;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.MissionRewards.Views
{
    public class MissionRewardControllerView : AutoObjectSelectionViewBase
    {
        [Inject] public RewardViewModel RewardViewModel { get; set; }

        [Inject] public LevelEndViewModel LevelEndViewModel { get; set; }

        [Inject] public IAudioService AudioService { get; set; }

        public Button Ok;
        public MissionRouletteControllerView MainObject;

        private List<MissionRouletteControllerView> _views = new List<MissionRouletteControllerView>();
        private Vector3 _lastPos;
        private bool _initialized;
        private bool _activated;

        protected override void Start()
        {
            base.Start();

            RewardViewModel.CollectReward();
            _views.Add(MainObject);
            // First() needs at least one reward, so the screen relies on CollectReward producing
            // one.
            MainObject.SetMission(RewardViewModel.Rewards.First());

            foreach (var reward in RewardViewModel.Rewards.Skip(1))
            {
                // Each clone copies MainObject and is placed under this object, then given its own
                // reward.
                var obj = Instantiate(MainObject.gameObject, new Vector3(), Quaternion.identity);
                obj.AddUiToParent(gameObject);

                var controllerView = obj.GetComponent<MissionRouletteControllerView>();
                controllerView.SetMission(reward);
                _views.Add(controllerView);
            }
        }

        private void FixedUpdate()
        {
            var diff = _lastPos - transform.position;
            // Initialises once, when the panel has moved less than 1.5 units since the previous
            // fixed step, meaning its entry movement has settled.
            if (!_initialized && Mathf.Abs(diff.magnitude) < 1.5)
            {
                _initialized = true;
                Initialize();
            }

            if (_activated)
            {
                // Ok becomes auto-selectable again only after every roulette has stopped. Activate
                // clears it while they spin.
                if (_views.All(v => !v.IsRunning))
                {
                    ConfigureAutoSelect(Ok.gameObject);
                }
            }

            _lastPos = transform.position;
        }

        public void ButtonClick()
        {
            AudioService.PlayUiSound(UiSound.Ok);
            // First press: starts the roulettes. Any later press: leaves the screen.
            if (!_activated)
            {
                _activated = true;
                Activate();
            }
            else
            {
                // Animates the parent toward (0, 1000). The 0.5 s wait in NextScene lets that
                // movement play before the next scene resumes.
                var controller = transform.parent.gameObject.AddComponent<AnimateOnStartBehaviour>();
                controller.TargetPosition = new Vector3(0, 1000);
                StartCoroutine(NextScene());
            }
        }

        private IEnumerator NextScene()
        {
            yield return new WaitForSeconds(0.5f);
            LevelEndViewModel.ResumeNextScene();
        }

        private void Initialize()
        {
            Ok.gameObject.SetActive(true);
            Ok.gameObject.GetComponentInChildren<Text>().text = MenuStringResources.GetReward;
            ConfigureAutoSelect(Ok.gameObject);
        }

        private void Activate()
        {
            ClearAutoSelect();
            Ok.gameObject.GetComponentInChildren<TextAnimator>().Text = MenuStringResources.GameContinue;

            foreach (var missionRouletteControllerView in _views)
            {
                missionRouletteControllerView.Activate();
            }
        }
    }
}
