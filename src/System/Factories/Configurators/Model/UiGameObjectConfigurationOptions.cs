/*
 * Adds a Canvas object; the factory health configurator parents its UI element to this canvas's
 * transform.
 */
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class UiGameObjectConfigurationOptions : GameObjectConfigurationOptions
    {
        public UiGameObjectConfigurationOptions()
        {
        }

        public GameObject Canvas { get; set; }
    }
}
