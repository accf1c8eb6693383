/*
 * Default keyboard interface: arrows and WASD drive the Vertical and Horizontal axes and also map
 * to the Up/Down/Left/Right actions. Several keys are shared, with C and Return serving both
 * Submit and Dash, and Escape serving both Cancel and StartMenu.
 */
using Assets.Scripts.IOToolkit.Input.Interfaces;
using UnityEngine;

namespace Assets.Scripts.System.Input {
    public class UnityControllerDefaultInterface: RemappedUnityInterface {
        public UnityControllerDefaultInterface() {
            // Each MapAxis/Map call returns the interface, so the whole layout is one chain; each
            // axis pair names the up or right key first.
            MapAxis("Vertical", KeyCode.UpArrow, KeyCode.DownArrow)
            .MapAxis("Vertical", KeyCode.W, KeyCode.S)
            .MapAxis("Horizontal", KeyCode.RightArrow, KeyCode.LeftArrow)
            .MapAxis("Horizontal", KeyCode.D, KeyCode.A)
            .Map("Up", KeyCode.UpArrow)
            .Map("Up", KeyCode.W)
            .Map("Down", KeyCode.DownArrow)
            .Map("Down", KeyCode.S)
            .Map("Left", KeyCode.LeftArrow)
            .Map("Left", KeyCode.A)
            .Map("Right", KeyCode.RightArrow)
            .Map("Right", KeyCode.D)
            .Map("Submit", KeyCode.Return)
            .Map("Submit", KeyCode.C)
            .Map("Cancel", KeyCode.Escape)
            .Map("CycleConsumable", KeyCode.Z)
            .Map("CycleConsumable", KeyCode.PageUp)
            .Map("Dash", KeyCode.C)
            .Map("Dash", KeyCode.Return)
            .Map("FireConsumable", KeyCode.Space)
            .Map("FireConsumable", KeyCode.PageDown)
            .Map("FireProjectile", KeyCode.X)
            .Map("FireProjectile",  KeyCode.LeftAlt)
            .Map("StartMenu", KeyCode.Escape);
        }
    }
}
