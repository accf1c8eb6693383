/*
 * Pushes the rigidbody along the object's unit-length local up vector every physics step.
 */
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    [RequireComponent(typeof (Rigidbody2D))]
    public class GoForwardBehaviour : ComponentMonoBehaviour<Rigidbody2D>
    {
        private void FixedUpdate()
        {
            Component.AddForce(transform.up);
        }
    }
}
