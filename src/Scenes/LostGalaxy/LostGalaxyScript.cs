/*
 * Menu for the LostGalaxy scene, which the main menu loads additively. It registers its buttons
 * for automatic selection on Start, and Cancel unloads the scene after a short delay so the main
 * menu underneath stays loaded.
 */
using System.Collections;
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.System;
using Assets.Scripts.Unity.Services;
using UnityEngine;

namespace Assets.Scripts.Scenes.LostGalaxy
{
    public class LostGalaxyScript : AutoObjectSelectionViewBase
    {
        public GameObject[] Buttons;

        private float _timeToKey;

        protected override void Start()
        {
            base.Start();

            // Buttons is set in the inspector and becomes the set of objects that can be
            // auto-selected and focused.
            ConfigureAutoSelectAndFocusChild(Buttons);

            _timeToKey = Time.time + 1;
        }
        
        public void ShopClicked()
        {
        }

        public void CancelClicked()
        {
            StartCoroutine(UnloadScene());
        }

        /// <summary>
        /// The 0.1 s delay gives the click a moment to finish before the scene is removed.
        /// </summary>
        private IEnumerator UnloadScene()
        {
            yield return new WaitForSeconds(0.1f);
            UnitySceneNavigationService.UnloadScene(GameScenes.LostGalaxy);
        }

    }
}
