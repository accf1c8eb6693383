/*
 * Grows the local scale along X and Y every frame at Speed units per second, until each axis is at
 * or above its value in Limits. Each axis is checked and grown on its own, and a step is not
 * clamped, so the last step can end past the limit.
 */
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    [RequireComponent(typeof(Transform))]
    public class TransformLinearScalingBehaviour : MonoBehaviour
    {
        private Transform _transform;

        public Vector2 Speed = new Vector2(0, 1);

        public Vector2 Limits = new Vector2(1, 1);


        private void Start()
        {
            _transform = GetComponent<Transform>();
        }

        // Update is called once per frame
        void Update()
        {

            if (_transform.localScale.x < Limits.x)
            {
                this.ScaleX();
            }
            if (_transform.localScale.y < Limits.y)
            {
                this.ScaleY();
            }
        }

        private void ScaleX()
        {
            // The Vector2 Speed is widened to a Vector3 with z 0, so only x survives here: with
            // Speed.x 2 and a 0.02 s frame, X grows by 0.04.
            var scaleVector = Vector3.right * Time.deltaTime;
            scaleVector.Scale(Speed);

            _transform.localScale += scaleVector;
        }

        private void ScaleY()
        {
            // With the default Speed (0, 1) and a 0.02 s frame, Y grows by 0.02 per frame and X
            // never grows.
            var scaleVector = Vector3.up * Time.deltaTime;
            scaleVector.Scale(Speed);

            _transform.localScale += scaleVector;
        }
    }
}
