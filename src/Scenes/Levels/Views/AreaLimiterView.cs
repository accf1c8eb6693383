/*
 * Surrounds the visible world area with four BoxCollider2D walls placed just outside it. Start
 * reads the world size from ScreenHelpers and then positions the colliders. UpdateScreenSize
 * followed by RelocateColliders can be called again if the world size changes. The object needs at
 * least four BoxCollider2D components, used in the order right, left, top, bottom.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views
{
    public class AreaLimiterView : ViewBase
    {
        private BoxCollider2D[] _colliders;
        private Vector2 _screenSize;
        private readonly Vector2 _xOffset = Vector2.right * 1.3f;
        private readonly Vector2 _yOffset = Vector2.up * -1.3f;

        protected override void Awake()
        {
            base.Awake();
            _colliders = GetComponents<BoxCollider2D>();
        }

        protected override void Start()
        {
            base.Start();
            UpdateScreenSize();
            RelocateColliders();
        }

        public void UpdateScreenSize()
        {
            _screenSize.x = ScreenHelpers.WorldSize.x;
            _screenSize.y = ScreenHelpers.WorldSize.y;
        }

        public void RelocateColliders()
        {
            // With WorldSize.x of 10, the right wall is centred at x 11.3, is 3 units thick and
            // spans three times the world height.
            _colliders[0].offset = new Vector2(_screenSize.x, 0f) + _xOffset;
            _colliders[0].size = new Vector2(3f, _screenSize.y * 3f);
            _colliders[1].offset = new Vector2(-_screenSize.x, 0f) - _xOffset;
            _colliders[1].size = new Vector2(3f, _screenSize.y * 3f);
            // _yOffset points down, so subtracting it raises the top wall by 1.3 and adding it
            // lowers the bottom wall by 1.3.
            _colliders[2].offset = new Vector2(0f, _screenSize.y) - _yOffset;
            _colliders[2].size = new Vector2(_screenSize.x * 3f, 3f);
            _colliders[3].offset = new Vector2(0f, -_screenSize.y) + _yOffset;
            _colliders[3].size = new Vector2(_screenSize.x * 3f, 3f);
        }
    }
}
