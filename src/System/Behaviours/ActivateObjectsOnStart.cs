/*
 * Runs the opening sequence: Start hides every entry in Objects, disables LoadSceneBehaviour and
 * starts WaitForFadeIn. That coroutine fades in, loads all asset bundles, activates Objects, fades
 * out and then shows the save indicator. It then sets _showingSave and enables LoadSceneBehaviour.
 * From that point, either a key press seen in Update or the end of TimeInSaveIndicator runs
 * LoadMenu, which fades out and unloads the "MainData" scene.
 */
using System;
using System.Collections;
using Assets.Scripts.System.Storage;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.System.Behaviours
{
    public class ActivateObjectsOnStart : MonoBehaviour
    {
        public GameObject[] Objects;
        public Behaviour LoadSceneBehaviour;
        public OpeningFadeInOutBehaviour FadeBehaviour;
        public OpeningFadeInOutBehaviour SaveIndicator;
        public OpeningFadeInOutBehaviour AllSceneBehaviour;
        public float InitialDelay = 0.5f;
        public float TimeInSaveIndicator = 2f;

        private int _behaviourIdx;
        private int _objectsIdx;
        private bool _showingSave;

        /// <summary>
        /// Set once in Start to the local wall-clock time; other classes can read it as the moment
        /// this sequence began.
        /// </summary>
        public static DateTime StartTime;

        private void Start()
        {
            LoadSceneBehaviour.enabled = false;
            foreach (var gameObject in Objects)
                gameObject.SetActive(false);
            StartTime = DateTime.Now;
            StartCoroutine(WaitForFadeIn());
        }

        private void Update()
        {
            // Input is ignored until _showingSave is set. LoadMenu clears the flag at once, so
            // several key presses start only one LoadMenu.
            if (_showingSave && UnityEngine.Input.anyKeyDown)
                StartCoroutine(LoadMenu());
        }

        private IEnumerator WaitForFadeIn()
        {
            FadeBehaviour.SetAlphas(0);
            SaveIndicator.SetAlphas(0);
            yield return new WaitForSeconds(InitialDelay);
            yield return FadeBehaviour.StartFadeIn();
            // Asset bundles load after the first fade-in completes and before Objects are
            // re-activated.
            AssetBundleManager.Instance.LoadAll();
            for (var i = 0; i < Objects.Length; i++)
                Objects[i].SetActive(true);
            yield return FadeBehaviour.StartFadeOut();
            yield return SaveIndicator.StartFadeIn();
            _showingSave = true;
            LoadSceneBehaviour.enabled = true;
            yield return new WaitForSeconds(TimeInSaveIndicator);
            // Skipped when a key press already started LoadMenu during the wait, so the menu
            // transition is not run twice.
            if (_showingSave)
                yield return LoadMenu();
        }

        private IEnumerator LoadMenu()
        {
            _showingSave = false;
            // Both fades are requested before either is waited on.
            var fade1 = SaveIndicator.StartFadeOut();
            var fade2 = AllSceneBehaviour.StartFadeOut();
            yield return fade1;
            yield return fade2;
            SceneManager.UnloadSceneAsync("MainData");
        }
    }
}
