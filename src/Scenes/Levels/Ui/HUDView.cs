/*
 * When it starts, places the HUD canvas in front of the main camera at a plane distance of 5. It
 * forwards a player spacecraft to the PlayerHealthView on its health object.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Models.Spacecraft;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Ui
{
    public class HUDView : ViewBase
    {
        public GameObject HealthGameObject;

        protected override void Start()
        {
            base.Start();
            GetComponent<Canvas>().worldCamera = Camera.main;
            GetComponent<Canvas>().planeDistance = 5.0f;
        }

        public void InitializeHealth(Spacecraft spacecraft)
        {
            HealthGameObject.GetComponent<PlayerHealthView>().Initialize(spacecraft);
        }
    }
}
