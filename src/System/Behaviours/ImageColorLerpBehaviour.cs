/*
 * Pulses Image color between its Start color and LerpColor. PingPong turns Time.time*Speed into a
 * 0-1-0 wave, so with Speed 1.5 a full cycle takes about 1.33 seconds.
 */
using Assets.Scripts.IOToolkit.Views;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.System.Behaviours
{
    public class ImageColorLerpBehaviour : ViewBase
    {
        public Color LerpColor;
        public Image Image;
        public float Speed = 1.5f;
        private Color _initialColor;

        protected override void Start()
        {
            base.Start();
            _initialColor = Image.color;
        }

        private void Update()
        {            
            Image.color = Color.Lerp(_initialColor, LerpColor, Mathf.PingPong (Time.time * Speed, 1));
        }
    }
}
