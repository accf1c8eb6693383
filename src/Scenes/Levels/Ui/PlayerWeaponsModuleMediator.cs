using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Services;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.Scenes.Levels.Ui
{
    /// <summary>
    /// Hands the player's weapons module the input manager and audio service it fires with. The
    /// module exists once the player does, so this is where the level's controls come on.
    /// </summary>
    public class PlayerWeaponsModuleMediator : Mediator
    {
        [Inject]
        public PlayerWeaponsModuleView View { get; set; }

        [Inject]
        public IInputManager InputManager { get; set; }

        [Inject]
        public IAudioService AudioService { get; set; }

        public override void OnRegister()
        {
            InputManager.IsEnabled = true;
            View.Init(InputManager, AudioService);
        }
    }
}
