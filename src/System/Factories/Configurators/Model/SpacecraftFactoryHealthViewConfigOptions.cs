/*
 * Holds what the factory health UI needs: a display name, a position local to the canvas, and a
 * kill count passed to the view's Initialize.
 */
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class SpacecraftFactoryHealthViewConfigOptions : UiGameObjectConfigurationOptions
    {

        public SpacecraftFactoryHealthViewConfigOptions()
        {
        }

        public string SpacecraftName { get; set; }
        public Vector3 Position { get; set; }
        public int NeededKills { get; set; }
    }
}
