/*
 * Calls SetFreezeRotation(false) and then applies Torque once in Start. After that, the
 * rigidbody's physics governs the spin.
 */
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    [RequireComponent(typeof(Rigidbody2D))]
    public class LinearRotatingBehaviour : MonoBehaviour
    {
        public float Torque = 50;
        void Start ()
        {
            gameObject.SetFreezeRotation(false);
            GetComponent<Rigidbody2D>().AddTorque(Torque);

        }        
    }
}
