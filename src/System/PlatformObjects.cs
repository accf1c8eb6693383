/*
 * After the ViewBase setup, records the most recently awakened instance in static Instance and
 * exposes the GameJolt UI manager beneath GameJoltApi.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Behaviours;
using GameJolt.UI;
using UnityEngine;

namespace Assets.Scripts.System
{
    public class PlatformObjects : ViewBase
    {
        public static PlatformObjects Instance { get; private set; }
        
        public GameObject GameJoltApi;
        public HideMouseCursorBehaviour MouseBehaviour;

        /// <summary>
        /// Searches GameJoltApi and its children on every access without caching; the result is
        /// null if none is found.
        /// </summary>
        public Manager GameJoltUiManager
            => GameJoltApi.GetComponentInChildren<Manager>();

        protected override void Awake()
        {
            base.Awake();
            
            Instance = this;
        }
    }
}
