/*
 * Mediator for the main menu view. On registration it connects the view's start signal to loading
 * the "Levels" scene by name and its exit signal to quitting the application, then initialises the
 * view.
 */
using Assets.Scripts.IOToolkit.Mediators;
using Assets.Scripts.Scenes.MainMenu.Views;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.Scenes.MainMenu.Mediators
{
    public class MainMenuMediator : MediatorBase
    {
        [Inject] public MainMenuView View { get; set; }

        public override void OnRegister()
        {
            SignalController.WithSignal(View.StartGameSignal, StartGame)
                .WithSignal(View.ExitGameSignal, ExitGame);

            // Init caches the pointer's RectTransform, which the view's Update reads when moving
            // the pointer.
            View.Init();
        }
        
        private void StartGame()
        {
            SceneManager.LoadScene("Levels");
        }

        private void ExitGame()
        {
            Application.Quit();
        }
    }
}
