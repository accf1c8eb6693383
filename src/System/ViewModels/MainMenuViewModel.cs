/*
 * Handles the main menu's buttons by loading a scene for each choice. Full scenes replace the
 * menu, while credits, StellarNet and options load additively on top. The two game modes set
 * SelectionViewModel.IsEndlessMode so later screens know which mode is running.
 */
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.System.Services;
using Assets.Scripts.Unity.Services;
using UnityEngine;

namespace Assets.Scripts.System.ViewModels
{
    public class MainMenuViewModel : ObservableObject
    {
        [Inject]
        public IMessageBoxService MessageBoxService { get; set; }

        [Inject]
        public SelectionViewModel SelectionViewModel { get; set; }

        public bool HasContinue { get; set; }

        public void ContinueGame()
        {
        }

        public void StartGame()
        {
            // The mode flag is cleared before the scene load starts.
            SelectionViewModel.IsEndlessMode = false;
            UnitySceneNavigationService.NavigateToScene(GameScenes.Nightmare);
        }

        public void StartTutorial()
        {
            UnitySceneNavigationService.NavigateToScene(GameScenes.Tutorial);
        }

        public void OpenCredits()
        {
            UnitySceneNavigationService.NavigateToAdditiveScene(GameScenes.About);
        }

        public void OpenStellarNet()
        {
            UnitySceneNavigationService.NavigateToAdditiveScene(GameScenes.StellarNet);
        }

        public void OpenOptions()
        {
            UnitySceneNavigationService.NavigateToAdditiveScene(GameScenes.Options);
        }

        public void Quit()
        {
            Application.Quit();
        }

        public void StartEndlessMode()
        {
            UnitySceneNavigationService.NavigateToScene(GameScenes.EndlessMode);
            // Here the flag is set only after the navigation call returns.
            SelectionViewModel.IsEndlessMode = true;
        }
    }
}
