/*
 * Sets the Y scale to a new random value between Min and Max on every physics step.
 */
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class RandomScaleY : MonoBehaviour
    {
        public float Min;
        public float Max;

        private void FixedUpdate()
        {
            var value = RandomHelpers.Range(Min, Max);
            // X scale is kept, but Z is forced to 1.
            transform.localScale = new Vector3(transform.localScale.x, value, 1f);
        }
    }
}
