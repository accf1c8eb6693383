/*
 * Scrolls a float called _Offset on the shield's material to animate it.
 */
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class ShieldUvAnimation : MonoBehaviour
    {
        public GameObject iShield;
        public float iSpeed;

        private Material mMaterial;

        private float mTime;

        private void Start()
        {
            // Reading Renderer.material gives this renderer its own material copy, so other
            // objects that share the material are not affected.
            mMaterial = iShield.GetComponent<Renderer>().material;
            mTime = 0;
        }

        private void Update()
        {
            mTime += Time.deltaTime * iSpeed;
            // Repeat wraps the offset into [0, 1), so it cycles instead of growing without limit.
            mMaterial.SetFloat("_Offset", Mathf.Repeat(mTime, 1));
        }
    }
}
