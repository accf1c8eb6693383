/*
 * Static wrapper over SceneManager that loads scenes by their GameScenes name and remembers the
 * last requested scene. The additive and async loads skip a request for that same scene and return
 * null when they do. NavigateToScene skips only None, and UnloadScene clears the remembered scene
 * so any scene can load again.
 */
using Assets.Scripts.System;
using Assets.Scripts.System.Services;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.Unity.Services
{
    public class UnitySceneNavigationService
    {
        private static GameScenes _lastScene;

        public static void NavigateToScene(GameScenes scene)
        {
            if (scene == GameScenes.None) return;

            _lastScene = scene;
            SceneManager.LoadScene(scene.ToString());
        }

        public static void NavigateToAdditiveScene(GameScenes scene)
        {
            if (scene == _lastScene) return;

            _lastScene = scene;
            SceneManager.LoadSceneAsync(scene.ToString(), LoadSceneMode.Additive);
        }

        public static AsyncOperation NavigateToAdditiveAsyncScene(GameScenes scene)
        {
            // Callers must handle null, which is returned when the scene was already the last one
            // requested.
            if (scene == _lastScene) return null;

            _lastScene = scene;
            return SceneManager.LoadSceneAsync(scene.ToString(), LoadSceneMode.Additive);
        }

        public static AsyncOperation NavigateToSceneAsync(GameScenes scene)
        {
            if (scene == _lastScene) return null;

            _lastScene = scene;
            return SceneManager.LoadSceneAsync(scene.ToString());
        }

        public static void UnloadScene(GameScenes scene)
        {
            _lastScene = GameScenes.None;
            SceneManager.UnloadScene(scene.ToString());
        }
    }
}
