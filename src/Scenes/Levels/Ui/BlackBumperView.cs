/*
 * Finds its child transforms named Top and Bottom when it starts, and offers public
 * stretch-distance and animation-time settings that can be edited in the inspector.
 */
using Assets.Scripts.IOToolkit.Views;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Ui
{
    public class BlackBumperView : ViewBase
    {
        private Transform _top;
        private Transform _bottom;
        public float StretchDistance = 20f;
        public float AnimationTime = 2f;

        protected override void Start()
        {
            base.Start();
            _top = transform.Find("Top");
            _bottom = transform.Find("Bottom");
        }

        private void Update()
        {
        }
    }
}
