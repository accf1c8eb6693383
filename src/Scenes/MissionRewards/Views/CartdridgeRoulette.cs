using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Components.LevelEnd.Views.Components;
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.System.Resources;
using Assets.Scripts.System.Services;
using Assets.Scripts.System.Slam.Model;
using Assets.Scripts.System.ViewModels;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.MissionRewards.Views
{
    public class CartdridgeRoulette : ViewBase
    {
        [Inject]
        public IAudioService AudioService { get; set; }

        public CartdridgeTemplate Cartdridge;

        private float _spinEnd;
        private CartdridgeInfo _result;
        private CartridgeRarity[] _options;
        private bool _enable;
        public const float RouletteSpeed = 3f;

        public bool IsRunning;

        private int _currIdx;
        private CartdridgeInfo _mockCart;
        private float _nextSwapTime;

        /// <summary>
        /// The options must not be empty, because FixedUpdate picks from them by index.
        /// </summary>
        public void StartRoulette(float spinTime, CartdridgeInfo result, params CartridgeRarity[] options)
        {
            Cartdridge.IsSelected = true;
            _result = result;
            _options = options;
            _mockCart = new CartdridgeInfo(new Cartdridge { Count = result.TotalCount, RewardType = string.Empty});
            Cartdridge.Item = _mockCart;

            Cartdridge.DoStart();
            _spinEnd = spinTime + Time.time;
            IsRunning = true;
        }

        private void FixedUpdate()
        {
            if (Time.time < _spinEnd)
            {
                if (_nextSwapTime > Time.time)
                {
                    return;
                }
                CartridgeRarity newCart;
                CartridgeRarity tmp;
                // Draws again until the rarity differs from the one shown, so each swap visibly
                // changes the cartridge.
                do
                {
                    tmp = _options[RandomHelpers.Range(0, _options.Length)];
                    newCart = tmp;
                } while (tmp == _mockCart.Cartdridge.Rarity);

                _mockCart.Cartdridge.Rarity = newCart;
                Cartdridge.DoStart();
                AudioService.PlayUiSound(UiSound.Selected);
                var timeLeft = _spinEnd - Time.time;
                // The gap between swaps is 1 / (3 × seconds left). With 2 s left it is about 0.17
                // s; with 0.1 s left it is about 3.3 s, so the spin slows and then stops swapping
                // near the end.
                _nextSwapTime = 1/(RouletteSpeed * timeLeft) + Time.time;
            }
            else if (Cartdridge.Item != _result)
            {
                Cartdridge.Item = _result;
                Cartdridge.DoStart();

                var text = Cartdridge.GetComponentInChildren<TextAnimator>();
                text.gameObject.GetComponentInChildren<Text>().text = string.Empty;
                // The plain Text is cleared first so the animator writes the reward name into an
                // empty label.
                text.Text = ResourceHelper.GetName(_result.Cartdridge.RewardType);
                AudioService.PlayUiSound(UiSound.StartGame);

                _currIdx = 0;
                IsRunning = false;
            }
        }
    }
}
