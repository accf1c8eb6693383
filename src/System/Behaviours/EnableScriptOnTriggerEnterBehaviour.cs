/*
 * Enables the assigned Script whenever another 2D collider enters this object's trigger. Awake
 * logs a warning when no Script is assigned.
 */
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    [RequireComponent(typeof (Collider2D))]
    public class EnableScriptOnTriggerEnterBehaviour : MonoBehaviour
    {
        public MonoBehaviour Script;

        private void Awake()
        {
            if (!Script)
                Debug.LogWarning("Cannot find target script to enable.");
        }

        private void OnTriggerEnter2D(Collider2D otherCollider2D)
        {
            Script.enabled = true;
        }
    }
}
