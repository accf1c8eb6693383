/*
 * Mediates the HUD view. While registered, it listens for the player-created signal and passes the
 * new player spacecraft to the view, whose health bar then initialises for that craft. The handler
 * is removed again when the mediator is removed.
 */
using Assets.Scripts.Scenes.Levels.Models.Signals;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Services;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.Scenes.Levels.Ui
{
    public class HUDMediator : Mediator
    {
        [Inject]
        public PlayerCreatedSignal PlayerCreatedSignal { get; set; }

        [Inject]
        public HUDView View { get; set; }

        [Inject]
        public PerkController Controller { get; set; }

        [Inject]
        public IAudioService AudioService { get; set; }

        public override void OnRegister()
        {
            PlayerCreatedSignal.Dispatched += InitializeHealth;
        }

        public override void OnRemove()
        {
            PlayerCreatedSignal.Dispatched -= InitializeHealth;
        }

        private void InitializeHealth(Spacecraft spacecraft)
        {
            View.InitializeHealth(spacecraft);
        }
    }
}
