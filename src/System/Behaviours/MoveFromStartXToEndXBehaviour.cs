/*
 * Moves an object horizontally toward EndX at Speed units per second and deactivates it within 0.1
 * of EndX. Each re-enable can reset x to StartX and pick a random y across the world height. In
 * StartX and EndX, -1 means "derive from the current position", so -1 itself cannot be chosen.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class MoveFromStartXToEndXBehaviour : ViewBase
    {
        public float StartX = -1f;
        public float EndX = -1f;
        public float Speed = 0.1f;
        public bool RandomY = true;

        protected override void Start()
        {
            base.Start();
            if (StartX == -1f)
                StartX = transform.position.x;

            if (EndX == -1f)
                EndX = transform.position.x * -1;
        }

        private void FixedUpdate()
        {
            // Time.deltaTime here returns the fixed timestep, since this runs in FixedUpdate.
            var vectorDistance = EndX - transform.position.x;
            if (vectorDistance > 0)
                transform.position += new Vector3(Speed * Time.deltaTime, 0);
            else
                transform.position -= new Vector3(Speed * Time.deltaTime, 0);
            if(Mathf.Abs(vectorDistance) < 0.1)
                gameObject.SetActive(false);
        }

        /// <summary>
        /// Unity calls OnEnable before Start, so on the first activation StartX may still be -1 and
        /// x is kept; later re-enables jump back to StartX.
        /// </summary>
        private void OnEnable()
        {
            if(StartX != -1)
                transform.position = new Vector3(StartX, transform.position.y);
            if(RandomY)
                transform.position = new Vector3(transform.position.x, RandomHelpers.Range(-ScreenHelpers.WorldSize.y, ScreenHelpers.WorldSize.y));
        }
    }
}
