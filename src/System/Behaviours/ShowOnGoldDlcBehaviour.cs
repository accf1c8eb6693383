/*
 * Destroys this UI object at Start unless the controller reports gold spacecraft as unlocked.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Controllers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.System.Behaviours
{
    public class ShowOnGoldDlcBehaviour : ViewBase
    {
        /// <summary>
        /// Must be injected by the time Start runs, because Start uses it without a null check.
        /// </summary>
        [Inject] public StellarNetController StellarNetController { get; set; }

        protected override void Start()
        {
            base.Start();
            if (!StellarNetController.IsGoldSpacecraftsUnlocked())
            {
                Destroy(gameObject);
            }
        }
    }
}
