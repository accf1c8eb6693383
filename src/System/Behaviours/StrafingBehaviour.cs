/*
 * Moves a Rigidbody2D up and down between two Y limits at constant speed. It sets the velocity
 * directly instead of applying force, and turns the direction around when a limit is passed.
 */
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    [RequireComponent(typeof(Rigidbody2D))]
    public class StrafingBehaviour : MonoBehaviour
    {
        # region fields

        /// <summary>
        /// World Y positions; the upper limit is expected to be above the lower one.
        /// </summary>
        public float YUpperLimit;
        public float YLowerLimit;
        public float Speed;
        public StartDirection StartingTo;

        private Rigidbody2D _rigidbody2D;
        # endregion

        public enum StartDirection
        {
            Up, Down
        }

        # region methods

        // Use this for initialization
        void Awake()
        {
            _rigidbody2D = GetComponent<Rigidbody2D>();
        }

        private void Start()
        {
            if (StartingTo == StartDirection.Up)
                MoveUp();
            else if (StartingTo == StartDirection.Down)
                MoveDown();
            else
            {
                // Reached only through an enum value outside Up and Down, such as a cast integer.
                Debug.LogWarning("Undefined strafing start direction.");
                MoveDown();
            }
        }

        private void Update()
        {
            // Both checks run every frame, and velocity is set again each frame while the object
            // is beyond a limit. Example: with limits 2 and -2, y = 2.1 sends it down.
            if (transform.position.y > YUpperLimit)
                MoveDown();

            if (transform.position.y < YLowerLimit)
                MoveUp();
        }

        private void MoveUp()
        {
            _rigidbody2D.velocity = Vector2.up * Speed;
        }

        private void MoveDown()
        {
            _rigidbody2D.velocity = Vector2.down * Speed;
        }
        # endregion
    }
}
