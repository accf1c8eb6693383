/*
 * Shows level progress as a bar whose full width stands for the approximate total number of ships
 * across all waves. At start it places a marker for each wave at the offset of the ships that come
 * before it. It then grows a completion bar by one ship's width per destroyed spacecraft, capped
 * at the next wave's marker. When a wave launches, the bar jumps to that wave's marker. On boss or
 * final levels the meter is hidden.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Waves;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Ui
{
    public class LevelMeter : ViewBase
    {

        public GameObject WavePrefab;
        public GameObject WaveParent;
        public RectTransform CompletationObject;

        private Vector2 _totalSize;
        private int _totalShipsAprox;

        /// <summary>
        /// Marker x offsets, indexed like the configuration's wave list.
        /// </summary>
        private float[] _wavePositions;

        /// <summary>
        /// Cap for the completion bar: the next wave's marker, or the full width during the last
        /// wave.
        /// </summary>
        private float _currWaveMaxX;
        private float _perShipX;

        [Inject]
        public WaveController WaveController { get; set; }

        protected override void Start()
        {
            base.Start();

            _totalSize = GetComponent<RectTransform>().sizeDelta;

            var config = WaveController.WaveConfiguration;

            if (config.LevelDetails.IsBossOrFinal)
            {
                // Returns before subscribing. Removing the never-added handlers in OnDestroy has
                // no effect on a C# event.
                gameObject.SetActive(false);
                return;
            }

            _wavePositions = new float[config.Waves.Count];
            _totalShipsAprox = config.Waves.Sum(s => s.NrOfShips);
            // A 300-wide bar with waves of 10, 20 and 30 ships gives 5 units per ship.
            _perShipX = _totalSize.x / _totalShipsAprox;

            // j counts the ships before wave i, so those waves place markers at 0, 50 and 150.
            for (int i = 0, j = 0; i < config.Waves.Count; i++)
            {
                var waveObject = Instantiate(WavePrefab, WaveParent.transform);
                var waveTransform = waveObject.GetComponent<RectTransform>();
                waveTransform.localPosition = new Vector3(_perShipX * j, 0);
                _wavePositions[i] = waveTransform.localPosition.x;
                j += config.Waves[i].NrOfShips;
            }

            // Deactivates the template object; the clones made above stay active.
            WavePrefab.SetActive(false);

            WaveController.WaveLaunched += WaveController_WaveLaunched;
            WaveController.AnyDestroyedSpacecraft += WaveController_AnyDestroyedSpacecraft;

            CompletationObject.sizeDelta = new Vector2(0, CompletationObject.sizeDelta.y);
            SetMax(0);
        }

        private void SetMax(int i)
        {
            // For the last wave or beyond, the cap is the full width, so with three waves and i =
            // 2 the cap is 300.
            if (i + 1 >= _wavePositions.Length)
            {
                _currWaveMaxX = _totalSize.x;
                return;
            }

            _currWaveMaxX = _wavePositions[i + 1];
        }

        private void WaveController_AnyDestroyedSpacecraft(Spacecraft wave)
        {
            var size = CompletationObject.sizeDelta;

            // Kills beyond the current wave's share never push the bar past the next marker.
            if (size.x >= _currWaveMaxX)
            {
                return;
            }

            CompletationObject.sizeDelta = new Vector2(
                Mathf.Min(CompletationObject.sizeDelta.x + _perShipX, _currWaveMaxX),
                CompletationObject.sizeDelta.y);
        }

        private void WaveController_WaveLaunched(Wave wave)
        {
            // Waves whose spawner is not in the configuration list are ignored.
            var index = WaveController.WaveConfiguration.Waves.IndexOf(wave.Spawner);

            if (index == -1)
            {
                return;
            }

            // Snaps the bar to the launched wave's start, discarding any shortfall from the
            // previous wave, and moves the cap to the next marker.
            CompletationObject.sizeDelta = new Vector2(_wavePositions[index], CompletationObject.sizeDelta.y);
            SetMax(index);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            WaveController.WaveLaunched -= WaveController_WaveLaunched;
            WaveController.AnyDestroyedSpacecraft -= WaveController_AnyDestroyedSpacecraft;
        }
    }
}
