/*
 * Base component for movement modules; it caches the Rigidbody2D on Start. RequireComponent makes
 * Unity add a Rigidbody2D whenever this component is added. The factory attaches a player
 * navigation module and gives it the spacecraft and its injected input.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Services;
using UnityEngine;

namespace Assets.Scripts.System.Modules.Navigation
{
    [RequireComponent(typeof(Rigidbody2D))]
    public abstract class NavigationModule : ViewBase
    {
        protected Rigidbody2D Rigidbody2D;
        public Spacecraft Spacecraft;

        protected override void Start()
        {
            // Cached before base.Start runs, so a subclass that calls base.Start first, as the
            // player module does, can use Rigidbody2D right after.
            Rigidbody2D = GetComponent<Rigidbody2D>();
            base.Start();
        }
    }

    public class NavigationModuleFactory
    {
        [Inject]
        public IInputManager Input { get; set; }

        public NavigationModule AddPlayerNavigation(GameObject targetGameObject, Spacecraft spacecraft)
        {
            var navigationModule = targetGameObject.AddComponent<PlayerNavigationModule>();
            navigationModule.Spacecraft = spacecraft;
            // On the player module Input is a plain field, so the factory hands over its own
            // injected instance.
            navigationModule.Input = Input;
            return navigationModule;
        }
    }
}
