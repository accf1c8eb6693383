/*
 * At startup, sets a 1280x720 fullscreen resolution when neither dimension already matches. It
 * then sizes the camera for PixelsPerUnit and attaches any Canvas here to the main camera.
 */
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class CameraResolutionControl : MonoBehaviour
    {
        public float PixelsPerUnit = 72f;
        private void Awake()
        {
            if (Screen.width != 1280 && Screen.height != 720)
                Screen.SetResolution(1280, 720, true);
            ScreenHelpers.SetOrthographicSizeForPixelPerfect(PixelsPerUnit);
            var canvas = GetComponent<Canvas>();
            if (canvas != null)
                canvas.worldCamera = Camera.main;
        }
    }
}
