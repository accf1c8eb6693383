/*
 * Slides a RectTransform in from off-screen to its authored local position. When TargetPosition is
 * left at zero, Start takes the current position as the target and pushes the element away along
 * the chosen direction. Each physics step then closes a Speed fraction of the remaining gap.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    [RequireComponent(typeof(RectTransform))]
    public class AnimateOnStartBehaviour : ComponentMonoBehaviour<RectTransform>
    {
        public enum SwipeType
        {
            Up,
            Right,
            Left,
            Down
        }

        private Vector2 _size;
        private Vector2 _direction;
        public SwipeType AnimationStartPoint;
        public Vector3 TargetPosition = Vector3.zero;
        public float Speed = 0.08f;
        public float Offset;

        private Vector2 GetDirection ()
        {
            switch (AnimationStartPoint)
            {
                case SwipeType.Down: return new Vector2(0, 1);
                case SwipeType.Right: return new Vector2(1, 0);
                case SwipeType.Left: return new Vector2(-1, 0);
                case SwipeType.Up: return new Vector2(0, -1);
            }
            // Only reached for values outside the four declared SwipeType members.
            throw new InvalidOperationException();
        }

        protected override void Start()
        {
            base.Start();
            // A non-zero TargetPosition set in the inspector skips the offset, and the element
            // eases from wherever it is.
            if (TargetPosition == Vector3.zero)
            {
                _size = Component.sizeDelta;
                _direction = GetDirection();
                TargetPosition = Component.localPosition;
                // Example: sizeDelta (100,50) with Right gives direction (1,0), so the start is
                // (300+Offset, 0) away from the target.
                Component.localPosition += Vector3.Scale(_direction, _size * 3) + (Vector3)_direction * Offset;
            }
        }

        private void FixedUpdate()
        {
            // Unity's Vector3 == is approximate, so the easing stops once the element is close
            // enough.
            if (Component.localPosition == TargetPosition)
                return;
            var direction = TargetPosition - Component.localPosition;

            // Example: with Speed 0.08 and 300 units left, it moves 24 and leaves 276. The z
            // component is scaled by 0, so z never changes.
            Component.localPosition += Vector3.Scale(direction, new Vector3(Speed, Speed));
        }
    }
}
