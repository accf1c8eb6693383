/*
 * On Start, runs AsyncAdditiveLoad, which loads LoadThisScene through UnitySceneNavigationService
 * and waits for that operation. Nothing is loaded when LoadThisScene is GameScenes.Null.
 */
using System.Collections;
using Assets.Scripts.Unity.Services;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class LoadSceneAfterAsyncSceneLoadBehaviour : MonoBehaviour
    {
        public GameScenes LoadThisScene;
        public GameScenes AfterAsyncLoadOfScene;

        public bool Additive;

        public int MinimumLoadTime = 3;

        public void Start()
        {
            StartCoroutine(AsyncAdditiveLoad());
        }

        private IEnumerator StartProg()
        {
            var startTime = Time.time;
            yield return this.StartCoroutine(AsyncAdditiveLoad());
            var deltaLoadTime = Time.time - startTime;
            if (deltaLoadTime < MinimumLoadTime)
                yield return StartCoroutine(WaitForMinimumTime(MinimumLoadTime - deltaLoadTime));
            LoadScene();
        }

        private IEnumerator AsyncAdditiveLoad()
        {
            // GameScenes.Null means there is no scene to load, so the coroutine ends at once.
            if (LoadThisScene != GameScenes.Null)
            {
                var async = UnitySceneNavigationService.NavigateToAdditiveAsyncScene(LoadThisScene);
                yield return async;
            }
        }

        private IEnumerator WaitForMinimumTime(float time)
        {
            yield return new WaitForSeconds(time);
        }

        private void LoadScene()
        {
            // Starts an asynchronous navigation to AfterAsyncLoadOfScene and does not wait for it.
            UnitySceneNavigationService.NavigateToSceneAsync(AfterAsyncLoadOfScene);
        }
    }
}
